using DG.Tweening;
using UnityEngine;

/// <summary>
/// The in-run offer of protect shields, opened from the HUD's shield button; the run waits while it
/// is open. Paid through PayBuild: only "Success" adds the shields.
/// </summary>
public class ProtectShieldBox : UIBoxBase
{
	public EasyFontTextMesh PayBtText;
	public tk2dTextMesh ShieldCountText;

	/// <summary> 护盾礼包在支付表里的id </summary>
	private const int ShieldPayId = 17;
	/// <summary> 一次买到的护盾数 </summary>
	private const int ShieldCount = 3;

	public override void Init()
	{
		ShieldCountText.text = "X" + ShieldCount;
	}

	public override void Show()
	{
		PayBtText.text = PayData.Instance.GetPayBtName(ShieldPayId);
		GameData.Instance.IsPause = true;
		gameObject.SetActive(true);
		transform.localPosition = GlobalConst.TopHidePos;
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
	}

	public override void Hide()
	{
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
		UIManager.Instance.Hide(UIBoxType.ProtectShieldBox);
		// Back on the bare HUD the run goes on, as after GiftBox.
		if (UIManager.Instance.curBoxType == UIBoxType.PlayerUI)
		{
			GameData.Instance.IsPause = false;
		}
	}

	void HideCall()
	{
		gameObject.SetActive(false);
	}

	public override void Back()
	{
		Hide();
	}

	void CloseOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101);
		Hide();
	}

	void PayOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		PayBuild.PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode(ShieldPayId), PayCallBack);
	}

	void PayCallBack(string result)
	{
		// Anything but "Success" grants nothing and leaves the box open.
		if (result.CompareTo("Success") != 0)
		{
			return;
		}
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101);
		PlayerData.Instance.AddItemNum(PlayerData.ItemType.ProtectShield, ShieldCount);
		Hide();
	}
}
