/// <summary>
/// The landscape a road segment belongs to.
/// </summary>
public enum SceneType
{
	Forest,	// 森林
	Desert,	// 沙漠
}
