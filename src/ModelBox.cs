/*
 * The character selection screen, showing one of five pooled 3D models at a time. Init builds
 * modelAllStateIds with one state id per type and spawns one model per slot. Show picks the
 * starting slot, slides the panels in and starts a timed show/idle animation loop driven by
 * Invoke. The arrow buttons and swipes cycle the slot with wrap-around and re-init the selection
 * panel. The box also switches between the select panel and the upgrade panel, and isUpgradeMode
 * blocks paging while the upgrade panel is open. UpgradeModel, subscribed to PlayerData's change
 * event, keeps the cached ids current until OnDestroy unsubscribes it.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using PathologicalGames;

public class ModelBox : UIBoxBase
{
	public static ModelBox Instance;

	public Transform modelListContainer;
	public SelectPart selectPart;

	//脚底分页圆圈
	//左滑右滑页面标签=====================================
	public PagePoint pagePoint;
	//人物转换特效
	public GameObject ParticleSystemGO;
	public ParticleSystem ChangeModelPS;
	//选择面板
	// left side
	public Transform SelectLeftContentTran;
	// right side
	public Transform SelectRightContentTran;
	//center content in bottom
	public Transform SelectCenterContentTran;
	//bottom part
	public Transform BottomPartTran;
	//升级面板
	// left side
	public Transform UpgradeLeftContentTran;
	// right side
	public Transform UpgradeRightContentTran;

	//======================================================================
	Transform[] modelObjs;
	/// <summary>
	/// Parallel to modelObjs: slot i holds the model and animator for type i+1.
	/// </summary>
	AnimatorManager[] modelAnims;

	//玩家拥有的model state 如果同色key的model state没有  则取相应type 的 level 0
	int[] playerModelStateIds;
	/// <summary>
	/// One state id per type, at index type-1. Ids follow type*100+level, as the i*100 default and
	/// the /100 and %100 tests in this class use them; for example, 300 is type 3 at level 0, which
	/// is not owned.
	/// </summary>
	int[] modelAllStateIds;


	int modelIndex;
	int modelCount;

	public GameObject SelectPart;
	public GameObject UpgradePart;

	public Transform PlayerCameraTran;

	public GameObject AoteJiazhuBtn;
	public GameObject NewplayerGiftBtn;
	bool isUpgradeMode;
	
	Vector3 downPos;
	Vector3 upPos;

	/// <summary>
	/// Starts at 6, but PlayAnim overwrites it with a fresh 5 to 10 second delay on every run.
	/// </summary>
	float randomDeltaTime=6;


	public override void Init ()
	{
		Instance = this;
		// Paired with the unsubscribe in OnDestroy.
		PlayerData.Instance.UpdateModelChangeEvent+=UpgradeModel;
		isUpgradeMode=false;
		playerModelStateIds = PlayerData.Instance.GetModelState ();
		// The five types are fixed here, and CheckAoteJiazhu also loops exactly 5 times, so the
		// two must change together.
		modelCount = 5;
		modelAllStateIds = new int[modelCount];
		bool findTypeSame=false;
		for (int i=1; i<=modelCount; i++) {
			findTypeSame=false;
			// The first owned state of type i wins because of the break; any later state of the
			// same type is ignored.
			for (int j=0; j<playerModelStateIds.Length; j++) {
				if (IDTool.GetModelType (playerModelStateIds [j]) == i) {
					modelAllStateIds [i - 1] = playerModelStateIds [j];
					findTypeSame=true;
					break;
				}
			}
			if(!findTypeSame)
			{
				// A type the player does not own gets its level-0 id, e.g. type 4 becomes 400.
				modelAllStateIds [i - 1] = i*100;
			}
		}

		modelObjs = new Transform[modelCount];
		modelAnims = new AnimatorManager[modelCount];
		int findPrefabId = 0;
		SpawnPool modelPool = PoolManager.Pools ["ModelPool"];
		for (int i=0; i<modelCount; i++) {
			// Level-0 slots spawn the prefab of id+1, so an unowned 300 shows the model for 301.
			if(IDTool.GetModelLevel(modelAllStateIds[i])!=0)
			{
				findPrefabId=modelAllStateIds[i];
			}else{
				findPrefabId=modelAllStateIds[i]+1;
			}

			Transform model = modelPool.Spawn (ModelData.Instance.GetPrefabName (findPrefabId));
			model.parent = modelListContainer;
			model.localPosition = Vector3.zero;
			model.localRotation = Quaternion.Euler (0, 0, 0);
			model.localScale = Vector3.one;
			model.gameObject.SetActive(true);
			model.gameObject.SetActive(false);
			for(int j=0;j<model.childCount;j++)
			{
				// Only direct children get layer 9; deeper descendants keep their own layer.
				model.GetChild(j).gameObject.layer=9;
			}
			modelAnims [i] = model.GetComponent<AnimatorManager> ();
			modelAnims [i].Init (true);
			modelAnims [i].Idle ();
			modelObjs [i] = model;
		}
		modelIndex = 0;
		pagePoint.Init(modelCount,modelIndex,true);
		CheckAoteJiazhu();
		// The button is shown only when GetNewPlayerGiftState is false and the NewPlayerGiftBag
		// pay item is active.
		if(!PlayerData.Instance.GetNewPlayerGiftState()&&PayJsonData.Instance.GetIsActivedState(PayJsonType.NewPlayerGiftBag))
		{
			NewplayerGiftBtn.SetActive(true);
			
		}else{
			NewplayerGiftBtn.SetActive(false);
			
		}
	}

	/// <summary>
	/// Picks the slot shown on open. By default it is the last selected model's type minus one.
	/// Once the challenge level reaches 5 and at least one type is at level 0, a random level-0
	/// slot replaces it; Random.Range with ints excludes the max, so it yields 0 to Count-1.
	/// </summary>
	void SetRandomModel(){
		List<int> newModelList=new List<int>();
		for(int i=0;i<modelCount;i++)
		{
			if(IDTool.GetModelLevel(modelAllStateIds[i])==0)
			{
				newModelList.Add(i);
			}
		}
		//默认选择上一局的人物
		modelIndex = IDTool.GetModelType(PlayerData.Instance.GetSelectedModel())-1;
		if (PlayerData.Instance.GetCurrentChallengeLevel()>=5&&newModelList.Count>0) {
			modelIndex = newModelList[Random.Range(0,newModelList.Count)];
		}
	}

	void InitAnim ()
	{
		SetRandomModel();
		for (int i=0; i<modelCount; i++) {
			if (i == modelIndex) {
				modelObjs [i].gameObject.SetActive (true);
			} else {
				modelObjs [i].gameObject.SetActive (false);
			}
		}
		selectPart.Init (modelAllStateIds [modelIndex]);

	}

	void ResetAllPlayerAnim ()
	{
		for (int i=0; i<modelCount; i++) {

			modelAnims[i].Idle();
		}
	}
	void PlayModelAnim ()
	{
		// PlayModelAnim and PlayAnim form a loop: Show(2), then idle after 1 second, then Show
		// again after 5 to 10 seconds. Each cancels both pending Invokes first, so a page change's
		// OnComplete restarts the loop instead of stacking a second one.
		modelAnims [modelIndex].Show (2);
		CancelInvoke ("PlayModelAnim");
		CancelInvoke ("PlayAnim");
		Invoke ("PlayAnim", 1f);
	}

	void PlayAnim ()
	{
		randomDeltaTime=Random.Range(5f,10f);
		modelAnims[modelIndex].Idle();
		CancelInvoke ("PlayAnim");
		CancelInvoke ("PlayModelAnim");
		Invoke ("PlayModelAnim", randomDeltaTime);


	}
	public void ChangeToUpgradePart ()
	{
		// hideTime only delays deactivating SelectPart; the slide-out tweens in HideSelectPart
		// always take GlobalConst.PlayTime.
		HideSelectPart (0f);
		ShowUpgradePart (GlobalConst.PlayTime);
	}

	public void ChangeToInfoPart ()
	{
		// With hideTime 0 the upgrade panels' tweens have zero duration and snap to their hidden
		// positions, and deactivation is scheduled with no delay.
		HideUpgradePart (0f);
		ShowSelectPart (0.3f);
	}
	
	void ShowSelectPart(float showTime)
	{
		// ShowSelectPart ignores showTime; every tween uses GlobalConst.PlayTime. Each panel is
		// first placed at its hidden position so it always slides in from off-screen.
		isUpgradeMode=false;
		this.SelectPart.SetActive (true);
		PlayerCameraTran.localPosition=new Vector3(0f,0.75f,-3f);
		//left side
		SelectLeftContentTran.localPosition = GlobalConst.LeftHidePos;
		//right side
		SelectRightContentTran.localPosition = GlobalConst.RightHidePos;
		//center content in bottom
		SelectCenterContentTran.localPosition = GlobalConst.BottomHidePos;
		//bottom part
		BottomPartTran.localPosition = GlobalConst.BottomHidePos;
		SelectLeftContentTran.DOLocalMove(Vector3.zero,GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		SelectRightContentTran.DOLocalMove(Vector3.zero,GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		SelectCenterContentTran.DOLocalMove(Vector3.zero,GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		BottomPartTran.DOLocalMove(Vector3.zero,GlobalConst.PlayTime).SetEase(Ease.OutElastic);

	}

	void HideSelectPart(float hideTime)
	{
		SelectLeftContentTran.DOLocalMove(GlobalConst.LeftHidePos,GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		SelectRightContentTran.DOLocalMove(GlobalConst.RightHidePos,GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		SelectCenterContentTran.DOLocalMove(GlobalConst.BottomHidePos,GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		BottomPartTran.DOLocalMove(GlobalConst.BottomHidePos,GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		Invoke("HideSelectPartCallBack",hideTime);
	}

	void HideSelectPartCallBack ()
	{
		this.SelectPart.SetActive (false);
	}



	void ShowUpgradePart (float showTime)
	{
		isUpgradeMode=true;
		this.UpgradePart.SetActive (true);
		// The camera moves to a different framing for the upgrade panel; ShowSelectPart and Show
		// restore (0, 0.75, -3).
		PlayerCameraTran.localPosition=new Vector3(0.45f,1f,-3f);
		//left side
		UpgradeLeftContentTran.localPosition = GlobalConst.LeftHidePos;
		//right side
		UpgradeRightContentTran.localPosition = GlobalConst.RightHidePos;
		//bottom part
		BottomPartTran.localPosition = GlobalConst.BottomHidePos;
		// Unlike the select panel, these tweens take showTime as their duration.
		UpgradeLeftContentTran.DOLocalMove(Vector3.zero,showTime).SetEase(Ease.OutElastic);
		UpgradeRightContentTran.DOLocalMove(Vector3.zero,showTime).SetEase(Ease.OutElastic);
		BottomPartTran.DOLocalMove(Vector3.zero,showTime).SetEase(Ease.OutElastic);
	}

	void HideUpgradePart(float hideTime)
	{
		UpgradeLeftContentTran.DOLocalMove(GlobalConst.LeftHidePos,hideTime).SetEase(Ease.OutElastic);
		UpgradeRightContentTran.DOLocalMove(GlobalConst.RightHidePos,hideTime).SetEase(Ease.OutElastic);
		BottomPartTran.DOLocalMove(GlobalConst.BottomHidePos,hideTime).SetEase(Ease.OutElastic);
		// UpgradePart is deactivated only after the slide-out has had hideTime to play.
		Invoke("HideUpgradePartCallBack",hideTime);
	}
	void HideUpgradePartCallBack ()
	{
		this.UpgradePart.SetActive (false);
	}



	public override void Show ()
	{
		gameObject.SetActive (true);
		transform.localPosition=Vector3.zero;
		this.SelectPart.SetActive (true);
		this.UpgradePart.SetActive (false);
		PlayerCameraTran.localPosition=new Vector3(0f,0.75f,-3f);
		// InitAnim must run before pagePoint.Init, because it sets the modelIndex that the page
		// dots receive.
		InitAnim ();
		pagePoint.Init(modelCount,modelIndex,false);
		ShowSelectPart(0.3f);
		ShowChangeModelPS();
		// The chosen model starts 100 units up and drops to its place in 0.1s; the animation loop
		// starts 0.3s after Show.
		modelObjs [modelIndex].localPosition = new Vector3 (0, 100, 0);
		modelObjs [modelIndex].DOLocalMove (Vector3.zero, 0.1f);
		Invoke ("PlayModelAnim", 0.3f);

	}

	public override void Hide ()
	{
		AudioManger.Instance.StopSound(AudioManger.SoundName.Show,101);
		gameObject.SetActive (false);
		UIController.Instance.Hide(UIBoxType.ModelBox);
	}

	public override void Back ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		// In upgrade mode, Back only returns to the select panel. Otherwise it closes this box and
		// MoneyBox and opens the main interface.
		if(isUpgradeMode)
		{
			ChangeToInfoPart();
		}else{
			Hide();
			MoneyBox.Instance.Hide();
			UIController.Instance.Show(UIBoxType.MainInterface);
		}
	}

	void ShowChangeModelPS ()
	{
		// On low quality the effect object is kept inactive instead of played.
		if (!QualitySetting.IsHighQuality) {
			ChangeModelPS.gameObject.SetActive(false);
			return;
		}
		ChangeModelPS.gameObject.SetActive(true);
		ChangeModelPS.Play();
	}

	void HideChangeModelPS ()
	{
		ChangeModelPS.Stop();
		ChangeModelPS.gameObject.SetActive(false);
	}

	//检测model状态 如果没有购买 显示召唤页面
	bool CheckModelWasGot ()
	{
		// A state id that is a multiple of 100 is level 0. Such a slot opens AotemanZaohuan with
		// that id and returns false. An owned one becomes the selected model and returns true.
		if (modelAllStateIds [modelIndex] % 100 != 0) {
			PlayerData.Instance.SetSelectedModel (modelAllStateIds [modelIndex]);
			return true;
		} else {
			AotemanZaohuan.Instance.InitData (modelAllStateIds [modelIndex]);
			UIController.Instance.Show (UIBoxType.AotemanZaohuan );
			return false;
		}
	}

	//向左一页 判断是否最左端
	void LeftBtnOnClick ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		if (isUpgradeMode) {
			return;			
		}
		modelIndex--;
		// Wraps around: going left from slot 0 lands on slot modelCount-1.
		if (modelIndex < 0) {
			modelIndex = modelCount - 1;			
		}

		for (int i=0; i<modelCount; i++) {
			if (i == modelIndex) {
				modelObjs [i].gameObject.SetActive (true);
			} else {
				modelObjs [i].gameObject.SetActive (false);
			}
		}
		
		selectPart.Init (modelAllStateIds [modelIndex]);
		// Paging stores the shown id as the selected model even when it is a level-0 id; ownership
		// is only checked when a mode button is pressed.
		PlayerData.Instance.SetSelectedModel (modelAllStateIds [modelIndex]);
		ResetAllPlayerAnim ();
		ShowChangeModelPS ();
		modelObjs [modelIndex].localPosition = new Vector3 (0, 100, 0);
		// PlayModelAnim runs only after the 0.1s drop finishes, and it cancels any pending loop
		// call first.
		modelObjs [modelIndex].DOLocalMove (Vector3.zero, 0.1f).OnComplete (PlayModelAnim);
		pagePoint.PrePage();

	}

	//向右一页 判断是否最右端
	void RightBtnOnClick ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		if (isUpgradeMode) {
			//升级界面不能翻页
			return;			
		}
		modelIndex++;
		if (modelIndex >= modelCount) {
			modelIndex = 0;			
		}
		
	
		for (int i=0; i<modelCount; i++) {
			if (i == modelIndex) {
				modelObjs [i].gameObject.SetActive (true);
			} else {
				modelObjs [i].gameObject.SetActive (false);
			}
		}
		selectPart.Init (modelAllStateIds [modelIndex]);
		PlayerData.Instance.SetSelectedModel (modelAllStateIds [modelIndex]);
		ResetAllPlayerAnim ();
		ShowChangeModelPS ();
		modelObjs [modelIndex].localPosition = new Vector3 (0, 100, 0);
		modelObjs [modelIndex].DOLocalMove (Vector3.zero, 0.1f).OnComplete (PlayModelAnim);
		pagePoint.NextPage();

	}


	void SlideOnDown ()
	{
		if (isUpgradeMode) {
			return;
		}
		downPos = Input.mousePosition;
		
	}

	void SlideOnUp ()
	{
		if (isUpgradeMode) {
			return;
		}
		upPos = Input.mousePosition;
		//往左滑动
		if (upPos.x - downPos.x > 30) {
			LeftBtnOnClick();
		}
		//往右滑动
		if (upPos.x - downPos.x < -30) {
			RightBtnOnClick();
		}
	}


	void WuJinOnClick ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		// The order matters: the ownership check may open the summon box, the unlock check may
		// open LockWuJinBox, and only after both does the box hide and start the mode 0.4s later.
		if (!CheckModelWasGot()) {
			return;
		}
		if (!PlayerData.Instance.GetIsUnlockWuJinState()) {
			UIController.Instance.Show(UIBoxType.LockWuJinBox);
			return;
		}
		HideChangeModelPS ();
		Hide ();
		Invoke ("DelayStartWuJin", 0.4f);
	}

	void DelayStartWuJin ()
	{
		PlayerData.Instance.SetGameMode ("WuJin");
		GlobalConst.SceneName = SceneStyle.GameScene;
		LoadingPage.Instance.LoadScene ();
		
		
	}

	void XunBaoOnClick ()
	{
		// The game mode is set before the ownership test, so it is already "XunBao" even when the
		// summon box opens instead.
		PlayerData.Instance.SetGameMode ("XunBao");
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		if (IDTool.GetModelLevel (modelAllStateIds [modelIndex]) != 0) {
			PlayerData.Instance.SetSelectedModel (modelAllStateIds [modelIndex]);
		} else {
			AotemanZaohuan.Instance.InitData(modelAllStateIds [modelIndex]);
			UIController.Instance.Show(UIBoxType.AotemanZaohuan );
			return;

		}
		Hide ();
		UIController.Instance.Show (UIBoxType.DuplicateBox);
	}

	void AchievementOnClick ()
	{
		UIController.Instance.Show (UIBoxType.MeiriAchievementBox);
	}

	void PlayerGiftOnClick ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		UIController.Instance.Show(UIBoxType.AoteJiazhuBox);
	}
	void NewPlayerGiftBoxOnClick ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		GiftBox.Instance.Show(PayItemType.NewPlayerGift, null);
	}

	void SkillBtnOnClick ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		UIController.Instance.Show(UIBoxType.SkillBox);
	}

	public void UpgradeModel (int modelId)
	{
		for (int i=0; i<modelAllStateIds.Length; i++) {
			// Replaces the cached id of the same type, comparing id/100; for example, 302 replaces
			// 301 in slot 2. The panels are re-initialised only when the changed type is the one
			// on screen, but the family button is rechecked either way.
			if (modelAllStateIds [i] / 100 == modelId / 100) {
				modelAllStateIds [i] = modelId;
				break;
			}
		}
		CheckAoteJiazhu ();
		if (modelAllStateIds [modelIndex] / 100 != modelId / 100) {
			return;		
		}
		selectPart.Init (modelId);
		this.UpgradePart.GetComponent<UpgradePart> ().Init (modelId);
	}

	void OnDestroy ()
	{
		// PlayerData outlives the scene: a dead box must not get the next upgrade.
		PlayerData.Instance.UpdateModelChangeEvent -= UpgradeModel;
	}

	void BackOnClick ()
	{
		Back ();
	}

	public int getModelIndex ()
	{
		return modelIndex;
	}

	public void CheckAoteJiazhu ()
	{
		// True when any of the five types is still at level 0. The button then shows only if the
		// AoteFamily pay item is also active.
		bool bo = false;
		for (int i=0; i<5; i++) {

			if (IDTool.GetModelLevel (modelAllStateIds [i]) == 0) {
				bo = true;
				break;
			}
		}
		if (PayJsonData.Instance.GetIsActivedState(PayJsonType.AoteFamily) && bo)
		{
			AoteJiazhuBtn.SetActive (true);			
		} else {	
			AoteJiazhuBtn.SetActive (false);
		}
	}
}
