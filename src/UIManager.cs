/*
 * Builds the game scene's pooled dialog boxes and routes showing, hiding and the Android back key
 * between them. Init wires the event handlers and starts UIBoxInit, which spawns each box from
 * BoxPrefabPool over successive frames and leaves it inactive under a canvas. Show and Hide keep
 * curBoxType as the box in front and store the previous one in each box's preBoxType, so hiding
 * walks back along that chain. After each change the event layer and black background are
 * refreshed for the current box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class UIManager : MonoBehaviour
{

	public static UIManager Instance;

	/// <summary>
	/// Each box is held as its Transform and its UIBoxBase script; both stay null until UIBoxInit
	/// reaches that box, so calling Show or Hide for it earlier throws.
	/// </summary>
	private UIBoxBase GameModelBoxScr;
	private Transform GameModelBoxTran;

	private UIBoxBase GameMoneyBoxScr;
	private Transform GameMoneyBoxTran;

	private UIBoxBase ResumeBoxScr;
	private Transform ResumeBoxTran;

	private UIBoxBase ShopBoxScr;
	private Transform ShopBoxTran;

	private UIBoxBase ScoreBoxScr;
	private Transform ScoreBoxTran;

	private UIBoxBase GiftBoxScr;
	private Transform GiftBoxTran;

	private UIBoxBase PauseBoxScr;
	private Transform PauseBoxTran;

	private UIBoxBase PlayerUIScr;
	private Transform PlayerUITran;

	private UIBoxBase RebornBoxScr;
	private Transform RebornBoxTran;

	private UIBoxBase ProtectShieldBoxScr;
	private Transform ProtectShieldBoxTran;

	private UIBoxBase OneKeyFullLevelBoxScr;
	private Transform OneKeyFullLevelBoxTran;

	private UIBoxBase MissionBoxScr;
	private Transform MissionBoxTran;

	private UIBoxBase ExitGameBoxScr;
	private Transform ExitGameBoxTran;

	private UIBoxBase ShopSureBoxScr;
	private Transform ShopSureBoxTran;

	private UIBoxBase GamePayBoxScr;
	private Transform GamePayBoxTran;

	private Transform BlackBgTran;

	/// <summary>
	/// Parents for the boxes: PlayerUI goes on FirstCanvas, most boxes on SecondCanvas, and the
	/// one-key, gift, exit and shop-confirm boxes on ThirdCanvas.
	/// </summary>
	public Transform FirstCanvas;
	public Transform SecondCanvas;
	public Transform ThirdCanvas;
	public Transform FourthCanvas;
	/// <summary>
	/// The box currently in front; Show and Hide update it, and the Android back key is forwarded
	/// to it.
	/// </summary>
	public UIBoxType curBoxType;
	private PathologicalGames.SpawnPool boxPrefabPool;
	GameObject DialogCamera;
	GameObject DialogCamera2;
	void Awake()
	{
		Instance = this;
	}

	public void Init()
	{
		// GameData, PublicSceneObject and EventLayerController instances must exist when Init is
		// called, since it dereferences each of them directly.
		DialogCamera = GameObject.Find("DialogCamera");
		DialogCamera2 = GameObject.Find("DialogCamera2");
		GameData.Instance.GameStateChangeEvent += GameStateChangeEvent;
		PublicSceneObject.Instance.AndroidBackKeyEvent += AndroidBackOnClick;
		EventLayerController.Instance.Init();
		// Clearing FirstIn before creating the platform settings and loading page keeps later Init
		// calls from creating them again.
		if(GlobalConst.FirstIn)
		{
			GlobalConst.FirstIn = false;
			GameObject PlatformSetting = (GameObject)Instantiate(Resources.Load("UIScene/PlatformSetting"));
			PlatformSetting.SetActive(true);

			GameObject loadingPage = (GameObject)Instantiate(Resources.Load("UIScene/LoadingPage"));
			GlobalConst.SceneName = SceneStyle.GameScene;
			loadingPage.GetComponent<LoadingPage>().InitScene();
		}
		// The pool must be fetched before UIBoxInit starts, since every CreateUIBox call spawns
		// from it.
		boxPrefabPool = PathologicalGames.PoolManager.Pools["BoxPrefabPool"];
		// Started by name, so StopCoroutine("UIBoxInit") could halt it; the boxes appear over the
		// following frames, not during Init.
		StartCoroutine("UIBoxInit");
	}
	
	IEnumerator UIBoxInit()
	{
		// Waiting a frame between boxes spreads the spawning and Init work across frames instead
		// of doing it all at once.
		yield return new WaitForEndOfFrame();
		MissionBoxTran = CreateUIBox(UIBoxType.MissionBox.ToString(),SecondCanvas);
		MissionBoxScr  = MissionBoxTran.GetComponent<MissionBox>();
		MissionBoxScr.Init();

		yield return new WaitForEndOfFrame();
		PlayerUITran = CreateUIBox(UIBoxType.PlayerUI.ToString(),FirstCanvas);
		PlayerUIScr = PlayerUITran.GetComponent<PlayerUI>();
		PlayerUIScr.Init();

		yield return new WaitForEndOfFrame();
		GameMoneyBoxTran = CreateUIBox(UIBoxType.GameMoneyBox.ToString(),SecondCanvas);
		GameMoneyBoxScr = GameMoneyBoxTran.GetComponent<GameMoneyBox>();
		GameMoneyBoxScr.Init();

		yield return new WaitForEndOfFrame();
		ShopBoxTran = CreateUIBox(UIBoxType.ShopBox.ToString(),SecondCanvas);
		ShopBoxScr = ShopBoxTran.GetComponent<ShopManage>();
		ShopBoxScr.Init();

		yield return new WaitForEndOfFrame();
		PauseBoxTran = CreateUIBox(UIBoxType.PauseBox.ToString(),SecondCanvas);
		PauseBoxScr = PauseBoxTran.GetComponent<PauseBox>();
		PauseBoxScr.Init();

		yield return new WaitForEndOfFrame();
		ResumeBoxTran = CreateUIBox(UIBoxType.ResumeBox.ToString(),SecondCanvas);
		ResumeBoxScr = ResumeBoxTran.GetComponent<GameResumeBox>();
		ResumeBoxScr.Init();
	
		yield return new WaitForEndOfFrame();
		GameModelBoxTran = CreateUIBox(UIBoxType.GameModelBox.ToString(),SecondCanvas);
		GameModelBoxScr = GameModelBoxTran.GetComponent<GameModelBox>();
		GameModelBoxScr.Init();

		yield return new WaitForEndOfFrame();
		GamePayBoxTran = CreateUIBox(UIBoxType.GamePayBox.ToString(),SecondCanvas);
		GamePayBoxScr = GamePayBoxTran.GetComponent<GamePayBox>();
		GamePayBoxScr.Init();
		yield return new WaitForEndOfFrame();
		ProtectShieldBoxTran = CreateUIBox(UIBoxType.ProtectShieldBox.ToString(),SecondCanvas);
		ProtectShieldBoxScr = ProtectShieldBoxTran.GetComponent<ProtectShieldBox>();
		ProtectShieldBoxScr.Init();
		yield return new WaitForEndOfFrame();
		RebornBoxTran = CreateUIBox(UIBoxType.RebornBox.ToString(),SecondCanvas);
		RebornBoxScr = RebornBoxTran.GetComponent<RebornBox>();
		RebornBoxScr.Init();
		yield return new WaitForEndOfFrame();
		ScoreBoxTran = CreateUIBox(UIBoxType.ScoreBox.ToString(),SecondCanvas);
		ScoreBoxScr = ScoreBoxTran.GetComponent<ScoreBox>();
		ScoreBoxScr.Init();

		yield return new WaitForEndOfFrame();
		OneKeyFullLevelBoxTran = CreateUIBox(UIBoxType.OneKeyFullLevelBox.ToString(),ThirdCanvas);
		OneKeyFullLevelBoxScr = OneKeyFullLevelBoxTran.GetComponent<OneKeyFullLevelBox>();
		OneKeyFullLevelBoxScr.Init();

		GiftBoxTran = CreateUIBox(UIBoxType.GiftBox.ToString(),ThirdCanvas);
		GiftBoxScr = GiftBoxTran.GetComponent<GiftBox>();
		GiftBoxScr.Init();

		ExitGameBoxTran = CreateUIBox(UIBoxType.ExitGameBox.ToString(),ThirdCanvas);
		ExitGameBoxScr = ExitGameBoxTran.GetComponent<ExitGameBox>();
		ExitGameBoxScr.Init();
		yield return new WaitForEndOfFrame();
		ShopSureBoxTran = CreateUIBox(UIBoxType.ShopSureBox.ToString(),ThirdCanvas);
		ShopSureBoxScr = ShopSureBoxTran.GetComponent<ShopSureBox>();
		ShopSureBoxScr.Init();

		yield return new WaitForEndOfFrame();
		// The black background is created last and parented to the manager itself rather than a
		// canvas; Show and Hide call BlackBgControl.Instance, which they rely on being available.
		BlackBgTran = CreateUIBox("BlackBg", transform);
		BlackBgTran.GetComponent<BlackBgControl>().Init();
	}
	/// <summary>
	/// Spawns a pooled instance by prefab name, attaches it under parentTran and deactivates it, so
	/// a box stays hidden until its own Show runs; false keeps the prefab's local position,
	/// rotation and scale.
	/// </summary>
	Transform CreateUIBox(string prefabName,Transform parentTran)
	{
			Transform tran = boxPrefabPool.Spawn(prefabName);
			tran.SetParent(parentTran, false);
			tran.gameObject.SetActive(false);
			return tran;
	}

	/// <summary>
	/// Records the box being left in the new box's preBoxType, then makes the new box current; e.g.
	/// with PlayerUI current, Show(PauseBox) stores PlayerUI in PauseBox and sets curBoxType to
	/// PauseBox.
	/// </summary>
	public void Show(UIBoxType boxType)
	{
		switch(boxType)
		{
		case UIBoxType.PlayerUI:
			PlayerUIScr.preBoxType = curBoxType; 
			PlayerUIScr.Show();
			break;
		case UIBoxType.GameModelBox:
			GameModelBoxScr.preBoxType = curBoxType;
			GameModelBoxScr.Show();
			break;
		case UIBoxType.GameMoneyBox:
			GameMoneyBoxScr.Show();
			// GameMoneyBox is shown as an overlay: returning here leaves curBoxType, the event
			// layer and the black background unchanged.
			return;
		case UIBoxType.ShopBox:
			ShopBoxScr.preBoxType = curBoxType;
			ShopBoxScr.Show();
			break;
		case UIBoxType.PauseBox:
			PauseBoxScr.preBoxType = curBoxType; 
			PauseBoxScr.Show();
			break;
		case UIBoxType.ResumeBox:
			ResumeBoxScr.preBoxType = curBoxType;
			ResumeBoxScr.Show();
			break;
		case UIBoxType.MissionBox:
			MissionBoxScr.preBoxType = curBoxType;
			MissionBoxScr.Show();
			break;
		case UIBoxType.ProtectShieldBox:
			ProtectShieldBoxScr.preBoxType = curBoxType;
			ProtectShieldBoxScr.Show();
			break;
		case UIBoxType.RebornBox:
			RebornBoxScr.preBoxType = curBoxType;
			RebornBoxScr.Show();
			break;
		case UIBoxType.ExitGameBox:
			ExitGameBoxScr.preBoxType = curBoxType;
			ExitGameBoxScr.Show();
			break;
		case UIBoxType.ScoreBox:
			ScoreBoxScr.preBoxType = curBoxType;
			ScoreBoxScr.Show();
			break;
		case UIBoxType.ShopSureBox:
			ShopSureBoxScr.preBoxType = curBoxType;
			ShopSureBoxScr.Show();
			break;
		case UIBoxType.OneKeyFullLevelBox:
			OneKeyFullLevelBoxScr.preBoxType = curBoxType;
			OneKeyFullLevelBoxScr.Show();
			break;
		case UIBoxType.GiftBox:
			GiftBoxScr.preBoxType = curBoxType;
			GiftBoxScr.Show();
			break;
		case UIBoxType.GamePayBox:
			GamePayBoxScr.preBoxType = curBoxType;
			GamePayBoxScr.Show();
			break;
		}
		// A type with no case above still becomes current, with only the layer and background
		// updated.
		curBoxType = boxType;
		EventLayerController.Instance.SetEventLayer(curBoxType);
		BlackBgControl.Instance.Show(curBoxType,0);
	}
	
	/// <summary>
	/// Does not hide the box itself; it restores curBoxType from the box's preBoxType and refreshes
	/// layer and background, e.g. Hide(PauseBox) after the Show example sets PlayerUI again. It
	/// does not check that boxType is current, so hiding a box behind the front one still replaces
	/// curBoxType.
	/// </summary>
	public void Hide(UIBoxType boxType)
	{
		switch(boxType)
		{
		// PlayerUI and GameMoneyBox never change curBoxType here, but the layer and background are
		// still refreshed below.
		case UIBoxType.PlayerUI: break;
		case UIBoxType.GameMoneyBox: break;
		case UIBoxType.PauseBox:
			curBoxType = PauseBoxScr.preBoxType;
			break;
		case UIBoxType.ResumeBox:
			curBoxType = ResumeBoxScr.preBoxType;
			break;
		case UIBoxType.RebornBox:
			curBoxType = RebornBoxScr.preBoxType;
			break;
		case UIBoxType.GameModelBox:
			curBoxType = GameModelBoxScr.preBoxType;
			print(GameModelBoxScr.preBoxType);
			break;
		case UIBoxType.GiftBox:
			curBoxType = GiftBoxScr.preBoxType;
			break;
		case UIBoxType.OneKeyFullLevelBox:
			curBoxType = OneKeyFullLevelBoxScr.preBoxType; 
			break;
		case UIBoxType.MissionBox:
			curBoxType = MissionBoxScr.preBoxType;
			break;
		case UIBoxType.ProtectShieldBox:
			curBoxType = ProtectShieldBoxScr.preBoxType;
			break;
		case UIBoxType.ExitGameBox:
			curBoxType = ExitGameBoxScr.preBoxType;
			break;
        case UIBoxType.ScoreBox:
            curBoxType = ScoreBoxScr.preBoxType;
            break;
		case UIBoxType.ShopSureBox:
			curBoxType = ShopSureBoxScr.preBoxType;
			break;
		case UIBoxType.ShopBox:
			curBoxType = ShopBoxScr.preBoxType;
			break;
		case UIBoxType.GamePayBox:
			curBoxType = GamePayBoxScr.preBoxType;
			break;
		}
		EventLayerController.Instance.SetEventLayer(curBoxType);
		BlackBgControl.Instance.Show(curBoxType,0);
	}
	/// <summary>
	/// Forwards the Android back key to the Back method of whichever box is current; types with no
	/// case are ignored.
	/// </summary>
	void AndroidBackOnClick()
	{
		switch(curBoxType)
		{
		case UIBoxType.PlayerUI:
			PlayerUIScr.Back();
			break;
		case UIBoxType.GameMoneyBox:
			GameMoneyBoxScr.Back();
			break;
		case UIBoxType.GameModelBox:
			GameModelBoxScr.Back();
			break;
		case UIBoxType.GiftBox:
			GiftBoxScr.Back();
			break;
		case UIBoxType.OneKeyFullLevelBox:
			OneKeyFullLevelBoxScr.Back();
			break;
		case UIBoxType.PauseBox:
			PauseBoxScr.Back();
			break;
		case UIBoxType.MissionBox:
			MissionBoxScr.Back();
			break;
		case UIBoxType.ResumeBox:
			ResumeBoxScr.Back();
			break;
		case UIBoxType.ProtectShieldBox:
			ProtectShieldBoxScr.Back();
			break;
		case UIBoxType.ExitGameBox:
			ExitGameBoxScr.Back();
			break;
		case UIBoxType.ShopBox:
			ShopBoxScr.Back();
			break;
		case UIBoxType.ScoreBox:
			ScoreBoxScr.Back();
			break;
		case UIBoxType.ShopSureBox:
			ShopSureBoxScr.Back();
			break;
		case UIBoxType.GamePayBox:
			GamePayBoxScr.Back();
			break;
		}
	}
	/// <summary>
	/// Dialog cameras are on while the game is paused or has ended and off only when both flags are
	/// false.
	/// </summary>
	void GameStateChangeEvent(bool isPause,bool gameEndState)
	{
		DialogCamera.SetActive(isPause || gameEndState);
		DialogCamera2.SetActive(isPause || gameEndState);
	}
}
