/// <summary>
/// What the runner is doing, as the animator's state callbacks report it.
/// </summary>
public enum PlayerState
{
	/// <summary>
	/// Plain running. Only Null is ever set; Normal (PlayerInfo) and Off (MissionState) are other
	/// names of the same resting state, so they share its value.
	/// </summary>
	Null,
	Normal = Null,
	Off = Null,

	Jump,
	Roll,
	PreFly,			// 起飞
	Fly,
	PreSpringJump,	// 弹簧起跳
	SpringJump,
	Enlarge,		// 变身巨大
}
