/// <summary>
/// One-time achievement table (Data/NewAchievementData). Each achievement has three tiers with
/// ids family*100 + level (level 1 to 3); the next tier is id+1. Check types: 1 coins in one run,
/// 6 heroes owned, 10 skills at full level. Award types are PlayerData.ItemType numbers.
/// </summary>
public class NewAchievementData : SingletonBase<NewAchievementData>
{
	private DataTable table = new DataTable("NewAchievementData");

	/// <summary>
	/// Whether progress carries into the next tier.
	/// </summary>
	public bool IsCumulative(int id)
	{
		return table.Get(id, "Cumulative") == "1";
	}

	public string GetTitleName(int id)
	{
		return table.Get(id, "TitleName");
	}

	public string GetIconName(int id)
	{
		return table.Get(id, "IconName");
	}

	public int[] GetAwardType(int id)
	{
		return table.GetIntList(id, "AwardType");
	}

	public int[] GetAwardNum(int id)
	{
		return table.GetIntList(id, "AwardNum");
	}

	public string GetDescription(int id)
	{
		return table.Get(id, "Description");
	}

	public int GetTargetNum(int id)
	{
		return table.GetInt(id, "TargetNum");
	}

	public int GetLevel(int id)
	{
		return table.GetInt(id, "Level");
	}

	public int GetCheckType(int id)
	{
		return table.GetInt(id, "CheckType");
	}
}
