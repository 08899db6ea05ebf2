/// <summary>
/// Level table (Data/LevelData), ids from 1. Target: "icon:before|after:mission text", the goal
/// count (element 2 of the counts) goes between before and after. Star awards:
/// "ItemType=typeNumber=sprite=count|..." per star 1..3.
/// </summary>
public class LevelData : SingletonBase<LevelData>
{
	private DataTable table = new DataTable("LevelData");

	public int GetDataRow()
	{
		return table.Keys.Count;
	}

	public string GetName(int level)
	{
		return table.Get(level, "Name");
	}

	public int GetExpendPower(int level)
	{
		return table.GetInt(level, "ExpendPower");
	}

	public int GetMissionId(int level)
	{
		return table.GetInt(level, "MissionId");
	}

	public string GetLevelTargetStr(int level)
	{
		return table.Get(level, "Target");
	}

	/// <summary>
	/// The three star thresholds: rising counts, or falling times for the time-limit mission (11).
	/// </summary>
	public int[] GetLevelTargetCountArr(int level)
	{
		return table.GetIntList(level, "TargetCounts");
	}

	public string GetLevelAwardStarStr(int star, int level)
	{
		return table.Get(level, "Star" + star + "Award");
	}

	/// <summary>
	/// Whether the level holds the one-time gift pickup (PayJsonData KuiZengGiftBag).
	/// </summary>
	public bool GetIsShowLevelGift(int level)
	{
		return table.Get(level, "ShowLevelGift") == "1";
	}
}
