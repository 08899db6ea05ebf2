/// <summary>
/// What a "+N" tip counts.
/// </summary>
public enum TipType
{
	Golden,	// 金币
	Score,	// 积分
	Power,	// 能量
}
