/*
 * A paid popup that raises a model straight to its maximum level. InitData computes the target id
 * from the model's type and ModelData's max level, and fills in the name and icon. It reads the
 * coin and jewel return counts from UpgradePart in the main scene or GameUpgradePart otherwise,
 * and takes the button text, hint text and colours from PayJsonData. GetBtOnClick starts a
 * payment, and UpgradeToFullLevelCallBack applies the result. Hide reports to UIController or
 * UIManager, using the same scene test.
 */
using UnityEngine;
using DG.Tweening;

public class OneKeyFullLevelBox : UIBoxBase
{
	public static OneKeyFullLevelBox Instance;
	//==================================================================
	public tk2dSprite IconSprite;
	public EasyFontTextMesh NameText;
	public EasyFontTextMesh HintText;
	public EasyFontTextMesh PayBtText;
	public tk2dSprite CloseBtSprite;
	public EasyFontTextMesh ReturnCoinText;
	public EasyFontTextMesh ReturnJewelText;
	
	//==============================================
	private int modelId;
	/// <summary>
	/// For example, if GetModelType gives 2 and the max level is 5, this becomes 205.
	/// </summary>
	private int maxModelId;
	private int maxLevel;

	//======================================================================
	public override void Init ()
	{
		Instance = this;
	}

	public void InitData(int modelId){
				
		this.modelId=modelId;
		maxLevel=ModelData.Instance.GetMaxLevel(modelId);
		maxModelId=IDTool.GetModelType(modelId)*100+maxLevel;
		NameText.text=ModelData.Instance.GetName(modelId);
		IconSprite.SetSprite(ModelData.Instance.GetPlayerIcon(modelId));

		// A SceneName of 0 is treated as the main scene; Hide and UpgradeToFullLevelCallBack use
		// the same test to pick UpgradePart or GameUpgradePart.
		if((int)GlobalConst.SceneName==0)//scene main
		{
			ReturnCoinText.text="x"+UpgradePart.Instance.returnCoinCount;
			ReturnJewelText.text="x"+UpgradePart.Instance.returnJewelCount;

		}else{
			ReturnCoinText.text="x"+GameUpgradePart.Instance.returnCoinCount;
			ReturnJewelText.text="x"+GameUpgradePart.Instance.returnJewelCount;

		}

		string payBtText;
		string hintText;
		PayJsonType jsonType=PayJsonType.OneKeyToFullLevel;

		// The button text comes either from PayJsonData, formatted with the item's cost, or from
		// PayData's fixed button name.
		if(PayJsonData.Instance.GetIsJsonCtrlBt())
		{
			payBtText=PayJsonData.Instance.GetButtonText(PayJsonType.OneKeyToFullLevel,PayData.Instance.GetCost(PayItemType.OneKeyToFullLevel));
		}else{
			payBtText=PayData.Instance.GetPayBtName(PayItemType.OneKeyToFullLevel);
		}
		// "XX" is replaced with NameText.text, so the name must be assigned before this line.
		hintText=PayJsonData.Instance.GetHintText(PayJsonType.OneKeyToFullLevel).Replace("XX",NameText.text);
		if(PayJsonData.Instance.GetHintTextDependOnBt())
		{
			// When the hint depends on the button, the quoted button text is put in front of the
			// hint.
			HintText.text="\""+payBtText+"\""+hintText;

			
		}else{
			HintText.text=hintText;

		}
		Debug.Log(PayJsonData.Instance.GetCloseBtSprite(jsonType));
		CloseBtSprite.SetSprite(PayJsonData.Instance.GetCloseBtSprite(jsonType));
		CloseBtSprite.scale=PayJsonData.Instance.GetCloseBtScale(jsonType);
		HintText.FontColorTop=PayJsonData.Instance.GetHintTextColor(jsonType);
		HintText.FontColorBottom=PayJsonData.Instance.GetHintTextColor(jsonType);
		// Shadow and outline colours are only applied when the mesh already has those effects
		// enabled.
		if(HintText.EnableShadow)
			HintText.ShadowColor=PayJsonData.Instance.GetHintTextShadowColor(jsonType);
		if(HintText.EnableOutline)
			HintText.OutlineColor=PayJsonData.Instance.GetHintTextOutlineColor(jsonType);
		PayBtText.text=payBtText;
	}

	public override void Show ()
	{
		gameObject.SetActive(true);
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
	public override void Back()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick,101,0f);
		Hide();
	}

	public override void Hide ()
	{
			DOTween.Kill(transform);
			transform.DOLocalMove(GlobalConst.TopHidePos,GlobalConst.PlayTime)
			.SetEase(Ease.OutBack)
				.OnComplete(HideCall);
		if((int)GlobalConst.SceneName==0)//main scene
		{
			UIController.Instance.Hide(UIBoxType.OneKeyFullLevelBox);
		}else{
			UIManager.Instance.Hide(UIBoxType.OneKeyFullLevelBox);
		}
	}
	void HideCall(){
		gameObject.SetActive(false);
	}
	void GetBtOnClick(){
		PayBuild.PayBuildPayManage.Instance.Pay (PayData.Instance.GetPayCode (PayItemType.OneKeyToFullLevel),UpgradeToFullLevelCallBack);
	}
	void CloseBtOnClick(){
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick,101,0f);
		Hide();
	}


	void UpgradeToFullLevelCallBack(string result)
	{
		// Only the exact string "Success" grants anything; any other result just logs.
		if(result.CompareTo("Success")==0)
		{
			Hide();

			if((int)GlobalConst.SceneName==0)//main scene
			{
				// The coin and jewel amounts credited are read from the panel's public fields at
				// this point, before that same panel's Init(maxModelId) is called.
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin,UpgradePart.Instance.returnCoinCount);
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel,UpgradePart.Instance.returnJewelCount);
				UpgradePart.Instance.Init(maxModelId);

			}else{
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin,GameUpgradePart.Instance.returnCoinCount);
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel,GameUpgradePart.Instance.returnJewelCount);
				GameUpgradePart.Instance.Init(maxModelId);
			}
			PlayerData.Instance.UpdateModelState(maxModelId);
			CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.OneKeyFullLevel_aoteman
			                           ,new string[]{"奥特曼一键满级情况",ModelData.Instance.GetName(modelId)+"_"+modelId});
		
		}
		else
		{
			Debug.Log("支付失败");
		}
	}


}
