/// <summary>
/// What a one-time achievement counts. The numbers are the check types of NewAchievementData
/// (NewAchievementItem recounts type 6 from the heroes owned and 10 from the full skills).
/// </summary>
public enum NewAchievementType
{
	Single_CollectionCoin = 1,	// 单局收集金币
	Toal_PlayerCount = 6,		// 拥有英雄数
	Have_FullSkill = 10,		// 满级技能数
}
