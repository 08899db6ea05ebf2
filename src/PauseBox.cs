/*
 * Pause panel showing run distance, score, play time, item counts and an upgrade prompt for the
 * selected model. Show sets the pause flag, refreshes the texts through InitBox, subscribes
 * UpdateModel to PlayerData's model-change event and slides the panel in with a DOTween OutBack
 * move. Hide removes the subscription, deactivates the panel and asks UIManager to hide this box
 * and show ResumeBox. The resume, close and back actions all go through Hide. Restart and upgrade
 * open other boxes instead.
 */
using UnityEngine;

using DG.Tweening;
using System;

public class PauseBox : UIBoxBase {
    /// <summary>
    /// Assigned in Init.
    /// </summary>
    public static PauseBox Instance;
    //距离计数
    public EasyFontTextMesh distanceCount;
    //分数计数
    public EasyFontTextMesh scoreCount;
    //游戏时长
    public EasyFontTextMesh UseTime;
    //升级提示
    public EasyFontTextMesh updateNote;
    //状态按键
    public EasyFontTextMesh UpgradeText;
    //刷新记录提示
    public GameObject recordTips;
    //升级提示
    public GameObject upgradeTips;
    //确定
    public BoxCollider SureBtnCollider;
    //取消
    public BoxCollider CancelBtnCollider;
    //升级
    public BoxCollider UpgradeBtnCollider;
    //总tips
    public EasyFontTextMesh tipsText;


    //道具计数
    public tk2dTextMesh DoubleCoinCount;
    public tk2dTextMesh MustKillCount;
    public tk2dTextMesh MagnetCount;
    public tk2dTextMesh ProtectCount;
    public tk2dTextMesh AircrafCount;

    //缓动过渡时间
    float playTime = 0.4f;
    //隐藏坐标点
    Vector3 hidePos = new Vector3(1000, 0, 0);
    Vector3 topHidePos = new Vector3(0, 1000, 0);
    /// <summary>
    /// This is the only call to UpdateModel outside the event, since Show does not call it. Between
    /// model changes the upgrade panel keeps the state set here.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        //获取当前模型
        int curModel = PlayerData.Instance.GetSelectedModel();
       
        InitBox();
        UpdateModel(curModel);
    }
    /// <summary>
    /// Refreshes the counts and play time, and subscribes UpdateModel so a model change refreshes
    /// the upgrade panel; Hide removes the subscription.
    /// </summary>
    public override void Show()
    {
        GameData.Instance.IsPause = true;
        InitBox();
        // Show and Hide must be paired. Each Show adds one handler that only Hide removes, so two
        // Shows in a row would add it twice.
        PlayerData.Instance.UpdateModelChangeEvent += UpdateModel;
        gameObject.SetActive(true);
        // The panel starts at the right-hand hide position. DOKill stops any running move on the
        // transform so the new tween to ShowPos does not fight it.
        transform.localPosition = GlobalConst.RightHidePos;
        transform.DOKill();
        transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);

    }
    public override void Hide()
    {
        PlayerData.Instance.UpdateModelChangeEvent -= UpdateModel;
        // The panel is deactivated at once with no exit tween, before UIManager switches to
        // ResumeBox.
        this.gameObject.SetActive(false);
        UIManager.Instance.Hide(UIBoxType.PauseBox);
        UIManager.Instance.Show(UIBoxType.ResumeBox);
    }

    public override void Back()
    {
        //播放音效
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, AudioManger.SoundGroupName.Sound);
        Hide();
    }

    /// <summary>
    /// 通过模型id更新模型Name
    /// </summary>
    /// <param name="modelId"></param>
    private void UpdateModel(int modelId)
    {
        //获取升级等级
        int curLevel = ModelData.Instance.GetLevel(modelId);
        //获取最终等级
        int maxLevel = ModelData.Instance.GetMaxLevel(modelId);

        // At level 3 of a max of 5, updateNote shows "2" and the upgrade button is enabled. At max
        // level the button's collider is disabled and a random tip with the record tips is shown
        // instead.
        if (curLevel != maxLevel)
        {
            UpgradeText.text = "升级";
            UpgradeText.transform.parent.GetComponent<Collider>().enabled = true;
            updateNote.transform.parent.gameObject.SetActive(true);
            updateNote.text = (maxLevel - curLevel).ToString();
            upgradeTips.SetActive(true);
            recordTips.SetActive(false);
        }
        else 
        {
            UpgradeText.transform.parent.GetComponent<Collider>().enabled = false;
            updateNote.transform.parent.gameObject.SetActive(false);
            //随机显示tips
            tipsText.text = TipsData.Instance.GetRandomContent();
            upgradeTips.SetActive(false);
            recordTips.SetActive(true);
        }
    }

    private void InitBox()
    {
        distanceCount.text = ((int)GameData.Instance.RunDistance).ToString();
        scoreCount.text = ((int)GameData.Instance.ScoreCount).ToString();
        // The play time is cut to whole seconds and formatted through TimeSpan and DateTime; for
        // example 3725 s becomes "01:02:05".
        System.TimeSpan timeSpan = new System.TimeSpan(0, 0, (int)GameData.Instance.PlayUseTime);
        UseTime.text = System.Convert.ToDateTime(timeSpan.ToString()).ToString("HH:mm:ss");
        // Each count is shown as "X" followed by the number, for example "X3".
        DoubleCoinCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.MultipleCoin);
        MustKillCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.MustKill);
        MagnetCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Magnet);
        ProtectCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield);
        AircrafCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Aircraft);
    }

    /// <summary>
    /// 继续游戏按钮点击事件
    /// </summary>
    void ResumeOnClick()
    {
        //播放音效
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, AudioManger.SoundGroupName.Sound);
        //隐藏暂停框
        Hide();
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    void RestartOnClick()
    {
        //播放音效
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, AudioManger.SoundGroupName.Sound);
        // Restart only opens ExitGameBox; this box is not hidden here.
        UIManager.Instance.Show(UIBoxType.ExitGameBox);
    }
    /// <summary>
    /// 关闭按钮点击事件
    /// </summary>
    void CloseOnClick()
    {
        //播放音效
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, AudioManger.SoundGroupName.Sound);
        Hide();
    }

    /// <summary>
    /// 升级按钮点击事件
    /// </summary>
    void UpgradeOnClick()
    {
        //播放音效
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, AudioManger.SoundGroupName.Sound);
        // Opens the money box and then the model box; the pause box stays open underneath.
        UIManager.Instance.Show(UIBoxType.GameMoneyBox);
        UIManager.Instance.Show(UIBoxType.GameModelBox);
    }
}
