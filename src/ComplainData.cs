/// <summary>
/// Complaint contacts (Data/ComplainData), keyed by (int)ComplainType: the title shown and the
/// contact itself (the number dialled for Phone).
/// </summary>
public class ComplainData : SingletonBase<ComplainData>
{
	public enum ComplainType
	{
		Phone = 1
	}

	private DataTable table = new DataTable("ComplainData");

	public string GetDesc(ComplainType type)
	{
		return table.Get((int)type, "Desc");
	}

	public string GetContent(ComplainType type)
	{
		return table.Get((int)type, "Content");
	}
}
