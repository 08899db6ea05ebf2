using DG.Tweening;
using UnityEngine;

/// <summary>
/// The revive offer after a death: jewels buy a revive with full hearts (a stronger hero has more,
/// hence the upgrade button and hint); declining shows the score. The first death walks the player
/// through upgrading and then reviving.
/// </summary>
public class RebornBox : UIBoxBase
{
	public static RebornBox Instance;

	/// <summary> 升级提示 </summary>
	public EasyFontTextMesh HintText;
	public EasyFontTextMesh CostText;

	public UpgradeGuide upgradeGuide;
	public RebornGuide rebornGuide;

	/// <summary> 复活花费的钻石 </summary>
	private const int RebornJewel = 10;

	public override void Init()
	{
		Instance = this;
		upgradeGuide.gameObject.SetActive(false);
		rebornGuide.Init();
		CostText.text = RebornJewel.ToString();
	}

	public override void Show()
	{
		// Paused, so the dialog camera shows the box; a revive unpauses through the countdown.
		GameData.Instance.IsPause = true;
		gameObject.SetActive(true);
		HintText.gameObject.SetActive(true);
		transform.localPosition = GlobalConst.TopHidePos;
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);

		if (PlayerData.Instance.GetShowUpgradeGuide())
		{
			upgradeGuide.Show();
		}
	}

	public override void Hide()
	{
		rebornGuide.Hide();
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
		UIManager.Instance.Hide(UIBoxType.RebornBox);
	}

	void HideCall()
	{
		gameObject.SetActive(false);
	}

	public override void Back()
	{
		CloseOnClick();
	}

	void RebornOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		TryReborn();
	}

	/// <summary>
	/// Short of jewels, the jewel gift opens and tries again once paid.
	/// </summary>
	void TryReborn()
	{
		if (PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel) < RebornJewel)
		{
			GiftBox.Instance.Show(PayItemType.JewelGift, TryReborn);
			return;
		}
		PlayerData.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, RebornJewel);

		GameData gameData = GameData.Instance;
		gameData.PlayerHP = IDTool.GetHPStep(ModelData.Instance.GetHP(PlayerData.Instance.GetSelectedModel()));
		gameData.IsDead = false;
		PlayerController.Instance.GetComponent<AnimatorManager>().Run();
		// The obstacle that killed the runner, and those just ahead, vanish.
		PlayerController.Instance.StartRemoveObstacle();

		Hide();
		UIManager.Instance.Show(UIBoxType.ResumeBox);
	}

	/// <summary>
	/// 放弃复活，显示结算
	/// </summary>
	void CloseOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101);
		Hide();
		UIManager.Instance.Show(UIBoxType.ScoreBox);
	}

	/// <summary>
	/// 升级英雄，和暂停框一样
	/// </summary>
	void UpgradeOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		UIManager.Instance.Show(UIBoxType.GameMoneyBox);
		UIManager.Instance.Show(UIBoxType.GameModelBox);
	}
}
