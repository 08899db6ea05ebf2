/*
 * One entry in the activity panel: Init fills icon, title and description from ActivityData for
 * its index. Clicking it hides the panel and opens the box for that index.
 */
using UnityEngine;

public class ActivityItem : MonoBehaviour {
	public tk2dSprite IconImage;
	public EasyFontTextMesh DescText;
	public EasyFontTextMesh TitleText;

	private int index;
	public void Init(int index)
	{
		this.index = index;
		SetIconImage(ActivityData.Instance.GetIconName(index));
		SetTitleText(ActivityData.Instance.GetTitle(index));
		SetDescText(ActivityData.Instance.GetDesc(index));
	}
	public void SetIconImage(string iconName)
	{
		IconImage.SetSprite(iconName);
	}
	public void SetDescText(string desc)
	{
		DescText.text = desc;
	}
	public void SetTitleText(string title)
	{
		TitleText.text = title;
	}
	void BtnOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101, 0f);
		ActivityBox.Instance.Hide();
		// Index 1 opens key conversion, 2 the turnplate, 3 achievements; any other index only
		// hides the panel.
		switch(index)
		{
		case 1:
			UIController.Instance.Show(UIBoxType.KeyConversionBox);
			break;
		case 2:
			UIController.Instance.Show(UIBoxType.TurnplateBox);
			break;
		case 3:
			UIController.Instance.Show(UIBoxType.AchievementBox);
			break;
		}
	}
}
