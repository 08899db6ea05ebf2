/// <summary>
/// Every dialog box of the two scenes. A member's name is also the name of the box's prefab in
/// BoxPrefabPool (UIController and UIManager spawn UIBoxType.X.ToString()).
/// </summary>
public enum UIBoxType
{
	#region 主界面场景 (UIController)
	MainInterface,
	ModelBox,
	MoneyBox,
	SignInBox,
	SignInRewardBox,
	DuplicateBox,
	SettingBox,
	QuitGameBox,
	LockWuJinBox,
	TurnplateBox,
	LevelInfoBox,
	ConversionCenterBox,
	AchievementBox,
	MeiriAchievementBox,
	AoteJiazhuBox,
	ShopBox,
	SkillBox,
	ComplainBox,
	OneKeyFullLevelBox,
	AotemanZaohuan,
	StrengthBox,
	KeyConversionBox,
	ActivityBox,
	GiftBox,
	ShopSureBox,
	#endregion

	#region 游戏场景 (UIManager)
	PlayerUI,
	MissionBox,
	GameMoneyBox,
	PauseBox,
	ResumeBox,
	GameModelBox,
	GamePayBox,
	ProtectShieldBox,
	RebornBox,
	ScoreBox,
	ExitGameBox,
	#endregion
}
