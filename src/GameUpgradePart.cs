/*
 * Shows a character's upgrade panel: heart icons for its HP step, its name and level, the current
 * and next coin bonus, the cost of the next level, and a tally of the coin and jewel costs already
 * paid. Each level of a model has its own model id, so Init reads every value from ModelData by
 * stepping that id. Clicking upgrade checks the player's stock of the cost item. If the stock is
 * short, a gift box opens, and its callback finishes the upgrade. Otherwise SetPlayerData spends
 * the cost, moves to the next id and re-runs Init to redraw the panel.
 */
using UnityEngine;
using System;

public class GameUpgradePart : MonoBehaviour {

	public static GameUpgradePart Instance;
	public Transform hpFront;
	public EasyFontTextMesh roleNameText;
	public EasyFontTextMesh OrigAdditionText;
	public EasyFontTextMesh UpgradeAdditionText;
	public EasyFontTextMesh ReturnCoinText;
	public EasyFontTextMesh ReturnJewelText;
	public GameObject FullLevelBtn;
	public GameObject FullLevelSprite1;
	public GameObject UpgradeBtn;
	public GameObject FullLevelSprite2;
	public EasyFontTextMesh upgradeCountText;
	public tk2dSprite upgradeTypeSprite;

	private int modelId;
	private int maxModelId;
	private int curLevel;
	private int maxLevel;

	private int upgradeCount;
	private PlayerData.ItemType upgradeType;

	[HideInInspector]
	public int returnCoinCount;
	[HideInInspector]
	public int returnJewelCount;

	public void Init(int modelId)
	{
		Instance = this;
		this.modelId = modelId;
		curLevel = IDTool.GetModelLevel(this.modelId);
		maxLevel = ModelData.Instance.GetMaxLevel(modelId);
		// The level sits in the low two digits of the id, so type 3 with max level 5 gives 305.
		maxModelId = IDTool.GetModelType(modelId) *100 + maxLevel;
		int hpStep = IDTool.GetHPStep(ModelData.Instance.GetHP(modelId));
		// Children must be named Love1 to LoveN; the first hpStep are shown and the rest up to
		// childCount are hidden.
		for (int i = 1; i <= hpStep; i++) {
			hpFront.FindChild("Love"+i).gameObject.SetActive(true);
		}
		for (int i = hpStep+1; i <= hpFront.childCount; i++) {
			hpFront.FindChild("Love"+i).gameObject.SetActive(false);
		}

		roleNameText.text = ModelData.Instance.GetName(modelId)+" LV."+curLevel;

		if(curLevel < maxLevel)
		{
			ShowFullLevelContent(false);
			// Values for the next level come from the entry at modelId+1.
			OrigAdditionText.text = Mathf.RoundToInt(ModelData.Instance.GetCoinAddPercent(modelId)*100)+"%-";
			UpgradeAdditionText.text = Mathf.RoundToInt(ModelData.Instance.GetCoinAddPercent(modelId+1)*100)+"%";
			UpgradeAdditionText.gameObject.SetActive(true);
			// Enum.Parse throws if the stored type string is not an ItemType member name.
			upgradeType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType),ModelData.Instance.GetUpgradeType(modelId+1));
			upgradeCount = ModelData.Instance.GetUpgradeCount(modelId+1);
			upgradeTypeSprite.SetSprite(ModelData.Instance.GetUpgradeTypeSprite(modelId+1));
			upgradeCountText.text = upgradeCount.ToString();

			returnCoinCount = 0;
			returnJewelCount = 0;
			// Level 1 has no cost, so the tally starts at level 2. With curLevel 3 and id 303, it
			// adds the costs of 302 and 303. Cost types other than Coin and Jewel are skipped.
			for(int i = 2; i <= curLevel; i++)
			{
				int id = this.modelId - curLevel + i;
				string type = ModelData.Instance.GetUpgradeType(id);
				if (type.CompareTo("Coin") == 0) {
					returnCoinCount += ModelData.Instance.GetUpgradeCount(id);;
				}
				else if(type.CompareTo("Jewel") == 0) {
					returnJewelCount += ModelData.Instance.GetUpgradeCount(id);;
				}
			}

			ReturnCoinText.text = "x"+returnCoinCount;
			ReturnJewelText.text = "x"+returnJewelCount;
		}
		else
		{
			ShowFullLevelContent(true);
			OrigAdditionText.text = Mathf.RoundToInt(ModelData.Instance.GetCoinAddPercent(modelId)*100)+"%";
			UpgradeAdditionText.gameObject.SetActive(false);
		}
	}

	public void ShowFullLevelContent(bool isFullLevel)
	{
		FullLevelBtn.SetActive(!isFullLevel);
		FullLevelSprite1.SetActive(isFullLevel);
		UpgradeBtn.SetActive(!isFullLevel);
		FullLevelSprite2.SetActive(isFullLevel);
	}

	private void UpgradeOnClick()
	{
		if (upgradeCount > SingletonBase<PlayerData>.Instance.GetItemNum(upgradeType))
		{
			// For cost types other than Coin or Jewel, nothing opens and the upgrade does not
			// happen.
			if (upgradeType == PlayerData.ItemType.Coin) {
				GiftBox.Instance.Show(PayItemType.CoinGift, GiftBoxCallBack);
			} else if (upgradeType == PlayerData.ItemType.Jewel) {
				GiftBox.Instance.Show(PayItemType.JewelGift, GiftBoxCallBack);
			}
			return;
		}

		SetPlayerData();
	}

	private void SetPlayerData()
	{
		SingletonBase<PlayerData>.Instance.ReduceItemNum(upgradeType, upgradeCount);
		print (upgradeType + " : " + upgradeCount);
		// The next level's entry is the next id, so this moves the model up one level before
		// saving the state and redrawing.
		modelId ++;
		SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);
		Init(modelId);

		// This runs after Init, so the event reports the new id.
		CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Upgrade_aoteman, new string[]{"角色升级",ModelData.Instance.GetName(modelId)+"_"+modelId});
		//成就统计
		MonoSingletonBase<AchievementCheckManage>.Instance.Check(AchievementType.Meiri_UpgradePlayerCount, 1);
	}

	private void GiftBoxCallBack()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101, 0f);
		SetPlayerData();
	}

	public void UpgradeToFullLevelOnClick()
	{
		// The box gets the current id before it is shown, so it knows the starting level.
		OneKeyFullLevelBox.Instance.InitData(modelId);
		UIManager.Instance.Show(UIBoxType.OneKeyFullLevelBox);
	}
}
