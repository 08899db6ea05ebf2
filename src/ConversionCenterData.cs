using System;

/// <summary>
/// Conversion table (Data/ConversionCenterData), at most 4 rows (ids 1 to 4): MaterialCount of the
/// material item converts into one target item.
/// </summary>
public class ConversionCenterData : SingletonBase<ConversionCenterData>
{
	private DataTable table = new DataTable("ConversionCenterData");

	public int GetDataRow()
	{
		return table.Keys.Count;
	}

	/// <summary>
	/// The material item.
	/// </summary>
	public PlayerData.ItemType GetItemType(int id)
	{
		return (PlayerData.ItemType)Enum.Parse(typeof(PlayerData.ItemType), table.Get(id, "ItemType"));
	}

	/// <summary>
	/// The target item's PlayerData.ItemType name.
	/// </summary>
	public string GetTargetItemType(int id)
	{
		return table.Get(id, "TargetItemType");
	}

	public int GetMaterialCount(int id)
	{
		return table.GetInt(id, "MaterialCount");
	}

	public string GetMaterialIcon(int id)
	{
		return table.Get(id, "MaterialIcon");
	}

	public string GetTargetIcon(int id)
	{
		return table.Get(id, "TargetIcon");
	}

	public string GetTargetName(int id)
	{
		return table.Get(id, "TargetName");
	}
}
