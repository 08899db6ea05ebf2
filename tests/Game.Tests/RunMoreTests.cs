using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RunMoreTests : RunTest
	{
		// R10: the pause box's restart opens ExitGameBox; confirming loads the menu with the main menu;
		// an upgrade made in the run is kept after the game is closed.
		[Fact]
		public void LeaveRunToMainMenu()
		{
			StartRun();
			Host.Tap("PlayerUI", "PauseOnClick");
			Host.Tap("PauseBox", "UpgradeOnClick");
			Host.Tap("gameUpgradePart", "UpgradeOnClick");
			Host.Tap("PauseBox", "RestartOnClick");
			Assert.True(Shown<ExitGameBox>());
			Host.Tap("ExitGameBox", "SureBtOnClick");
			Host.Wait(1);
			Assert.Equal("UIScene", EngineHost.CurrentScene);
			Assert.True(Shown<MainInterfaceControl>());
			Host.Quit();
			Boot();
			Assert.Contains(102, PlayerData.Instance.GetModelState());
		}

		// R11: the pause box's upgrade opens GameModelBox; an upgrade takes its price once, and when
		// short the coin gift bought in between pays for it (the price still taken once).
		[Fact]
		public void UpgradeHeroFromPauseBox()
		{
			StartRun();
			Host.Tap("PlayerUI", "PauseOnClick");
			Host.Tap("PauseBox", "UpgradeOnClick");
			Assert.True(Shown<GameModelBox>());
			Host.Tap("gameUpgradePart", "UpgradeOnClick");
			Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
			Assert.Contains(102, PlayerData.Instance.GetModelState());
			Assert.Equal("雷光战士 LV.2", Find<GameUpgradePart>().roleNameText.text);

			PayBuild.PayBuildPayManage.Instance.SetTestAnswer("Success");
			Host.Tap("gameUpgradePart", "UpgradeOnClick");
			Assert.True(Shown<GiftBox>());
			Host.Tap("GiftBox", "GetOnClick");
			Assert.Equal(20000 - 2000, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
			Assert.Contains(103, PlayerData.Instance.GetModelState());
		}

		// R12: a new player's run pauses at an obstacle with its hint until the right swipe, which
		// clears it; the dinosaur's hint (Left here) ends the guide. No hint, no guide overlay: a
		// swipe in the pause box does not resume.
		[Fact]
		public void NewPlayerGuideWaitsForRightSwipe()
		{
			StartRun();
			Host.Tap("PlayerUI", "PauseOnClick");
			Host.Swipe("up");
			Assert.True(GameData.Instance.IsPause);
			Host.Tap("PauseBox", "ResumeOnClick");
			Host.Wait(3.5f);
			Host.Place("JumpObstacle", 0, 15);
			Host.Wait(0.5f);
			Assert.True(GameData.Instance.IsPause);
			Host.Swipe("left");
			Assert.True(GameData.Instance.IsPause);
			Host.Swipe("up");
			Assert.False(GameData.Instance.IsPause);
			Assert.True(PlayerData.Instance.GetNewPlayerState());
			Host.Place("RollObstacle", 0, 15);
			Host.Wait(0.5f);
			Host.Swipe("down");
			Host.Wait(1);
			Assert.Equal(3, GameData.Instance.PlayerHP);

			Host.Place("DinosaurObstacle", 1, 15);
			Host.Wait(0.5f);
			Assert.True(GameData.Instance.IsPause);
			Host.Swipe("left");
			Assert.False(GameData.Instance.IsPause);
			Host.Wait(1.2f);
			Assert.False(PlayerData.Instance.GetNewPlayerState());
			Assert.True(PlayerController.Instance.isCanTouch);
		}

		// R13: on a replayed level the intro offers the halving: free up to the fourth use, then 20
		// jewels; short of them the jewel gift opens, and after buying it (even past the intro's
		// end) the run goes on with the HUD on top.
		[Fact]
		public void HalveDifficultyOffer()
		{
			BootWith(p =>
			{
				p.SetCurrentChallengeLevel(3);
				for (int i = 0; i < 3; i++)
				{
					p.AddUseNanduJianbanTimes();
				}
			});
			StartRun();
			Assert.Equal("免费体验", Find<MissionBox>().GetBtText.text);
			Host.Tap("MissionBox", "GetNanduJianbanOnClick");
			Assert.True(MissionState.Instance.IsHalfMission);
			Assert.Equal(10, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
			Assert.False(Find<MissionBox>().NanduJianban.gameObject.activeSelf);

			Host.Tap("PlayerUI", "PauseOnClick");
			Replay();
			Assert.Equal("立即购买", Find<MissionBox>().GetBtText.text);
			Host.Tap("MissionBox", "GetNanduJianbanOnClick");
			Assert.False(MissionState.Instance.IsHalfMission);
			Assert.True(Shown<GiftBox>());
			Host.Wait(4);
			PayBuild.PayBuildPayManage.Instance.SetTestAnswer("Success");
			Host.Tap("GiftBox", "GetOnClick");
			Assert.Equal(10 + 100, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
			Assert.False(GameData.Instance.IsPause);
			Host.Back();
			Assert.True(Shown<PauseBox>());

			Replay();
			Host.Tap("MissionBox", "GetNanduJianbanOnClick");
			Assert.True(MissionState.Instance.IsHalfMission);
			Assert.Equal(10 + 100 - 20, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
		}

		// From the pause box: leave the run (R10's way) and start the level again.
		void Replay()
		{
			Host.Tap("PauseBox", "RestartOnClick");
			Host.Tap("ExitGameBox", "SureBtOnClick");
			Host.Wait(1);
			StartRun();
		}

		// R14: with today's set holding "coins in one run", "must-kill in one run" and "upgrade a
		// hero", the run's coins and must-kill pickup count when the score shows, a hero upgrade from
		// the pause box at once, and the progress is saved.
		[Fact]
		public void DailyAchievementCountedInRun()
		{
			// Signed in today, when this set was drawn.
			BootWith(p =>
			{
				p.SetLastSignInDate(System.DateTime.Now.ToString());
				p.SetSignInTimes(1);
				p.SetMeiRiAchievementIds(new[] { 4, 10, 19 });
			});
			StartRun(guideDone: true);
			Host.Place("QianDai", 0, 3);
			Host.Place("MustKill", 0, 5);
			Host.Wait(0.5f);
			Host.Tap("PlayerUI", "PauseOnClick");
			Host.Tap("PauseBox", "UpgradeOnClick");
			Host.Tap("gameUpgradePart", "UpgradeOnClick");
			Assert.Equal(1, PlayerData.Instance.GetMeiRiState(2));
			Host.Back();
			Host.Tap("PauseBox", "ResumeOnClick");
			Host.Wait(11);
			DieAndDeclineRevive();
			Assert.True(Shown<ScoreBox>());
			Boot();
			Assert.Equal(new[] { 50f, 1, 1 }, new[] { 0, 1, 2 }.Select(PlayerData.Instance.GetMeiRiState));
		}

		// R15: an event pickup shows its banner, then speeds the run up and offers the event skill;
		// the leave pickup restores the speed. The weather turns to rain after 30 s, to snow 25 s later.
		[Fact]
		public void SpecialEventAndWeather()
		{
			StartRun(guideDone: true);
			Host.Place("SpeciaEventsBoss", 0, 3);
			Host.Wait(0.8f);
			Assert.Equal("战斗！贝蒙斯坦！", Find<SpecialEventsItem>().eventText.text);
			Host.Wait(3);
			Assert.True(GameData.Instance.isInSpecialEvent);
			Assert.Equal(GameData.Instance.origRunSpeed + 10, GameData.Instance.runSpeed);
			Assert.True(PlayerUI.Instance.specialEventSkill.activeSelf);
			Host.Place("SpeciaEventLeave", 0, 3);
			Host.Wait(0.5f);
			Assert.False(GameData.Instance.isInSpecialEvent);
			Assert.Equal(GameData.Instance.origRunSpeed, GameData.Instance.runSpeed);

			Assert.False(WeatherManager.Instance.rainParticle.isPlaying);
			Host.Wait(30);
			Assert.True(WeatherManager.Instance.rainParticle.isPlaying);
			Host.Wait(25);
			Assert.False(WeatherManager.Instance.rainParticle.isPlaying);
			Assert.True(WeatherManager.Instance.snowParticle.isPlaying);
		}

		// R16: the gift pickup opens GamePayBox; unpaid, nothing is granted; closing it, the run goes on.
		[Fact]
		public void PayPickupUnpaidRunGoesOn()
		{
			BootWith(p => p.SetCurrentChallengeLevel(2));
			StartRun(2, guideDone: true);
			Host.Place("NewGuangZhiKuiZengGift", 0, 3);
			Host.Wait(0.5f);
			Assert.True(Shown<GamePayBox>());
			Assert.True(GameData.Instance.IsPause);
			Host.Tap("GamePayBox", "PayOnClick");
			Assert.Equal(1009, PayBuild.PayBuildPayManage.Instance.LastPayCode);
			Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.MustKill));
			Assert.False(PlayerData.Instance.GetLongGongZhiBaoGetedState(2));
			Host.Tap("GamePayBox", "CloseOnClick");
			float distance = GameData.Instance.RunDistance;
			Host.Wait(0.5f);
			Assert.True(GameData.Instance.RunDistance > distance);
		}

		// R17: the back key does nothing under the mission intro, opens the pause box from the HUD,
		// and from the pause box resumes after the countdown.
		[Fact]
		public void BackKeyInRun()
		{
			StartRun(guideDone: true);
			Host.Back();
			Assert.False(Shown<PauseBox>());
			Host.Wait(3);
			Host.Back();
			Assert.True(Shown<PauseBox>());
			Assert.True(GameData.Instance.IsPause);
			Host.Back();
			Assert.True(Shown<GameResumeBox>());
			Host.Wait(3);
			Assert.False(GameData.Instance.IsPause);
		}

		// R18: an endless run past the best score shows the record badge, and at the end the record
		// icon; the new best is saved.
		[Fact]
		public void EndlessRunKeepsBestScore()
		{
			BootWith(p =>
			{
				p.SetCurrentChallengeLevel(4);
				p.SetWuJinHighestScore(40);
				p.SetNewPlayerToFalse();
			});
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "WuJinOnClick");
			Host.Wait(3);
			Assert.True(GameData.Instance.IsWuJingMode);
			Assert.False(Find<ScoreCount>().MaxScoreIcon.activeSelf);
			Host.Wait(1);
			Assert.True(Find<ScoreCount>().MaxScoreIcon.activeSelf);
			DieAndDeclineRevive();
			Assert.True(Find<ScoreBox>().RecordIcon.activeSelf);
			int best = (int)GameData.Instance.ScoreCount;
			Assert.True(best > 40);
			Boot();
			Assert.Equal(best, PlayerData.Instance.GetWuJinHighestScore());
		}

		// A restart on saves changed as given: a player further on.
		void BootWith(System.Action<PlayerData> change)
		{
			change(PlayerData.Instance);
			PlayerData.Instance.SaveData();
			Boot();
		}

		// Runs into an obstacle a heart (each after the clearing that follows a hit), then declines
		// the revive offer.
		void DieAndDeclineRevive()
		{
			for (int i = 0; i < 6 && !GameData.Instance.IsDead; i++)
			{
				Host.Place("JumpObstacle", 0, 3);
				Host.Wait(1.7f);
			}
			Host.Wait(1.5f);
			Host.Tap("RebornBox", "CloseOnClick");
		}
	}
}
