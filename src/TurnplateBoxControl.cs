using UnityEngine;
using DG.Tweening;

/// <summary>
/// Prize wheel box, opened from the main menu and the activity hub; it slides down from the top
/// and back.
/// </summary>
public class TurnplateBoxControl : UIBoxBase
{
	public static TurnplateBoxControl Instance;

	public override void Init()
	{
		Instance = this;
	}

	public override void Show()
	{
		gameObject.SetActive(true);
		// Killing a running hide tween keeps its OnComplete from deactivating the box again.
		transform.DOKill();
		transform.localPosition = GlobalConst.TopHidePos;
		if (QualitySetting.IsHighQuality)
		{
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		}
		else
		{
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
		}
	}

	public override void Hide()
	{
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
		UIController.Instance.Hide(UIBoxType.TurnplateBox);
	}

	public override void Back()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101, 0f);
		Hide();
	}

	void HideCall()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 关闭按钮
	/// </summary>
	void CloseBtOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101, 0f);
		Hide();
	}
}
