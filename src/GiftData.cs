using System;

/// <summary>
/// Gift-pack table (Data/GiftData), keyed by (int)PayItemType (and 9, the level gift): title sprite, and the icons,
/// counts and PlayerData.ItemType names of the pack's items.
/// </summary>
public class GiftData : SingletonBase<GiftData>
{
	private DataTable table = new DataTable("GiftData");

	public string GetName(int giftType)
	{
		return table.Get(giftType, "Name");
	}

	public string[] GetIconArr(PayItemType type)
	{
		return table.GetList((int)type, "Icons");
	}

	public int[] GetCountArr(PayItemType type)
	{
		return table.GetIntList((int)type, "Counts");
	}

	public PlayerData.ItemType[] GetItemTypeArr(PayItemType type)
	{
		return Array.ConvertAll(table.GetList((int)type, "ItemTypes"), s => (PlayerData.ItemType)Enum.Parse(typeof(PlayerData.ItemType), s));
	}
}
