/// <summary>
/// Shop table (Data/ShopData), items 1 to 6: 1 is the permanent double coin, 2 the power pack.
/// Buy and gift types are ShopItemType names; counts are kept as text.
/// </summary>
public class ShopData : SingletonBase<ShopData>
{
	private DataTable table = new DataTable("ShopData");

	public string GetBuyType(int itemId)
	{
		return table.Get(itemId, "BuyType");
	}

	public string GetGiftType(int itemId)
	{
		return table.Get(itemId, "GiftType");
	}

	/// <summary>
	/// The PayData row that prices this item.
	/// </summary>
	public int GetPayDataID(int itemId)
	{
		return table.GetInt(itemId, "PayDataID");
	}

	public string GetIconSpriteName(int itemId)
	{
		return table.Get(itemId, "IconSprite");
	}

	public string GetTitleName(int itemId)
	{
		return table.Get(itemId, "TitleName");
	}

	public string GetTitleSprite(int itemId)
	{
		return table.Get(itemId, "TitleSprite");
	}

	public string GetBuyCount(int itemId)
	{
		return table.Get(itemId, "BuyCount");
	}

	public string GetGiftCount(int itemId)
	{
		return table.Get(itemId, "GiftCount");
	}
}
