/*
 * Mission intro box that drops in from above, stays for three seconds, slides out below and then
 * hides itself. It also offers an easier half mission. Init hides that offer for mission id 14 or
 * when the selected level is not below the current challenge level. Each Show resets IsHalfMission
 * and picks a free or paid offer from the use count. Buying sets the half-mission flag, counts one
 * use and spends the price, or pauses the game and opens the jewel gift box if jewels are short.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class MissionBox : UIBoxBase {

	public enum BuyType
	{
		Free = 0,
		Pay = 1,
	}

	public static MissionBox Instance;

	public EasyFontTextMesh ContentText;
	public tk2dSprite[] MissionIcon;

	public Transform NanduJianban;
	private float HidePosY = 1000f;
	private float TargetPosY;

	public EasyFontTextMesh GetBtText;
	[HideInInspector]
	public BuyType buyType = BuyType.Free;
	private int giftPrice = 0;

	public override void Init ()
	{
		Instance = this;

		if (LevelData.Instance.GetMissionId(SingletonBase<PlayerData>.Instance.GetSelectedLevel()) == 14 ||
		    (SingletonBase<PlayerData>.Instance.GetSelectedLevel()) >= (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel())) {
			NanduJianban.gameObject.SetActive(false);
		} else {
			NanduJianban.gameObject.SetActive(true);
		}
	}

	public void SetMissionText(string text)
	{
		ContentText.text = text;
	}

	public void SetMissionIcon(string iconName)
	{
		MissionIcon[0].SetSprite(iconName);
	}

	public override void Show()
	{
		base.gameObject.SetActive(true);
		InitNanduJianban();
		// The box starts off-screen at HidePosY so the drop-in tween begins above the view.
		transform.localPosition = new Vector3(0f, HidePosY, 0f);
		base.gameObject.SetActive(true);
		// An earlier show's wait would otherwise slide this one out before its time.
		StopCoroutine("ShowMissionEffect");
		StartCoroutine( "ShowMissionEffect");
	}

	public override void Back()
	{

	}

	public override void Hide()
	{
		base.gameObject.SetActive(false);
	}

	IEnumerator ShowMissionEffect()
	{
		// Kills tweens still running on the transform so a new show does not fight an old slide.
		HOTween.Kill(transform);
		HOTween.To(transform, 1.5f, new TweenParms().Prop("localPosition", new Vector3(transform.localPosition.x, TargetPosY, transform.localPosition.z)).Ease(EaseType.EaseOutBounce));
		yield return new WaitForSeconds(3f);
		// Slides to -HidePosY, below the view.
		HOTween.To(transform, 1.5f, new TweenParms().Prop("localPosition", new Vector3(transform.localPosition.x, -HidePosY, transform.localPosition.z)).Ease(EaseType.EaseOutBounce));
		yield return new WaitForSeconds(1.5f);
		// A box opened over the intro (the offer's gift) hands back to it first, or the stack
		// would later return to the gone intro.
		while (UIManager.Instance.curBoxType != UIBoxType.MissionBox)
			yield return null;
		UIManager.Instance.Hide(UIBoxType.MissionBox);
	}

	private void GetNanduJianbanOnClick()
	{
		if(buyType == BuyType.Free){
			giftPrice = 0;
		}else{
			// The price is only set here; a Pay offer costs 20 jewels.
			giftPrice = 20;
		}
		BuyNanduJianbanGift();
	}

	public void BuyNanduJianbanGift()
	{
		int jewelNum = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel);
		// A free offer costs 0, so it passes whenever the jewel count is not negative.
		if(jewelNum >= giftPrice)
		{
			MissionState.Instance.IsHalfMission = true;
			SingletonBase<PlayerData>.Instance.AddUseNanduJianbanTimes();
			NanduJianban.gameObject.SetActive(false);
			SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, giftPrice);
		}
		else
		{
			MonoSingletonBase<GameData>.Instance.IsPause = true;
			// The callback is null, so after a purchase the player must press the offer again.
			GiftBox.Instance.Show(PayItemType.JewelGift, null);
		}
	}

	public void InitNanduJianban()
	{
		MissionState.Instance.IsHalfMission = false;
		// Use counts 0 through 3 keep the offer free; from 4 on it must be bought.
		if(SingletonBase<PlayerData>.Instance.GetUseNanduJianbanTimes() > 3)
		{
			buyType = BuyType.Pay;
			GetBtText.text = "立即购买";
		}
		else
		{
			buyType = BuyType.Free;
			GetBtText.text = "免费体验";
		}
	}
}
