/*
 * Drives the settings panel. Show seeds the two volume bars from saved player data, slides the
 * panel in from GlobalConst.TopHidePos and lays out the optional more-games and about buttons from
 * PlatformSetting. Hide slides the panel back and then deactivates it. Volume changes apply live:
 * the press and release handlers on each bar toggle a flag, and Update copies the bar value into
 * AudioManger every frame while that flag is set.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 设置界面的逻辑控制类
/// </summary>
public class SettingBoxControl : UIBoxBase {

    public static SettingBoxControl Instance;

    /// <summary>
    /// 音乐音量滚动条
    /// </summary>
    public tk2dUIScrollbar MusicValueBar;

    /// <summary>
    /// 音效音量滚动条
    /// </summary>
    public tk2dUIScrollbar SoundValueBar;

    /// <summary>
    /// 是否正在改变音乐音量
    /// </summary>
    bool IsChangingMusicVolume;
    /// <summary>
    /// 是否正在改变音效音量
    /// </summary>
    bool IsChangingSoundVolume;

    public GameObject moreGameGO;
    public GameObject aboutInfoGO;
    public EasyFontTextMesh phoneTxt;

    void Awake() {
    }

    void Update() {
        // Music volume is clamped to at least 0.001, so a bar dragged to 0 yields 0.001 rather
        // than 0; sound volume takes the bar value as it is.
        if (IsChangingMusicVolume) {
            AudioManger.Instance.MusicVolume = Mathf.Max(MusicValueBar.Value, 0.001f);
        }
        if (IsChangingSoundVolume) {
            AudioManger.Instance.SoundVolume = SoundValueBar.Value;
        }
    }

    public override void Init() {
        // Instance is assigned here rather than in Awake, so it stays null until UIController's
        // UIBoxInit has reached this panel.
        Instance = this;
    }

    public override void Show() {
        MusicValueBar.Value = SingletonBase<PlayerData>.Instance.GetMusicVolume();
        SoundValueBar.Value = SingletonBase<PlayerData>.Instance.GetSoundVolume();
        gameObject.SetActive(true);
        transform.localPosition = GlobalConst.TopHidePos;
        // Killing the tweens on this transform stops a running hide slide, whose OnComplete would
        // otherwise deactivate the panel after it reappears.
        DOTween.Kill(transform);
        if (QualitySetting.IsHighQuality)
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
        }
        else
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
        }

        moreGameGO.SetActive(PlatformSetting.Instance.ShowMoreGame);
        aboutInfoGO.SetActive(PlatformSetting.Instance.ShowAboutInfo);

        // With both buttons shown they sit side by side at y -250, more games at x 100 and about
        // at x -100; with only one shown, that one is centred at x 0.
        if (PlatformSetting.Instance.ShowMoreGame)
        {
            if (PlatformSetting.Instance.ShowAboutInfo)
            {
                moreGameGO.transform.localPosition = new Vector3(100, -250f, 0);
                aboutInfoGO.transform.localPosition = new Vector3(-100, -250f, 0);
            }
            else
            {

                moreGameGO.transform.localPosition = new Vector3(0, -250f, 0);
            }
        }
        if (PlatformSetting.Instance.ShowAboutInfo)
        {
            if (PlatformSetting.Instance.ShowMoreGame)
            {
                moreGameGO.transform.localPosition = new Vector3(100, -250f, 0);
                aboutInfoGO.transform.localPosition = new Vector3(-100, -250f, 0);
            }
            else
            {
                aboutInfoGO.transform.localPosition = new Vector3(0, -250f, 0);
            }
        }

        phoneTxt.text = "联系电话: " + PlatformSetting.Instance.TelephoneNumber;
    }

    public override void Hide()
    {
        DOTween.Kill(transform);
        transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);

        // curBoxType reverts as soon as the slide starts, not when HideCall runs.
        UIController.Instance.Hide(UIBoxType.SettingBox);
    }

    /// <summary>
    /// 手机返回键
    /// </summary>
    public override void Back() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101,0f);

        Hide();
    }

    void HideCall() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭按钮点击回调函数
    /// </summary>
    void CloseBtOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101,0f);

        Hide();
    }

    void MusicVolumeBtDown() {
        IsChangingMusicVolume = true;
    }
    void MusicVolumeBtUp() {
        IsChangingMusicVolume = false;
    }

    void SoundVolumeBtDown() {
        IsChangingSoundVolume = true;
    }
    void SoundVolumeBtUp() {
        IsChangingSoundVolume = false;
    }
    void OnMoreGame()
    {
        PlatformSetting.Instance.OnMoreGame();
    }
    void OnAboutInfo()
    {
        PlatformSetting.Instance.OnAboutInfo();
    }
}
