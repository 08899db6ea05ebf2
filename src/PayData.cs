/// <summary>
/// Pay table (Data/PayData): pay code, price in yuan, button name and tips per row. Rows 1 to 8
/// are the PayItemType offers, 9 the level gift (PayJsonData KuiZengGiftBag's gift id), 10 to 15
/// the shop items (ShopData.GetPayDataID), 16 the shop tips, 17 the in-run shield.
/// </summary>
public class PayData : SingletonBase<PayData>
{
	private DataTable table = new DataTable("PayData");

	public int GetPayCode(PayItemType type)
	{
		return GetPayCode((int)type);
	}

	public int GetPayCode(int payDataId)
	{
		return table.GetInt(payDataId, "PayCode");
	}

	public float GetCost(PayItemType type)
	{
		return GetCost((int)type);
	}

	public float GetCost(int payDataId)
	{
		return table.GetFloat(payDataId, "Cost");
	}

	public string GetPayBtName(PayItemType type)
	{
		return GetPayBtName((int)type);
	}

	public string GetPayBtName(int payDataId)
	{
		return table.Get(payDataId, "BtName");
	}

	public string GetPayTips(int index)
	{
		return table.Get(index, "Tips");
	}
}
