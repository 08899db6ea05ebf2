/*
 * Shows the upgrade view for one owned model. It covers hearts, the name with its level, the
 * current and next coin bonus, the price of the next level and a summed refund of past upgrade
 * costs, or a max-level state instead. Clicking upgrade pays the price directly, or first opens a
 * gift purchase when the player holds too little. SetPlayerData then advances modelId by one and
 * calls Init again, so the view redraws for the new level. Throughout, modelId + 1 is read as the
 * next level's entry.
 */
using UnityEngine;
using System;
public class UpgradePart : MonoBehaviour {
    public static UpgradePart Instance;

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

    int modelId;
    int maxModelId;
    int curLevel;
    int maxLevel;
    int upgradeCount;
    PlayerData.ItemType upgradeType;

    [HideInInspector]
    public int returnCoinCount;
    [HideInInspector]
    public int returnJewelCount;

    public void Init(int modelId) 
    {
        // Instance points at this view only after Init has run.
        Instance = this;

        AudioManger.Instance.StopSound(AudioManger.SoundName.Show, 101);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayFive, 101);
        this.modelId = modelId;
        curLevel = IDTool.GetModelLevel(this.modelId); 
        maxLevel = ModelData.Instance.GetMaxLevel(modelId);
        maxModelId = IDTool.GetModelType(modelId) * 100 + maxLevel;

        int lifeStep = IDTool.GetHPStep(ModelData.Instance.GetHP(modelId));
        for (int i = 1; i <= lifeStep; i++) {
            hpFront.FindChild("Love" + i).gameObject.SetActive(true);
        }
        for (int i = lifeStep + 1; i <= hpFront.childCount; i++) {
            hpFront.FindChild("Love" + i).gameObject.SetActive(false);
        }

        roleNameText.text = ModelData.Instance.GetName(modelId) + " LV." + curLevel;

        //升级信息区
        if (curLevel < maxLevel) {
            ShowFullLevelContent(false);
            OrigAdditionText.text = Mathf.RoundToInt(ModelData.Instance.GetCoinAddPercent(modelId) * 100) + "%-";
            UpgradeAdditionText.text = Mathf.RoundToInt(ModelData.Instance.GetCoinAddPercent(modelId + 1) * 100) + "%";
            UpgradeAdditionText.gameObject.SetActive(true);
            // The price and currency come from the next level's entry. The type string must name a
            // PlayerData.ItemType member, or Enum.Parse throws.
            upgradeType = (PlayerData.ItemType)Enum.Parse(typeof(PlayerData.ItemType), ModelData.Instance.GetUpgradeType(modelId + 1));
            upgradeCount = ModelData.Instance.GetUpgradeCount(modelId + 1);
            upgradeTypeSprite.SetSprite(ModelData.Instance.GetUpgradeTypeSprite(modelId + 1));
            upgradeCountText.text = upgradeCount.ToString();

            //约略当下累加返回费用
            returnCoinCount = 0;
            returnJewelCount = 0;
            // This sums what reaching levels 2 through curLevel cost, reading each entry at an
            // offset from the current id. At curLevel 3, i = 2 reads modelId - 1 and i = 3 reads
            // modelId. The level 1 entry is left out, and costs of any type other than Coin or
            // Jewel are skipped.
            for (int i = 2; i <= curLevel; i++) {
                int prevModelId = modelId - curLevel + i;
                string type = ModelData.Instance.GetUpgradeType(prevModelId);
                if (type.CompareTo("Coin") == 0) {
                    returnCoinCount += ModelData.Instance.GetUpgradeCount(prevModelId);
                }
                else if (type.CompareTo("Jewel") == 0) {
                    returnJewelCount += ModelData.Instance.GetUpgradeCount(prevModelId);
                }
            }
            ReturnCoinText.text = "x" + returnCoinCount;
            ReturnJewelText.text = "x" + returnJewelCount;

        }
        else {
            // At max level only the current bonus is shown, and the price and refund fields are
            // not recomputed.
            ShowFullLevelContent(true);
            OrigAdditionText.text = Mathf.RoundToInt(ModelData.Instance.GetCoinAddPercent(modelId) * 100) + "%";
            UpgradeAdditionText.gameObject.SetActive(false);
        }
    }


    public void ShowFullLevelContent(bool isFullLevel) {
        // The two buttons and the two full-level sprites are exclusive: the buttons show while the
        // model can still level up, and the sprites show once it is maxed.
        FullLevelBtn.SetActive(!isFullLevel);
        FullLevelSprite1.SetActive(isFullLevel);
        UpgradeBtn.SetActive(!isFullLevel);
        FullLevelSprite2.SetActive(isFullLevel);
    }

    void UpgradeOnClick() {
        // Holding exactly the price is enough. Only a shortfall routes to a gift purchase, whose
        // callback then completes the upgrade. A shortfall in any type other than Coin or Jewel
        // does nothing.
        if (upgradeCount > SingletonBase<PlayerData>.Instance.GetItemNum(upgradeType)) {

            if (upgradeType == PlayerData.ItemType.Coin) {
                GiftBox.Instance.Show(PayItemType.CoinGift, GiftBoxCallBack);
            }
            else if (upgradeType == PlayerData.ItemType.Jewel) {
                GiftBox.Instance.Show(PayItemType.JewelGift, GiftBoxCallBack);
            }
        }
        else {
            SetPlayerData();
        }
    }

    void SetPlayerData() {
        // Payment comes before the id increment, so the amount deducted is the price Init read for
        // the next level.
        SingletonBase<PlayerData>.Instance.ReduceItemNum(upgradeType, upgradeCount);
        print( upgradeType + " : "+ upgradeCount);
        // modelId must advance before UpdateModelState and Init so that both see the new level.
        // Init then recomputes the price, bonus and refund for the level after it.
        modelId += 1;
        SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);
        Init(modelId);
        CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Upgrade_aoteman, "角色升级", ModelData.Instance.GetName(modelId) + "_" + modelId);
        //成就统计
        MonoSingletonBase<AchievementCheckManage>.Instance.Check(AchievementType.Meiri_UpgradePlayerCount, 1);
        MeiriAchievementBox.Instance.Refresh();
    }

    void GiftBoxCallBack() {
        // This runs as the GiftBox callback and completes the pending upgrade with the price and
        // type held from the last Init.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101);
        SetPlayerData();
    }

    public void UpgradeToFullLevelOnClick() {
        // Hands the id of the level shown here to the one-key box before showing it.
        OneKeyFullLevelBox.Instance.InitData(modelId);
        UIController.Instance.Show(UIBoxType.OneKeyFullLevelBox);
    }

}
