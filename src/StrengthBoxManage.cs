/*
 * A menu box that sells strength for coins and slides in and out with DOTween. Init must run
 * before use, because it hands each StrengthItem its amount and price by index.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Strength shop: each StrengthItem buys a fixed amount of strength for coins.
/// </summary>
public class StrengthBoxManage : UIBoxBase
{
	public static StrengthBoxManage Instance;

	//体力购买项
	public StrengthItem[] strengthItems;
	//每项增加的体力
	public int[] strengthAdds = new int[] { 10, 20, 50 };
	//每项的金币价格
	public int[] costs = new int[] { 500, 900, 2000 };

	public override void Init()
	{
		Instance = this;
		for (int i = 0; i < strengthItems.Length; i++)
		{
			// Index i pairs an item with strengthAdds[i] and costs[i], so the second item gives 20
			// for 900 coins. A fourth item would throw IndexOutOfRangeException.
			strengthItems[i].InitItem(this, strengthAdds[i], costs[i]);
		}
	}

	public override void Show()
	{
		gameObject.SetActive(true);
		// Stops any running slide, so an earlier hide's OnComplete cannot deactivate the box while
		// it is being shown again.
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
		// UIController is told at once, while the box stays active until HideCall runs at the end
		// of the tween.
		UIController.Instance.Hide(UIBoxType.StrengthBox);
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
