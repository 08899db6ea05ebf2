/*
 * Drives the level-select box. Init instantiates one DuplicateItem per level row, stacks them down
 * a scroll area and marks the current challenge level with a looping pointer tween. Show slides
 * the box in, scrolls toward the current level, credits stamina earned while away and restarts a
 * once-a-second countdown coroutine that keeps crediting it while the box is visible. OnEnable and
 * OnDisable tie the displayed stamina to PlayerData's change event, and after the slide-in ends
 * ShowRelativeBox may open a purchase offer. Show, Init and the coroutine share one stored
 * recovery timestamp in PlayerData, which must stay in step with intRecoverCountDown.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections;

public class DuplicateBoxManage:UIBoxBase
{
	public static DuplicateBoxManage Instance;						//关卡界面单例

	public tk2dUIScrollableArea scrollArea;							//滚动区域
	public Transform itemParent;									//关卡列表
	public EasyFontTextMesh curStrngthText;
	public GameObject AddBtnObj;
	public Transform finger;										//新手指示手指
	public EasyFontTextMesh eftmRecoverCountDown;					//体力回复倒计时
	public GameObject DoubleCoinObj;								//双倍基座
	public Corner NewAchievementCornerScr;							//新成就角标对象脚本

	private int[] levelStarState;									//关卡星星状态

	private UnityEngine.Object duplicateItemPrefab;					//关卡预制件
	private List<GameObject> duplicateItem = new List<GameObject> ();//关卡实例化对象
	private int itemCount = 6;										//关卡数量
	private int currenChallengeLevel;								//当前最高关卡
	/// <summary>
	/// Recovery rule shared by Show and the coroutine: every 3600 seconds adds 10 stamina, capped
	/// at 50; stamina already at or above 50 is left unchanged.
	/// </summary>
	int maxStrength = 50;											//最大体力值
	int addStrength = 10;											//每次补充体力值
	int recoveInterval = 3600;										//恢复体力时间间隔
	/// <summary>
	/// Seconds until the next grant; the coroutine counts it down and shows it as minutes:seconds
	/// in eftmRecoverCountDown.
	/// </summary>
	private	int intRecoverCountDown;								//体力恢复倒计时
	public int curStrength;

	/// <summary>
	/// Item i (1-based) sits at firstItemPos + (i-1) * eachItemDelta, so the third item lands at
	/// (5, -100, 0).
	/// </summary>
	private Vector3 firstItemPos = new Vector3 (5, 164, 0);//第一个关卡座标
	private Vector3 eachItemDelta = new Vector3(0,-132,0);//每个关卡之间间隔

	public override void Init(){
		Instance = this;

		finger.gameObject.SetActive (false);

		#region 获取关卡数据
		levelStarState = SingletonBase<PlayerData>.Instance.GetLevelStarState ();	//关卡星星状态
		currenChallengeLevel = SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel ();	//当前关卡

		itemCount = LevelData.Instance.GetDataRow ();//关卡数量

		duplicateItemPrefab = Resources.Load ("UIScene/DuplicateItem");//加载关卡预制体
		#endregion
		#region 关卡生成

		// The loop is 1-based to match level IDs, so the list index is i-1. Levels past the end of
		// levelStarState, or every level when it is null, show zero stars.
		for (int i = 1; i <= itemCount; i++) {
			//实例化以及摆放位置
			duplicateItem.Add (UnityEngine.Object.Instantiate (duplicateItemPrefab) as GameObject);
			duplicateItem [i - 1].transform.parent = itemParent;
			duplicateItem [i - 1].transform.localPosition = eachItemDelta * (i - 1) + firstItemPos;

			//星星显示
			if (levelStarState != null && i <= levelStarState.Length)
				duplicateItem [i - 1].GetComponent<DuplicateItem> ().Init (i, levelStarState [i - 1]);
			else
				duplicateItem [i - 1].GetComponent<DuplicateItem> ().Init (i, 0);
			//当前关卡改界面
			if (i == currenChallengeLevel) {
				duplicateItem [i - 1].GetComponent<DuplicateItem> ().SetCurrentChange ();

				// The pointer is placed 8 units below the current item's world height, at a fixed
				// depth of 0.3.
				finger.position = new Vector3 (finger.position.x, duplicateItem [i - 1].transform.position.y - 8, 0.3f);
				finger.gameObject.SetActive (true);

				// Killing by ID first keeps repeated Init calls from stacking endless yoyo loops
				// on the pointer's child.
				DOTween.Kill ("LevelBtFingerMove", false);
				finger.GetChild (0).DOLocalMove (new Vector3 (20, -30, 0), 0.55f).SetLoops (-1, LoopType.Yoyo).SetId ("LevelBtFingerMove");
			}

		}

		scrollArea.VisibleAreaLength = 480f;
		scrollArea.ContentLength = 131 * itemCount;
		#endregion	

		#region 每日体力恢复
		//旧版需要
		if (SingletonBase<PlayerData>.Instance.GetStrengthRecoverLT () == -1) {
			// A stored timestamp of -1 counts as unset; starting it at now means the first Show
			// credits no stamina.
			SingletonBase<PlayerData>.Instance.SetStrengthRecoverLT (DateTime.Now.Ticks);
		}
		#endregion	

		//是否已激活：永久双倍
		if (SingletonBase<PlayerData>.Instance.GetForeverMultipleCoin () == 1) {
			DoubleCoinObj.SetActive (false);
		}
	}

	void ShowRelativeBox ()
	{
		// Runs when the slide-in ends. enterDuplicateBoxCount only grows in OnEnable once the
		// player is past minLevelStartCount, so the double-coin offer appears on every third such
		// entry unless permanent double coin is owned. Otherwise the stamina offer appears only at
		// zero stamina.
		if (SingletonBase<PlayerData>.Instance.GetForeverMultipleCoin () != 1 && 
			SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel () > GlobalConst.minLevelStartCount &&
			GlobalConst.enterDuplicateBoxCount != 0 && GlobalConst.enterDuplicateBoxCount % 3 == 0) {
			ShowDoubleCoinBox ();
		} else if (SingletonBase<PlayerData>.Instance.GetStrength () == 0) {
			ShowPowerGiftBox ();
		}
	}

	void ShowDoubleCoinBox ()
	{
		// Each offer is skipped silently when the pay configuration has not activated its type.
		if (!SingletonBase<PayJsonData>.Instance.GetIsActivedState (PayJsonType.Jubaopeng))
			return;

		ShopSureBox.Instance.InitData (1);
		UIController.Instance.Show (UIBoxType.ShopSureBox);
	}

	void ShowPowerGiftBox ()
	{
		if (!SingletonBase<PayJsonData>.Instance.GetIsActivedState (PayJsonType.PowerGift))
			return;

		ShopSureBox.Instance.InitData (2);
		UIController.Instance.Show (UIBoxType.ShopSureBox);
	}

	void OnEnable(){
		if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel () > GlobalConst.minLevelStartCount)
			GlobalConst.enterDuplicateBoxCount++;

		curStrength = SingletonBase<PlayerData>.Instance.GetStrength ();
		curStrngthText.text = "X " + curStrength;

		SingletonBase<PlayerData>.Instance.StrengthChangeEvent += ChangStrengthValu;	
	}

	void OnDisable(){
		SingletonBase<PlayerData>.Instance.StrengthChangeEvent -= ChangStrengthValu;
	}

	void ChangStrengthValu(int newStrength){
		
		// Reads back the value on screen. Text such as "X 37" is parsed from after the X, and
		// int.Parse accepts the leading space; any other text is parsed whole. A change event
		// therefore tweens from what is displayed, not from PlayerData.
		if (curStrngthText.text.Substring (0, 1) == "X") {
			curStrength = int.Parse (curStrngthText.text.Substring (1));
		} else {
			curStrength = int.Parse (curStrngthText.text);
		}

		Debug.Log ("curStrength : " + curStrength +" num: " + newStrength);

		if (curStrength == newStrength)
			return;

		// curStrength counts toward the new value over one second, but the label only changes when
		// ChangAnim runs at the end, so it jumps once.
		DOTween.To (() => curStrength, x => curStrength = x, newStrength, 1f).OnComplete(ChangAnim);	
	}

	void ChangAnim(){
		curStrngthText.text = "X " + curStrength;
	}
	#region 界面响应
	public override void Back ()
	{
		//点击返回音效
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		Hide ();
		UIController.Instance.Show (UIBoxType.ModelBox);
	}

	public override void Hide ()
	{
		// Killing the transform's tweens stops an unfinished slide-in from fighting the slide-out.
		// The box is deactivated only when the move completes, while the controller is told at
		// once.
		DOTween.Kill (this.transform, false);
		transform.DOLocalMove (GlobalConst.RightHidePos, GlobalConst.PlayTime).OnComplete (HideCall);

		UIController.Instance.Hide (UIBoxType.DuplicateBox);
	}

	private void HideCall ()
	{
		gameObject.SetActive (false);
	}

	public override void Show ()
	{
		// Starts off-screen and resets the item list's offset before activating, so every show
		// slides in from the same place and scroll origin.
		transform.localPosition = GlobalConst.RightHidePos;
		itemParent.localPosition = new Vector3 (0, 0, 0.3f);
		gameObject.SetActive (true);

		DOTween.Kill (this.transform, false);
		if(QualitySetting.IsHighQuality)
			transform.DOLocalMove (GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete (ShowRelativeBox);//移动并后台函数
		else
			transform.DOLocalMove (GlobalConst.ShowPos, GlobalConst.PlayTime).OnComplete (ShowRelativeBox);//移动并后台函数	

		#region 关卡滚动条初始值
		int pass = SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel ();

		// Aims to bring the current level near the top of the view. With 10 levels and level 5
		// current, the value is (5-2)/(10-4) = 0.5.
		scrollArea.Value = (pass - 2) / (1.0f * (itemCount - 4));
		#endregion
		#region 体力恢复
		// Elapsed whole seconds since the last recorded grant. DateTime ticks are 100 ns, hence
		// the 10,000,000 factor in the helpers.
		long timeStrengthRecoverInterval = SystemTicksToSecond (DateTime.Now.Ticks - SingletonBase<PlayerData>.Instance.GetStrengthRecoverLT ());



		// Example: 7500 s away gives 2 whole intervals with 300 s left over, and stamina 35 would
		// reach 55, so it is capped at 50. Exactly 3600 s takes the else branch with a countdown
		// of 0, so the coroutine grants on its first tick.
		if (timeStrengthRecoverInterval > recoveInterval) {
			long intCount = timeStrengthRecoverInterval / recoveInterval;		//时间间隔是几个回复间隔
			int remainTime = (int)(timeStrengthRecoverInterval % recoveInterval);	//距离下一次回复时间

			if (SingletonBase<PlayerData>.Instance.GetStrength () < maxStrength) {
				if (SingletonBase<PlayerData>.Instance.GetStrength () + intCount * addStrength > maxStrength) {
					SingletonBase<PlayerData>.Instance.SetStrength (maxStrength);	
				} else {
					SingletonBase<PlayerData>.Instance.AddStrength ((int)(intCount * addStrength));
				}
			}

			// The timestamp is backdated by the leftover seconds so the partial interval carries
			// over. It moves forward even when stamina was already full.
			SingletonBase<PlayerData>.Instance.SetStrengthRecoverLT (DateTime.Now.Ticks - SystemSecondToTicks (remainTime));	
			intRecoverCountDown = recoveInterval - remainTime;
		} else {
			intRecoverCountDown = recoveInterval - (int)timeStrengthRecoverInterval;
		}
		// Restarted on every Show, also when a Show cuts a hide short, so only one runs while the
		// box is visible; Unity stops it when HideCall deactivates the object.
		StopCoroutine ("StrengthRecoverCountDown");
		StartCoroutine ("StrengthRecoverCountDown");
		#endregion
	}

	long SystemSecondToTicks(long second){
		return second * 10000000;
	}

	long SystemTicksToSecond(long tick){
		return tick / 10000000;
	}

	IEnumerator StrengthRecoverCountDown(){
		while (true) {
			// Decrements before checking, so a countdown of 1 grants on this tick. After a grant
			// the timer restarts at a full hour, and the timestamp is set to now so a later Show
			// does not credit the same hour again.
			intRecoverCountDown --;


			if (intRecoverCountDown <= 0) {
				if (SingletonBase<PlayerData>.Instance.GetStrength () < maxStrength) {
					if (SingletonBase<PlayerData>.Instance.GetStrength () + addStrength > maxStrength) {
						SingletonBase<PlayerData>.Instance.SetStrength (maxStrength);	
					} else {
						SingletonBase<PlayerData>.Instance.AddStrength (addStrength);
					}
				}	
				intRecoverCountDown = recoveInterval;

				SingletonBase<PlayerData>.Instance.SetStrengthRecoverLT (DateTime.Now.Ticks);
			}
			eftmRecoverCountDown.text = GetFormatRecoverCountDownTime ();
				
			yield return new WaitForSeconds (1);
		}
	}

	private string GetFormatRecoverCountDownTime(){
		string strSecond;
		string strMinute;
		// Formats total seconds as zero-padded minutes:seconds with no hours field: 3300 gives
		// "55:00", 65 gives "01:05" and 3600 gives "60:00".
		int intSecond = intRecoverCountDown % 60;
		if (intSecond < 10) {
			strSecond = "0" + intSecond;
		} else {
			strSecond = intSecond + string.Empty;
		}
		int intMinute = intRecoverCountDown / 60;
		if (intMinute < 10) {
			strMinute = "0" + intMinute;
		} else {
			strMinute = intMinute + string.Empty;
		}
		return strMinute + ":" + strSecond;
	}
		
	public void AddStrengthBtn ()
	{
		//点击按钮音效
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		// Pay version 0 opens the stamina gift purchase directly; any other value opens the
		// separate stamina box.
		if ((int)PlatformSetting.Instance.PayVersionType == 0) {
			GiftBox.Instance.Show (PayItemType.PowerGift);
		} else {
			UIController.Instance.Show (UIBoxType.StrengthBox);
		}
	}

	void ConversionCenterOnClick ()
	{
		//点击按钮音效
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		UIController.Instance.Show (UIBoxType.ConversionCenterBox);
	}

	void NewAchievementBtOnClick ()
	{
		//点击按钮音效
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		UIController.Instance.Show (UIBoxType.AchievementBox);
	}

	void DoubleCoinOnClick(){
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		// Uses the same shop confirmation data as the automatic double-coin offer, but does not
		// check whether that offer type is activated.
		ShopSureBox.Instance.InitData (1);
		UIController.Instance.Show (UIBoxType.ShopSureBox);
	}

	private void BackOnClick ()
	{
		Back ();
	}
	#endregion
}
