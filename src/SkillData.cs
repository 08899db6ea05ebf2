/// <summary>
/// Skill table (Data/SkillData), keyed by base*100 (a skill's id is base*100 + level 0 to 10):
/// upgrade costs by current level (0 to 9), the PlayerData.ItemType name paid, icon, text, and the
/// share of its power-up's time that each level adds.
/// </summary>
public class SkillData : SingletonBase<SkillData>
{
	private DataTable table = new DataTable("SkillData");

	public int[] GetUpgradeCount(int skillId)
	{
		return table.GetIntList(skillId, "UpgradeCounts");
	}

	public string GetUpgradeType(int skillId)
	{
		return table.Get(skillId, "UpgradeType");
	}

	public string GetSkillIcon(int skillId)
	{
		return table.Get(skillId, "Icon");
	}

	public string GetSkillDesc(int skillId)
	{
		return table.Get(skillId, "Desc");
	}

	public string GetSkillName(int skillId)
	{
		return table.Get(skillId, "Name");
	}

	/// <summary>
	/// A fraction: 0.1 lengthens the power-up by 10% a level.
	/// </summary>
	public float GetTimeAddPercent(int skillId)
	{
		return table.GetFloat(skillId, "TimeAddPercent");
	}
}
