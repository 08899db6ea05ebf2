/// <summary>
/// The two scenes; a member's name is the scene's name (LoadingPage loads SceneName.ToString()).
/// UIScene must stay 0: OneKeyFullLevelBox tests (int)GlobalConst.SceneName == 0 for the menu.
/// </summary>
public enum SceneStyle
{
	UIScene = 0,	// 主界面
	GameScene,		// 游戏
}
