/*
 * Panel of conversion rows, each tied to a player item type and a material count from
 * ConversionCenterData. Init reads the row count, spawns rows from the ItemPrefabPool pool under
 * ItemContainer, then initialises rows 1 to ConversionCount by name; Show repeats that so rows
 * reflect current stock. Hide slides the panel up, tells UIController at once and deactivates it
 * when the tween ends.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class ConversionCenterControl : UIBoxBase {
	public static ConversionCenterControl Instance;

	public Transform ItemContainer;

	private int totalConverNum;
	/// <summary>
	/// Recomputed on every read: for each row, owned items divided by material count with integer
	/// division, e.g. 7 owned at a cost of 3 adds 2.
	/// </summary>
	public int TotalConverNum
	{  
		get 
		{
			totalConverNum=0;
			for(int id=1;id<=ConversionCount;id++)
			{
				PlayerData.ItemType type= ConversionCenterData.Instance.GetItemType(id);
				totalConverNum += SingletonBase<PlayerData>.Instance.GetItemNum(type) / ConversionCenterData.Instance.GetMaterialCount(id);		
			}
			return totalConverNum;
		}
	}
										     
	
	private int ConversionCount;
	/// <summary>
	/// InitConversionCenter must run before InitData, which finds rows by the names spawned there;
	/// Instance keeps the first initialised box.
	/// </summary>
	public override void Init() {
		totalConverNum = 0;
		ConversionCount=ConversionCenterData.Instance.GetDataRow();
		InitConversionCenter();
		InitData();
		
		if (Instance == null)
			Instance = this;
	}

	public override void Show()
	{
		transform.localPosition = GlobalConst.TopHidePos;
		gameObject.SetActive(true);
		InitData();
		transform.DOKill();
		if (QualitySetting.IsHighQuality)
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		else
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
	}
	public override void Hide()
	{
		transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
		UIController.Instance.Hide(UIBoxType.ConversionCenterBox);
	}
	
	public override void Back()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101, 0f);
		Hide();
	}
	void HideCall() {
		gameObject.SetActive(false);
	}
	void InitData()
	{
		for (int id = 1; id <= ConversionCount; id++)
		{
			ConversionItem item = (ItemContainer.FindChild("ConversionItem"+id)).GetComponent<ConversionItem>();
			item.InitItem(id);
		}
	}

	void InitConversionCenter() {
		PathologicalGames.SpawnPool pool=PathologicalGames.PoolManager.Pools["ItemPrefabPool"];
		// Spawns exactly four rows at y = 140, 20, -100 and -220, named ConversionItem1 to
		// ConversionItem4.
		for (int i = 1; i <= 4; i++) {
			Transform trans=pool.Spawn("ConversionItem");
			trans.name="ConversionItem"+i;
			trans.parent=ItemContainer;
			trans.localPosition=new Vector3(0,140-120*(i-1),0);
		}
	}

	void CloseCenterOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101, 0f);
		Hide();
	}

	void AllConversionBtOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101, 0f);
		for (int id = 1; id <= ConversionCount; id++)
		{
			ConversionItem item = (ItemContainer.FindChild("ConversionItem"+id)).GetComponent<ConversionItem>();
			// Buys only rows whose current count has reached their charge count, one Buy per row
			// per click.
			if (item.curCount >= item.chargeCount)
				item.Buy();
		}
	}

	IEnumerator PlayGetSountIE()
	{
		yield return new WaitForSeconds(0.5f);
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101, 0f);
	}
}
