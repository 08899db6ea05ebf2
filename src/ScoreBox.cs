using DG.Tweening;
using UnityEngine;

/// <summary>
/// The run's result. On showing, the run's coins and jewels are added and the daily achievements
/// and the one-time coin achievement checked; the endless mode keeps its best score; a won level
/// pays the rewards of its newly reached stars, keeps its best stars and opens the next level
/// (stars rain over the box), and the win that unlocks the endless mode offers it (UnlockWujin).
/// Then back to the menu, or the same run again.
/// </summary>
public class ScoreBox : UIBoxBase
{
	public static ScoreBox Instance;

	public EasyFontTextMesh ScoreText;
	public EasyFontTextMesh CoinText;
	public EasyFontTextMesh JewelText;
	public EasyFontTextMesh DistanceText;
	public GameObject WinTitle;
	public GameObject FailTitle;
	/// <summary> 新纪录（无尽模式） </summary>
	public GameObject RecordIcon;
	public GameObject[] StarIcons;
	public UnlockWujin unlockWujin;

	public override void Init()
	{
		Instance = this;
		unlockWujin.gameObject.SetActive(false);
	}

	public override void Show()
	{
		GameData gameData = GameData.Instance;
		gameData.IsGameEnd = true;
		gameObject.SetActive(true);
		transform.localPosition = GlobalConst.TopHidePos;
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);

		ScoreText.text = ((int)gameData.ScoreCount).ToString();
		CoinText.text = ((int)gameData.CollectCoin).ToString();
		JewelText.text = gameData.CollectJewel.ToString();
		DistanceText.text = ((int)gameData.RunDistance).ToString();
		WinTitle.SetActive(gameData.isWin);
		FailTitle.SetActive(!gameData.isWin);
		RecordIcon.SetActive(false);
		ShowStars(0);
		SaveResult();
	}

	void SaveResult()
	{
		GameData gameData = GameData.Instance;
		PlayerData playerData = PlayerData.Instance;
		playerData.AddItemNum(PlayerData.ItemType.Coin, (int)gameData.CollectCoin);
		playerData.AddItemNum(PlayerData.ItemType.Jewel, gameData.CollectJewel);

		// This run's values replace the daily single-run progress.
		AchievementCheckManage achievement = MonoSingletonBase<AchievementCheckManage>.Instance;
		achievement.Init();
		achievement.Check(AchievementType.Meiri_SingleboardScore, (int)gameData.ScoreCount);
		achievement.Check(AchievementType.Meiri_SingleboardGetCoin, (int)gameData.CollectCoin);
		achievement.Check(AchievementType.Meiri_SingleboardDistabce, (int)gameData.RunDistance);
		achievement.Check(AchievementType.Meiri_SingleboardGetJewel, gameData.CollectJewel);
		achievement.Check(AchievementType.Meiri_SingleboardPassMustKill, gameData.MustKillCount);
		// These count up: one more run done, one more level passed.
		achievement.Check(AchievementType.Meiri_SingleboardAct, 1);
		if (gameData.isWin)
		{
			achievement.Check(AchievementType.Meiri_PassPlot, 1);
		}
		// The one-time 金币达人 keeps the best run's coins.
		MonoSingletonBase<NewAchievementCheckManager>.Instance.Check(NewAchievementType.Single_CollectionCoin, (int)gameData.CollectCoin);

		if (playerData.GetGameMode().CompareTo("WuJin") == 0)
		{
			if (gameData.ScoreCount > gameData.WuJinHighestScore)
			{
				RecordIcon.SetActive(true);
				gameData.WuJinHighestScore = gameData.ScoreCount;
				playerData.SetWuJinHighestScore((int)gameData.ScoreCount);
			}
		}
		else if (gameData.isWin)
		{
			int level = playerData.GetSelectedLevel();
			int star = MissionState.Instance.MissionAlreadyGet;
			ShowStars(star);
			StarPoolManager.Instance.Show();
			// Each star newly reached pays its rewards, as LevelInfoBox shows them.
			for (int s = playerData.GetLevelStarState(level) + 1; s <= star; s++)
			{
				foreach (string award in LevelData.Instance.GetLevelAwardStarStr(s, level).Split('|'))
				{
					string[] details = award.Split('=');
					playerData.AddItemNum(details[0], int.Parse(details[3]));
				}
			}
			if (star > playerData.GetLevelStarState(level))
			{
				playerData.SetLevelStarState(level, star);
			}
			// Winning the newest level opens the next one.
			if (level == playerData.GetCurrentChallengeLevel())
			{
				bool wasWuJinUnlocked = playerData.GetIsUnlockWuJinState();
				playerData.SetCurrentChallengeLevel(level + 1);
				if (!wasWuJinUnlocked && playerData.GetIsUnlockWuJinState())
				{
					unlockWujin.Show();
				}
			}
		}
		playerData.SaveData();
	}

	void ShowStars(int star)
	{
		for (int i = 0; i < StarIcons.Length; i++)
		{
			StarIcons[i].SetActive(i < star);
		}
	}

	public override void Hide()
	{
		transform.DOKill();
		transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
		UIManager.Instance.Hide(UIBoxType.ScoreBox);
	}

	void HideCall()
	{
		gameObject.SetActive(false);
	}

	public override void Back()
	{
		BackOnClick();
	}

	/// <summary>
	/// 返回主界面，和退出框一样
	/// </summary>
	void BackOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		GlobalConst.ShowBoxType = UIBoxType.MainInterface;
		GlobalConst.SceneName = SceneStyle.UIScene;
		LoadingPage.Instance.LoadScene();
	}

	/// <summary>
	/// 再来一局：同一模式、同一关卡
	/// </summary>
	void AgainOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		GlobalConst.SceneName = SceneStyle.GameScene;
		LoadingPage.Instance.LoadScene();
	}
}
