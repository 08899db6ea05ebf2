/*
 * A confirmation box that drops in from the top hide position. Cancel or back slides it up and
 * deactivates it when the tween finishes. Confirm sets the main interface and UI scene as the
 * targets, then loads that scene through LoadingPage.
 */
using UnityEngine;
using DG.Tweening;

public class ExitGameBox : UIBoxBase
{    
    public override void Init()
    {
        
    }

    public override void Show()
    {
        transform.localPosition = GlobalConst.TopHidePos;
        gameObject.SetActive(true);
        // Killing any running tween first keeps a pending show or hide tween from fighting this
        // one.
        transform.DOKill();
        transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
    }
    
    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        Hide();
    }

    public override void Hide()
    {
        transform.DOKill();
        transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
        // UIManager is told at once, while the slide-out is still playing; deactivation waits for
        // HideCall.
        UIManager.Instance.Hide(UIBoxType.ExitGameBox);
    }

    void HideCall()
    {
        gameObject.SetActive(false);     
    }

    void SureBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        GlobalConst.ShowBoxType = UIBoxType.MainInterface;
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();           
    }

    void CancleBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        Hide();
    }
}
