/*
 * Fills a character card for one model id with its name and level, description, coin bonus, a row
 * of heart icons and an action button. An unowned model, at level 0, shows the data of id modelId
 * + 1. The button label depends on the owned level. The button either opens the summon box or
 * hands the id to UpgradePart and switches the model box to that view.
 */
using UnityEngine;
public class SelectPart : MonoBehaviour {

	public EasyFontTextMesh nameText;
	public EasyFontTextMesh descText;
	public EasyFontTextMesh skillText;
    public ModelBox modelBox;
    public UpgradePart upgradePart;
    public Transform hpFront;
    public EasyFontTextMesh UpgradeTipText;
    public EasyFontTextMesh UpgradeText;
    public tk2dSprite upgradeTypeSprite;
    public tk2dTextMesh upgradeCountText;

    int modelId;
    int showModelId;
    int level;
    int maxLevel;
    int upgradeCount;
    string upgradeType;

    public void Init(int modelId) {
        this.modelId = modelId;
        level = IDTool.GetModelLevel(this.modelId);

        if (level == 0) {
            // Level 0 means the model is not owned, so the card previews the entry one id higher;
            // UpgradePart also treats modelId + 1 as the next level.
            showModelId = modelId + 1;
        }
        else {
            showModelId = modelId;
        }
        nameText.text = ModelData.Instance.GetName(showModelId) + " LV." + ModelData.Instance.GetLevel(showModelId);
        descText.text = ModelData.Instance.GetDesc(showModelId);
        // The bonus is stored as a fraction, so 0.15 is shown as "+15%".
        skillText.text = "+" + Mathf.RoundToInt(ModelData.Instance.GetCoinAddPercent(showModelId) * 100) + "%";
        maxLevel = ModelData.Instance.GetMaxLevel(showModelId);

        int lifeStep = IDTool.GetHPStep(ModelData.Instance.GetHP(showModelId));
        // The hearts are children named Love1, Love2 and so on. With lifeStep 3 and five children,
        // Love1 to Love3 are shown and Love4 and Love5 are hidden.
        for (int i = 1; i <= lifeStep; i++) {
            hpFront.FindChild("Love" + i).gameObject.SetActive(true);
        }
        for (int i = lifeStep + 1; i <= hpFront.childCount; i++) {
            hpFront.FindChild("Love" + i).gameObject.SetActive(false);
        }

        if (level == 0) {
            UpgradeTipText.gameObject.SetActive(false);
            UpgradeText.text = "召唤";
        }
        else if (level < maxLevel) {
            UpgradeTipText.gameObject.SetActive(true);
            UpgradeText.text = "升级";
            // The tip shows the levels still to gain, so level 2 of 5 shows "3".
            UpgradeTipText.text = (maxLevel - level).ToString();
        }
        else {
            UpgradeTipText.gameObject.SetActive(false);
            UpgradeText.text = "满级";
        }

        //播放个人语音
        AudioManger.Instance.StopSound(AudioManger.SoundName.Show, showModelId);
        // The voice is stopped just before this call, so reopening the card restarts it instead of
        // layering a second copy.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Show, showModelId);
    }

    void UpgradeOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        // An unowned model goes to the summon flow with its own id, and an owned one goes to the
        // upgrade view.
        if (level == 0) {
            AotemanZaohuan.Instance.InitData(modelId);
            UIController.Instance.Show(UIBoxType.AotemanZaohuan);
        }
        else {
            upgradePart.Init(modelId);
            modelBox.ChangeToUpgradePart();
        }
    }
}
