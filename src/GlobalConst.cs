using UnityEngine;

/// <summary>
/// Values shared by every box and both scenes: the slide positions and time of the boxes, the
/// scene being shown, and flags that live from one scene to the next.
/// </summary>
public static class GlobalConst
{
	#region 界面动画
	/// <summary> Local position of a box or button group when shown. </summary>
	public static readonly Vector3 ShowPos = Vector3.zero;
	/// <summary> Local positions a box or button group slides out to, off each edge of the screen. </summary>
	public static readonly Vector3 TopHidePos = new Vector3(0, 1000, 0);
	public static readonly Vector3 BottomHidePos = new Vector3(0, -1000, 0);
	public static readonly Vector3 LeftHidePos = new Vector3(-1000, 0, 0);
	public static readonly Vector3 RightHidePos = new Vector3(1000, 0, 0);
	/// <summary> Seconds a slide in or out takes. </summary>
	public const float PlayTime = 0.5f;
	#endregion

	#region 场景
	/// <summary> The scene being shown, or about to be loaded. </summary>
	public static SceneStyle SceneName = SceneStyle.UIScene;
	/// <summary>
	/// The scene that UIController runs. GiftBox compares SceneName with it to route its boxes to
	/// UIController rather than UIManager.
	/// </summary>
	public const SceneStyle SceneFirst = SceneStyle.UIScene;

	public static class Scene
	{
		/// <summary>
		/// The scene whose boxes UIController shows: the shop boxes compare SceneName with it to
		/// pick UIController over UIManager, and UIController lives only in the menu scene.
		/// </summary>
		public const SceneStyle Game = SceneStyle.UIScene;
	}

	/// <summary> The box the menu scene opens when it is entered. </summary>
	public static UIBoxType ShowBoxType = UIBoxType.MainInterface;
	/// <summary> True until the first scene has made the platform settings and the loading page. </summary>
	public static bool FirstIn = true;
	/// <summary> Set once the run scene's managers are initialised. </summary>
	public static bool IsReady;
	#endregion

	#region 签到与礼包
	/// <summary> Whether today's sign-in is done (SignInBox works it out). </summary>
	public static bool IsSignIn;
	/// <summary> The ChangWan gift is offered at most once a session. </summary>
	public static bool ShowedChangWanGiftState;
	/// <summary> Entries into DuplicateBox past minLevelStartCount; every third offers double coin. </summary>
	public static int enterDuplicateBoxCount;
	/// <summary> The challenge level a player must pass before DuplicateBox starts offering. </summary>
	public const int minLevelStartCount = 3;
	#endregion

	/// <summary> How a sound plays. </summary>
	public enum LoopStyle
	{
		Loop_1,	// 播放一次
	}
}
