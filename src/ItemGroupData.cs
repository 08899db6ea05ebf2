using System;

/// <summary>
/// Item-group table (Data/ItemGroupData): the road type under each group and its road groups, the
/// scenery suffix of each segment laid under it, so the list covers the group's length. Ids run
/// from 1.
/// </summary>
public class ItemGroupData : SingletonBase<ItemGroupData>
{
	private DataTable table = new DataTable("ItemGroupData");

	public int GetDataRow()
	{
		return table.Keys.Count;
	}

	public RoadType GetRoadType(int groupId)
	{
		return (RoadType)Enum.Parse(typeof(RoadType), table.Get(groupId, "RoadType"));
	}

	public string[] GetRoadGroups(int groupId)
	{
		return table.GetList(groupId, "RoadGroups");
	}
}
