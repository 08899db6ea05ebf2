/// <summary>
/// Tips shown on the pause box (Data/TipsData).
/// </summary>
public class TipsData : SingletonBase<TipsData>
{
	private DataTable table = new DataTable("TipsData");

	public string GetRandomContent()
	{
		return table.Get(table.Keys[UnityEngine.Random.Range(0, table.Keys.Count)], "Content");
	}
}
