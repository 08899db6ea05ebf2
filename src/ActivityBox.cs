/*
 * Slides the activity panel between GlobalConst.TopHidePos and GlobalConst.ShowPos with DOTween.
 * Init registers the static Instance and initialises each child ActivityItem by its 1-based index,
 * so children must be named ActivityItem1 to ActivityItemN. Hide starts the slide-out, tells
 * UIController at once, and deactivates the object in HideCall when the tween ends.
 */
using System;
using UnityEngine;
using DG.Tweening;
public class ActivityBox : UIBoxBase {
	public static ActivityBox Instance;

	public Transform ItemContainer;
	private float playTime=0.5f;
	private Vector3 hidePos=Vector3.left*600;

	public override void Init()
	{
		Instance = this;

		for (int i = 1; i <= ItemContainer.childCount; i++)
		{
			ActivityItem item = (ItemContainer.FindChild("ActivityItem" + i)).GetComponent<ActivityItem>();
			item.Init(i);
		}
	}

	public override void Show()
	{
		gameObject.SetActive(true);
		// DOKill stops a running slide-out, so its OnComplete cannot deactivate the box after it
		// reappears.
		transform.DOKill();
		transform.localPosition = GlobalConst.TopHidePos;
		if (QualitySetting.IsHighQuality)
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		else
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
	}
	
	float CalculateTextLength(string text, float fontSize, float lineSpace)
	{
		string[] lines = text.Split('\n');
		return lines.Length * fontSize * lineSpace;
	}
	public override void Hide()
	{
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutElastic).OnComplete(HideCall);

		UIController.Instance.Hide(UIBoxType.ActivityBox);
	}
	public override void Back()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101, 0f);
		Hide();
	}
	void HideCall()
	{
		gameObject.SetActive(false);
	}
	void CloseBtnOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101, 0f);
		Hide();
	}
}
