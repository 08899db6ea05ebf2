/// <summary>
/// Daily achievement table (Data/AchievementData), ids 1 to 27. Group is the AchievementType
/// (below 12) that the step counts, steps run 1 to 3 and a group's rows follow each other.
/// Award types are PlayerData.ItemType numbers (1 Coin, 2 Jewel).
/// </summary>
public class AchievementData : SingletonBase<AchievementData>
{
	private DataTable table = new DataTable("AchievementData");

	public int GetDataRow()
	{
		return table.Keys.Count;
	}

	public int GetGroup(int id)
	{
		return table.GetInt(id, "Group");
	}

	public int GetStep(int id)
	{
		return table.GetInt(id, "Step");
	}

	/// <summary>
	/// 1 is a daily achievement.
	/// </summary>
	public int GetCheckType(int id)
	{
		return table.GetInt(id, "CheckType");
	}

	public int GetTargetNum(int id)
	{
		return table.GetInt(id, "TargetNum");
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
}
