/*
 * Runs the main menu panel. On Show it moves five button groups to their hide positions and slides
 * them to ShowPos, plays the intro sound and delays the background music. Once the bottom group
 * lands, it may offer a one-time gift. Hide stops the delayed music and starts it at once instead.
 * The other handlers play the click sound and open panels through UIController, except the start
 * button, which swaps this panel for MoneyBox and ModelBox.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class MainInterfaceControl : UIBoxBase
{
    #region 基本接口实现
    /// <summary>
    /// Static handle assigned in Init; it stays null until Init runs.
    /// </summary>
    public static MainInterfaceControl Instance;
    public Transform TopLeftContentTran;
    public Transform TopRightContentTran;
    public Transform BottomLeftContentTran;
    public Transform BottomRightContentTran;
    public Transform BottomContentTran;

    public GameObject goComplainBtn;
    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        // Each group starts at the hide position for its own side, so left groups enter from the
        // left, right groups from the right and the bottom one from below.
        TopLeftContentTran.localPosition = GlobalConst.LeftHidePos;
        TopRightContentTran.localPosition = GlobalConst.RightHidePos;
        BottomLeftContentTran.localPosition = GlobalConst.LeftHidePos;
        BottomRightContentTran.localPosition = GlobalConst.RightHidePos;
        BottomContentTran.localPosition = GlobalConst.BottomHidePos;

        if (QualitySetting.IsHighQuality)
        {
            TopLeftContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic).SetId("ButtonTween");
            TopRightContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic).SetId("ButtonTween");
            BottomLeftContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic).SetId("ButtonTween");
            BottomRightContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic).SetId("ButtonTween");
            // Only this last tween has an OnComplete, so the gift check runs once per Show after
            // the bottom group arrives. All five tweens share the id ButtonTween.
            BottomContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic).SetId("ButtonTween").OnComplete(ShowChangwanGift);
        }
        else
        {
            TopLeftContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack).SetId("ButtonTween");
            TopRightContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack).SetId("ButtonTween");
            BottomLeftContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack).SetId("ButtonTween");
            BottomRightContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack).SetId("ButtonTween");
            BottomContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack).SetId("ButtonTween").OnComplete(ShowChangwanGift);
        }

        // The complain button shows in every pay version except ShenHe.
        goComplainBtn.SetActive(!(PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe));
 
        AudioManger.Instance.PlaySound(AudioManger.SoundName.StartGame, 101);
        // Starting the coroutine by name is what lets Hide stop it by the same name. The music
        // begins 6 seconds later unless Hide runs first.
        StartCoroutine("DelayPlayMusic");
    }

    IEnumerator DelayPlayMusic()
    {
        yield return new WaitForSeconds(6);
        AudioManger.Instance.PlayMusic(AudioManger.MusicName.UIBackground);
    }

    public override void Hide()
    {
        StopCoroutine("DelayPlayMusic");

        AudioManger.Instance.StopSound(AudioManger.SoundName.StartGame, 101);
        // Leaving before the delay ends cuts the intro sound and starts the background music
        // immediately instead of waiting.
        AudioManger.Instance.PlayMusic(AudioManger.MusicName.UIBackground);

        gameObject.SetActive(false);
        UIController.Instance.Hide(UIBoxType.MainInterface);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);

        // The H5 channel saves player data and exits directly; other channels ask first through
        // the quit panel.
        if (PlatformSetting.Instance.ChannelType == ChannelItemType.H5)
        {
            PlayerData.Instance.SaveData();
            PlatformSetting.Instance.OnExitGame();
        }
        else
        {
            UIController.Instance.Show(UIBoxType.QuitGameBox);
        }
    }

    /// <summary>
    /// 显示畅玩礼包
    /// </summary>
    void ShowChangwanGift()
    {
        if (!PayJsonData.Instance.GetIsActivedState(PayJsonType.ChangwanGift)) return;
        // Every condition must hold: challenge level above 4 (5 passes, 4 does not), signed in,
        // not yet shown according to GlobalConst, and the gift id not already claimed. The flag is
        // set before showing, so later Shows skip the gift.
        if (PlayerData.Instance.GetCurrentChallengeLevel() > 4 && GlobalConst.IsSignIn && !GlobalConst.ShowedChangWanGiftState && !PlayerData.Instance.CheckHasGetedChangWanGift(PayJsonData.Instance.GetGiftID(PayJsonType.ChangwanGift)))
        {
            GlobalConst.ShowedChangWanGiftState = true;
            GiftBox.Instance.Show(PayItemType.ChangwanGift, null);
        }
    }

    #endregion

    void BackOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        // Unlike Back, this always opens the quit panel, whatever the channel.
        UIController.Instance.Show(UIBoxType.QuitGameBox);
    }

    void SettingOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        UIController.Instance.Show(UIBoxType.SettingBox);
    }

    void KeyExchangeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        UIController.Instance.Show(UIBoxType.KeyConversionBox);
    }

    void ComplainOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        UIController.Instance.Show(UIBoxType.ComplainBox);
    }

    void StartGameOnClick()
    {
        // No click sound plays here; Hide already stops the intro sound and starts the background
        // music.
        Hide();
        UIController.Instance.Show(UIBoxType.MoneyBox);
        UIController.Instance.Show(UIBoxType.ModelBox);
    }

    void ActivityOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        UIController.Instance.Show(UIBoxType.ActivityBox);
    }

    void TurnplateOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        UIController.Instance.Show(UIBoxType.TurnplateBox);
    }

    void ConversionCenterOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        UIController.Instance.Show(UIBoxType.ConversionCenterBox);
    }
}
