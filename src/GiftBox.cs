/*
 * Shows a purchase popup for gift bundles. Show(PayItemType, callback) fills the title, item icons
 * and counts from GiftData and takes button text, hint text, close-button scale and colours from
 * the pay JSON configuration. It then registers with UIController in the first scene or with
 * UIManager elsewhere. Coin and jewel gifts whose bundle is not activated fall back to a plain
 * "not enough" text mode instead. Pressing buy sends the gift's pay code to the payment manager,
 * and on "Success" the callback hides the box and grants the bundle's items. Show sets giftType
 * and GiftBuyEvent, and the callback reads them, so both describe the most recently shown gift.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class GiftBox : UIBoxBase
{	

	public static GiftBox Instance;
	public delegate void GiftBuyEventHandler ();
	/// <summary>
	/// Holds one handler at a time, because Show assigns rather than adds. Only Power, Coin and
	/// Jewel purchases invoke it.
	/// </summary>
	private event GiftBuyEventHandler GiftBuyEvent;

	public tk2dSprite TitleText;
	public tk2dSprite iconSprite;
	public tk2dTextMesh countText;
	public EasyFontTextMesh DescText;
	public EasyFontTextMesh PayBtText;
	public tk2dSprite CloseBtSprite;

	public Transform BodyTran;
	public Transform TextModeTran;
	public EasyFontTextMesh TextModeText;

	public Transform[] GiftTranArr;
	public tk2dSprite[] GiftTypeArr;
	public tk2dTextMesh[] GiftCountArr;

	float giftPosY;
	/// <summary>
	/// Gift slots are spread across the 270-unit span between these two bounds.
	/// </summary>
	float giftPosMinX = -135;
	float giftPosMaxX = 135;

	PayItemType giftType;

	//初的界面显示
	public override void Show()
	{
		//隐藏上边
		gameObject.SetActive(true);
		transform.localPosition = GlobalConst.TopHidePos;

		TextModeTran.gameObject.SetActive(false);
		BodyTran.gameObject.SetActive(true);

		DOTween.Kill(this.transform, false);
		// High quality uses an overshooting ease; otherwise the box moves in with a plain cubic
		// ease.
		if(QualitySetting.IsHighQuality)
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime, false).SetEase(Ease.OutBack);
		else
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime, false).SetEase(Ease.InCubic);
	}

	//结束时的界面隐藏
	public override void Hide()
	{

		DOTween.Kill(this.transform, false);
		transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime, false).SetEase(Ease.InCubic).OnComplete(HideCall);

		Debug.Log (GlobalConst.SceneName);
		// Which UI manager owns the box depends on the scene; Show registers with the same one.
		if (GlobalConst.SceneName == GlobalConst.SceneFirst) {
			UIController.Instance.Hide (UIBoxType.GiftBox);
		} else {
			UIManager.Instance.Hide (UIBoxType.GiftBox);

			// Resumes the game when hiding returns to the in-game player UI or the mission intro
			// (whose offer paused for it).
			if (UIManager.Instance.curBoxType == UIBoxType.PlayerUI || UIManager.Instance.curBoxType == UIBoxType.MissionBox){
				MonoSingletonBase<GameData>.Instance.IsPause = false;
			}
		}
	}
	//返回事件
	public override void Back()
	{
		Hide();
	}

	public override void Init(){
		Instance = this;
	}

	private void HideCall()
	{
		gameObject.SetActive(false);
	}

	private void ShowTextMode(PayItemType type)
	{
		if (type == PayItemType.CoinGift) {
			TextModeText.text = "金币不足";
		} else if(type == PayItemType.JewelGift){
			TextModeText.text = "宝石不足";
		}

		// Replaces the item body with a single message and slides in from the top, like the normal
		// Show. For types other than coin and jewel the message text is left unchanged.
		transform.localPosition = GlobalConst.TopHidePos; 

		TextModeTran.gameObject.SetActive(true);
		BodyTran.gameObject.SetActive(false);

		DOTween.Kill(this.transform, false);
		if(QualitySetting.IsHighQuality)
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime, false).SetEase(Ease.OutBack);
		else
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime, false).SetEase(Ease.InCubic);	
	}

	public void Show(PayItemType payItemType,GiftBuyEventHandler e = null){

		giftType = payItemType;

		GiftBuyEvent = e;

		TitleText.SetSprite(GiftData.Instance.GetName((int)giftType));

		string[] iconStrArr = GiftData.Instance.GetIconArr(giftType);
		int[] countArr = GiftData.Instance.GetCountArr(giftType);

		// Slots beyond the number of icons are hidden. Shown slot i is centred in the i-th of n
		// equal cells: with 3 icons the step is 270/6 = 45, giving x = -90, 0 and 90. countArr
		// must be at least as long as the icon list.
		for(int i  = 0 ; i < GiftTranArr.Length ; i++)
		{
			GiftTranArr[i].gameObject.SetActive(i < iconStrArr.Length);
			if(i < iconStrArr.Length)
			{
				GiftTypeArr[i].SetSprite(iconStrArr[i]);
				GiftCountArr[i].text = "X" + countArr[i];
				GiftTranArr[i].localPosition = new Vector3(giftPosMinX + (giftPosMaxX - giftPosMinX)/(iconStrArr.Length * 2) * (2 * i + 1), giftPosY , 0);
			}
		}



		string tempHitText = "";
		string tempBtString = "";
		float tempBtCost;

		PayJsonType jsonType;

		// Maps the gift to its pay JSON entry. Types not listed use the golden gift bag's entry
		// for texts and styling.
		switch (giftType) {
		case PayItemType.NewPlayerGift:
			jsonType = PayJsonType.NewPlayerGiftBag;
			break;
		case PayItemType.PowerGift:
			jsonType = PayJsonType.PowerGift;
			break;
		case PayItemType.CoinGift:
			if (!SingletonBase<PayJsonData>.Instance.GetIsActivedState (PayJsonType.GoldenGiftBag)) {
				ShowTextMode (PayItemType.CoinGift);
				return;
			}

			jsonType = PayJsonType.GoldenGiftBag;
			break;
		case PayItemType.JewelGift:
			if (!SingletonBase<PayJsonData>.Instance.GetIsActivedState (PayJsonType.JewelGiftBag)) {
				ShowTextMode (PayItemType.JewelGift);
				return;
			}
			jsonType = PayJsonType.JewelGiftBag;
			break;
		case PayItemType.ChangwanGift:
			jsonType = PayJsonType.ChangwanGift;
			break;
		default:
			jsonType = PayJsonType.GoldenGiftBag;
			break;
		}
			
		tempBtCost = PayData.Instance.GetCost(payItemType);
		// When the JSON configuration controls buttons, it builds the button text from the price;
		// otherwise PayData supplies a fixed name.
		if (SingletonBase<PayJsonData>.Instance.GetIsJsonCtrlBt ()) {
			tempBtString = SingletonBase<PayJsonData>.Instance.GetButtonText(jsonType,tempBtCost);
		} else {
			tempBtString = PayData.Instance.GetPayBtName(payItemType);
		}

		tempHitText += SingletonBase<PayJsonData>.Instance.GetHintText(jsonType);

		// This setting prefixes the hint with the button text in double quotes.
		if (SingletonBase<PayJsonData>.Instance.GetHintTextDependOnBt ()) {
			tempHitText = "\"" + tempBtString + "\"" + tempHitText;
		}

		PayBtText.text = tempBtString;
		DescText.text = tempHitText;

		CloseBtSprite.scale = SingletonBase<PayJsonData>.Instance.GetCloseBtScale (jsonType);
		DescText.FontColorTop = SingletonBase<PayJsonData>.Instance.GetHintTextColor (jsonType);
		DescText.FontColorBottom = SingletonBase<PayJsonData>.Instance.GetHintTextColor (jsonType);
		if (DescText.EnableShadow)
			DescText.ShadowColor = SingletonBase<PayJsonData>.Instance.GetHintTextShadowColor (jsonType);
		if (DescText.EnableOutline)
			DescText.OutlineColor = SingletonBase<PayJsonData>.Instance.GetHintTextOutlineColor (jsonType);

		if (GlobalConst.SceneName == GlobalConst.SceneFirst) {
			UIController.Instance.Show (UIBoxType.GiftBox);
		} else {
			UIManager.Instance.Show (UIBoxType.GiftBox);
		}
	}

	void GetOnClick(){
		//点击按钮音效
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		GetGiftPayCode ();

	}

	void CloseOnClick(){
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick);
		Hide();
	}

	void GetGiftPayCode(){
		PayBuild.PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode((int)giftType) , GetGiftPayCallBack);
	}

	void GetGiftPayCallBack(string result){
		// Any result other than "Success" leaves the box open and grants nothing.
		if(result.CompareTo("Success")!=0)
			return;
		// Gift types with no case below only close the box.
		Hide();
		switch (giftType) {
		case PayItemType.NewPlayerGift:
			//新手礼包换按钮
			SingletonBase<PlayerData>.Instance.SetNewPlayerGiftState (true);
			ModelBox.Instance.NewplayerGiftBtn.SetActive (false);

			PlayerData.ItemType[] tempItemArr = GiftData.Instance.GetItemTypeArr(giftType);
			int[] tempCountArr = GiftData.Instance.GetCountArr(giftType);

			for(int i = 0 ; i < tempItemArr.Length ; i++)
			{
				SingletonBase<PlayerData>.Instance.AddItemNum(tempItemArr[i] , tempCountArr[i]);
			}

			break;

		case PayItemType.ChangwanGift:
			// The Changwan gift state is recorded with the configured gift ID unless the pay
			// version is "ChangWan"; the items are granted in both cases.
			if (SingletonBase<PlayerData>.Instance.GetPayVersionType ().CompareTo ("ChangWan") != 0) {
				SingletonBase<PlayerData>.Instance.SetChangWanGiftState (SingletonBase<PayJsonData>.Instance.GetGiftID(PayJsonType.ChangwanGift));
			}
			AudioManger.Instance.PlaySound (AudioManger.SoundName.CashMachine);
			PlayerData.ItemType[] changwanItemTypeArr = GiftData.Instance.GetItemTypeArr (giftType);
			int[] changwanItemCountArr = GiftData.Instance.GetCountArr (giftType);

			for (int i = 0; i < changwanItemTypeArr.Length; i++) {
				SingletonBase<PlayerData>.Instance.AddItemNum (changwanItemTypeArr [i], changwanItemCountArr [i]);
			}
			break;
		case PayItemType.PowerGift:
		case PayItemType.CoinGift:
		case PayItemType.JewelGift:
			AudioManger.Instance.PlaySound (AudioManger.SoundName.CashMachine);
			PlayerData.ItemType[] itemTypeArr = GiftData.Instance.GetItemTypeArr (giftType);
			int[] itemCountArr = GiftData.Instance.GetCountArr (giftType);

			for (int i = 0; i < itemTypeArr.Length; i++) {
				SingletonBase<PlayerData>.Instance.AddItemNum (itemTypeArr [i], itemCountArr [i]);
			}

			// Runs the handler passed to Show, after the items have been added.
			if (GiftBuyEvent != null)
				GiftBuyEvent ();

			// Reports a jewel-package purchase event with the current jewel count for all three of
			// these gift types.
			CollectInfoEvent.SendEvent (CollectInfoEvent.EventType.Purchase_Jewel_package, new string[]{ "用户钻石数.", SingletonBase<PlayerData>.Instance.GetItemNum (PlayerData.ItemType.Jewel).ToString () });
			break;
		}
	}
}
