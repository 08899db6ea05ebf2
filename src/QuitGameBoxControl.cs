/*
 * Drives the quit-confirmation panel: Show slides it down from 800 units above into place, Hide
 * hands control back to UIController and then slides it up and deactivates it, and confirming
 * saves player data before quitting.
 */
using UnityEngine;
using DG.Tweening;
using PathologicalGames;

/// <summary>
/// 退出游戏界面的控制类
/// </summary>
public class QuitGameBoxControl : UIBoxBase {
    //界面过渡动画播放时间
    float playTime = 0.3f;
    //界面隐藏位置
    Vector3 hidePos = new Vector3(0, 800, 0);

    public override void Init() {
    }

    public override void Show() {
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        
        // Kill stops every tween with this id, so a half-played hide tween cannot later run
        // HideCall and deactivate the panel that was just shown.
        DOTween.Kill("TranTween");
        transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.OutBack).SetId("TranTween");
    }

    public override void Hide() {
        UIController.Instance.Hide(UIBoxType.QuitGameBox);

        DOTween.Kill("TranTween");
        transform.DOLocalMove(hidePos, playTime).SetEase(Ease.InBack).OnComplete(HideCall).SetId("TranTween");
    }

    public override void Back() {
        //如果在动画中,直接返回
        if (DOTween.IsTweening("TranTween")) { return; }

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101,0f);
        Hide();
    }

    void HideCall() {
        gameObject.gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击了取消退出游戏
    /// </summary>
    void CancleQuitOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101,0f);
        Hide();
    }

    /// <summary>
    /// 点击了确定退出游戏
    /// </summary>
    void SureQuitOnClick() {
        // Saving comes first because Quit ends the application.
        SingletonBase<PlayerData>.Instance.SaveData();
        Application.Quit();
    }
}
