/*
 * Complaint panel that slides in from GlobalConst.TopHidePos to GlobalConst.ShowPos, with an
 * elastic ease only on high quality, and back out with OutBack. Init fills the phone title from
 * ComplainData and the number from PlatformSetting. Hide tells UIController at once and
 * deactivates the object in HideCall when the tween ends.
 */
using UnityEngine;
using DG.Tweening;
public class ComplainBox : UIBoxBase {
	public EasyFontTextMesh PhoneComplainTitle;
	public EasyFontTextMesh PhoneComplainNO;
	public EasyFontTextMesh MailComplainTitle;
	public EasyFontTextMesh MailComplainNO;
	
	public override void Init()
	{
		PhoneComplainTitle.text=ComplainData.Instance.GetDesc(ComplainData.ComplainType.Phone);
        PhoneComplainNO.text = PlatformSetting.Instance.TelephoneNumber;
	}
	
	public override void Show()
	{
		gameObject.SetActive(true);
		// Placed at the top before DOKill, so an interrupted slide-out restarts from the hidden
		// position.
		transform.localPosition = GlobalConst.TopHidePos;
		transform.DOKill();
		if (QualitySetting.IsHighQuality)
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		else
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
	}
	
	public override void Hide()
	{
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
		
		UIController.Instance.Hide(UIBoxType.ComplainBox);
	} 
	void HideCall()
	{
		gameObject.SetActive(false);
	}
	public override void Back ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101, 0f);
		Hide();
	}
    public void CloseBtOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101, 0f);
		Hide();
	}

	public void ComplainBtOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101, 0f);

		// Dials the phone content from ComplainData through a tel: URL, not the number shown in
		// PhoneComplainNO.
		Application.OpenURL("tel:" + ComplainData.Instance.GetContent(ComplainData.ComplainType.Phone));
	}
}
