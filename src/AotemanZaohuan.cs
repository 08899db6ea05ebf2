/*
 * A popup that sells a level-0 model for coins or jewels. InitData takes a type's level-0 state id
 * and reads the name, currency and price from ModelData for id+1, the first level. ZhaohuanOnClick
 * compares the price with the player's balance. When the balance is short it opens GiftBox and
 * passes ZhaoHuanSuccess along. Otherwise it calls ZhaoHuanSuccess directly, which deducts the
 * price, records the model and rechecks achievements. Show and Hide slide the box between
 * TopHidePos and ShowPos.
 */
using UnityEngine;
using DG.Tweening;

public class AotemanZaohuan : UIBoxBase
{
	/// <summary>
	/// Set in Init; ModelBox uses it to call InitData before asking UIController to show this box.
	/// </summary>
	public static AotemanZaohuan Instance;

	//==================================================================
	public tk2dSprite IconSprite;
	public EasyFontTextMesh NameText;
	//升级类型图标
	public tk2dSprite UpdateType;
	//升级数量
	public EasyFontTextMesh UpdateCount;
	public EasyFontTextMesh PayBtText;
	//==============================================
	private int modelId;
	/// <summary>
	/// Compared only against "Coin" and "Jewel"; any other value leaves the UpdateType sprite as it
	/// was and is charged as jewels in ZhaoHuanSuccess.
	/// </summary>
	private string upgradeType;
	private int upgradeCount;

	//======================================================================
	public override void Init ()
	{
		Instance = this;
		PayBtText.text=PayData.Instance.GetPayBtName(PayItemType.JueseZaohuan);
	}

	public void InitData(int modelId){
		this.modelId=modelId;
		NameText.text="召唤"+ModelData.Instance.GetName(modelId+1);
		upgradeType=ModelData.Instance.GetUpgradeType(modelId+1);
		upgradeCount=ModelData.Instance.GetUpgradeCount(modelId+1);
		IconSprite.SetSprite(ModelData.Instance.GetPlayerIcon(modelId+1));
		// Each ModelData lookup above uses modelId+1, so for a passed id of 300 the name, price
		// and icon all come from 301.
		if(upgradeType.CompareTo("Coin")==0)
		{
			UpdateType.SetSprite("coin_icon");
		}else if(upgradeType.CompareTo("Jewel")==0)
		{
			UpdateType.SetSprite("jewel_icon");
		}
		UpdateCount.text=upgradeCount.ToString();
		
	}

	public override void Show ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine,101,0f);
		gameObject.SetActive(true);
		// A hide slide still running would deactivate the box just shown.
		DOTween.Kill(transform);
		transform.localPosition=GlobalConst.TopHidePos;
		if (QualitySetting.IsHighQuality)
		{
			transform.DOLocalMove(GlobalConst.ShowPos,GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		}
		else
		{
			transform.DOLocalMove(GlobalConst.ShowPos,GlobalConst.PlayTime).SetEase(Ease.OutBack);
		}
	}
	public override void Back ()
	{
		Hide();
	}

	public override void Hide ()
	{
		DOTween.Kill(transform);
		transform.DOLocalMove(GlobalConst.TopHidePos,GlobalConst.PlayTime)
			.SetEase(Ease.OutBack)
				.OnComplete(HideCall);
		// UIController is told at once, while the slide-out is still running; HideCall deactivates
		// the object only when the tween ends.
		UIController.Instance.Hide(UIBoxType.AotemanZaohuan);
	
	}

	void HideCall(){
		gameObject.SetActive(false);
	}

	void CloseBtOnClick(){
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		Hide ();
		
	}

	void ZhaohuanOnClick ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick,101,0f);
		if (upgradeType.CompareTo ("Coin") == 0) {
			// Only a strictly larger price is refused, so a price of 100 with exactly 100 coins
			// goes straight to ZhaoHuanSuccess.
			if (upgradeCount > PlayerData.Instance.GetItemNum (PlayerData.ItemType.Coin)) {
				//钱不足提示金币不足并打开商店界面
				GiftBox.Instance.Show (PayItemType.CoinGift, ZhaoHuanSuccess);
				return;
			}
		} else if (upgradeType.CompareTo ("Jewel") == 0) {
			if (upgradeCount > PlayerData.Instance.GetItemNum (PlayerData.ItemType.Jewel)) {
				//钱不足提示钻石不足并打开商店界面
				GiftBox.Instance.Show (PayItemType.JewelGift, ZhaoHuanSuccess);
				return;
			}
		}
		ZhaoHuanSuccess ();
	}

	void ZhaoHuanSuccess ()
	{
		if (upgradeType.CompareTo ("Coin") == 0) {
			PlayerData.Instance.ReduceItemNum (PlayerData.ItemType.Coin, upgradeCount);
		} else {
			PlayerData.Instance.ReduceItemNum (PlayerData.ItemType.Jewel, upgradeCount);
		}
		Hide();
		// The owned state stored is modelId+1, e.g. 300 becomes 301, matching the entry whose
		// price was charged.
		PlayerData.Instance.UpdateModelState(modelId+1);
		// The achievement is checked with the length of the model state array as it stands after
		// UpdateModelState.
		NewAchievementCheckManager.Instance.Check(NewAchievementType.Toal_PlayerCount,PlayerData.Instance.GetModelState().Length);
		AchievementBox.Instance.Refresh();
	}


}
