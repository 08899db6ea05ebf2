using DG.Tweening;
using UnityEngine;

/// <summary>
/// The in-run gift bag offer, opened by the gift pickups on the road; the run waits while it is
/// open. Paid through PayBuild: only "Success" adds the bag's items (GiftData, under the bag's gift
/// id) and marks this level's gift as taken. Closing it goes back to the run with touch restored,
/// which the special event took away for the gift.
/// </summary>
public class GamePayBox : UIBoxBase
{
	public EasyFontTextMesh HintText;
	public EasyFontTextMesh PayBtText;

	/// <summary> 礼包id，也是支付表和礼包表的id </summary>
	private PayItemType giftType;

	public override void Init()
	{
	}

	public override void Show()
	{
		PayJsonType jsonType = PayJsonType.KuiZengGiftBag;
		giftType = (PayItemType)PayJsonData.Instance.GetGiftID(jsonType);
		if (PayJsonData.Instance.GetIsJsonCtrlBt())
		{
			PayBtText.text = PayJsonData.Instance.GetButtonText(jsonType, PayData.Instance.GetCost((int)giftType));
		}
		else
		{
			PayBtText.text = PayData.Instance.GetPayBtName((int)giftType);
		}
		HintText.text = PayJsonData.Instance.GetHintText(jsonType);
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
		UIManager.Instance.Hide(UIBoxType.GamePayBox);
		PlayerController.Instance.isCanTouch = true;
		// Back on the bare HUD (or the mission intro over it) the run goes on, as after GiftBox.
		if (UIManager.Instance.curBoxType == UIBoxType.PlayerUI || UIManager.Instance.curBoxType == UIBoxType.MissionBox)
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
		PayBuild.PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode((int)giftType), PayCallBack);
	}

	void PayCallBack(string result)
	{
		// Anything but "Success" grants nothing and leaves the box open.
		if (result.CompareTo("Success") != 0)
		{
			return;
		}
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101);
		PlayerData.ItemType[] itemTypeArr = GiftData.Instance.GetItemTypeArr(giftType);
		int[] itemCountArr = GiftData.Instance.GetCountArr(giftType);
		for (int i = 0; i < itemTypeArr.Length; i++)
		{
			PlayerData.Instance.AddItemNum(itemTypeArr[i], itemCountArr[i]);
		}
		PlayerData.Instance.SetLongGongZhiBaoGetedState(PlayerData.Instance.GetSelectedLevel());
		Hide();
	}
}
