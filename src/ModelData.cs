/// <summary>
/// Hero table (Data/ModelData). Ids are type*100 + level; level-0 ids (not owned) have no row, so
/// callers read id+1. A row's upgrade price is the price of reaching that level (level 1: the
/// summon price).
/// </summary>
public class ModelData : SingletonBase<ModelData>
{
	private DataTable table = new DataTable("ModelData");

	public int GetDataRow()
	{
		return table.Keys.Count;
	}

	public string GetName(int modelId)
	{
		return table.Get(modelId, "Name");
	}

	public string GetDesc(int modelId)
	{
		return table.Get(modelId, "Desc");
	}

	public int GetLevel(int modelId)
	{
		return table.GetInt(modelId, "Level");
	}

	public int GetMaxLevel(int modelId)
	{
		return table.GetInt(modelId, "MaxLevel");
	}

	public int GetHP(int modelId)
	{
		return table.GetInt(modelId, "HP");
	}

	/// <summary>
	/// A fraction: 0.1 is a 10% coin bonus.
	/// </summary>
	public float GetCoinAddPercent(int modelId)
	{
		return table.GetFloat(modelId, "CoinAddPercent");
	}

	public string GetPlayerIcon(int modelId)
	{
		return table.Get(modelId, "PlayerIcon");
	}

	public string GetPrefabName(int modelId)
	{
		return table.Get(modelId, "PrefabName");
	}

	/// <summary>
	/// A PlayerData.ItemType name: "Coin" or "Jewel".
	/// </summary>
	public string GetUpgradeType(int modelId)
	{
		return table.Get(modelId, "UpgradeType");
	}

	public int GetUpgradeCount(int modelId)
	{
		return table.GetInt(modelId, "UpgradeCount");
	}

	public string GetUpgradeTypeSprite(int modelId)
	{
		return table.Get(modelId, "UpgradeTypeSprite");
	}
}
