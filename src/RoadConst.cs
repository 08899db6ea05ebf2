/// <summary>
/// Road measures shared by the road builder and the item-group data.
/// </summary>
public static class RoadConst
{
	/// <summary>
	/// Length along z of one road segment; an item group of length L lies over
	/// ceil(L / RoadEachLength) segments.
	/// </summary>
	public const float RoadEachLength = 50f;
}
