/*
 * Runs the About Us panel's open and close animations on this object, with two ways in that depend
 * on the quality setting. Awake publishes the object in the static Instance. Show and Hide tag
 * their tweens with ids so that each can kill the other's animation before starting its own.
 */
using UnityEngine;
using DG.Tweening;


public class AboutUsBox : UIBoxBase
{
    public tk2dUIScrollableArea Scrollable;
    public EasyFontTextMesh aboutUsText;

    private float playTime = 0.4f;             //时间
    private Vector3 hidePos = GlobalConst.RightHidePos;
    public static AboutUsBox Instance = null;//全局访问


    void Awake()
    {
        Instance = this;
    }


    public override void Init()
    {


        SetAboutUsText();
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        SetAboutUsText();
        // High quality grows the box from zero scale at the centre. Other quality slides it in
        // from hidePos at full scale. Both use an elastic ease.
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;

            transform.localPosition = Vector3.zero;
            transform.localScale = new Vector3(0, 0, 0);
            DOTween.Kill("AboutUsTranMove", false);
            // A hide slide still running would deactivate the box just shown.
            DOTween.Kill("BoxTranMove", false);
            transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), playTime).SetEase(Ease.OutElastic).SetId("AboutUsTranMove");
        }
        else
        {
            playTime = 0.3f;
            transform.localPosition = hidePos;
            transform.localScale = new Vector3(1, 1, 1);
            // Kill is given false, so the killed tween's OnComplete does not run. A pending
            // HideCall from an unfinished hide is dropped instead of deactivating the reopened
            // box.
            DOTween.Kill("BoxTranMove", false);
            transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.OutElastic).SetId("BoxTranMove");
        }

    }

    public override void Hide()
    {
        playTime = 0.3f;
        // Closing this panel also closes the settings box through UIController.
        UIController.Instance.Hide(UIBoxType.SettingBox);
        // The box slides to the mirror of hidePos, not back to hidePos. The object is deactivated
        // only when the slide completes.
        transform.DOLocalMove(-hidePos, playTime).SetEase(Ease.InOutBack).OnComplete(HideCall).SetId("BoxTranMove");
    }

    private void HideCall()
    {
        gameObject.SetActive(false);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    /// <summary>
    /// Differs from Back only in the sound it plays before hiding.
    /// </summary>
    void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick);
        Hide();
    }

    public void SetAboutUsText()
    {
    }
}
