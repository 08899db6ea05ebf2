/*
 * Shows the coin and jewel counts. Init subscribes to PlayerData's change events and writes the
 * current totals. Each change counts from the number on screen to the new total over one second,
 * rewriting the text on every tween update. Both add buttons open the shop.
 */
using UnityEngine;
using DG.Tweening;

public class GameMoneyBox : UIBoxBase {
	
	public static GameMoneyBox Instance;	
	public EasyFontTextMesh CoinCountText;
	public EasyFontTextMesh JewelCountText;
	[HideInInspector]
	public int coinCount;	
	[HideInInspector]
	public int jewelCount;	
	
	public override void Init ()
	{
		Instance = this;
		
		SingletonBase<PlayerData>.Instance.CoinChangeEvent += ChangeCoin;
		SingletonBase<PlayerData>.Instance.JewelChangeEvent += ChangeJewel;

		CoinCountText.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin).ToString();
		JewelCountText.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString();
	}
	
	public override void Show ()
	{
		gameObject.SetActive (true);
		transform.localPosition = GlobalConst.TopHidePos;
		if (QualitySetting.IsHighQuality)
		{
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		}
		else
		{
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
		}
		
	}
	
	public override void Back ()
	{
	}
	
	public override void Hide ()
	{
		gameObject.SetActive (false);
		UIManager.Instance.Hide (UIBoxType.GameMoneyBox);	
	}
	void AddGoldenOnClick(){
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		UIManager.Instance.Show(UIBoxType.ShopBox);
	}
	
	void AddJewelOnClick(){
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		UIManager.Instance.Show(UIBoxType.ShopBox);
	}
	
	void ChangeCoin(int coin){
		// The start value is read back from the text, so the text must always hold an integer. An
		// interrupted count continues from what is shown: at 150 on the way from 100 to 200, a new
		// total of 300 counts 150 to 300.
		coinCount = int.Parse(CoinCountText.text);	
		// Passing false stops the old coin tween where it is, without jumping to its end value;
		// the shared id keeps a single coin count running.
		DOTween.Kill ("ChangeCoinId", false);
		DOTween.To (()=> coinCount, x=> coinCount = x, coin, 1f).OnUpdate (ChangeCoinAnim).SetId ("ChangeCoinId");//每次玩家金币发生变化的处理逻辑
	}	
     
	void ChangeCoinAnim()
	{
		CoinCountText.text = coinCount.ToString();
	}

    void ChangeJewel(int jewel)
    {
        jewelCount = int.Parse(JewelCountText.text);
        DOTween.Kill("ChangeJewelId", false);
        DOTween.To(() => jewelCount, x => jewelCount = x, jewel, 1f).OnUpdate(ChangeJewelAnim).SetId("ChangeJewelId");
    }

    void ChangeJewelAnim()
    {
        JewelCountText.text = jewelCount.ToString();
    }

}
