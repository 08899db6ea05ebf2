using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// R1-R9: a level run started from the menu, played with swipes and placed items.
	public class RunJobTests : RunTest
	{
		GameData Run { get { return GameData.Instance; } }

		Transform Runner { get { return PlayerController.Instance.transform; } }

		// The text the named object shows.
		string Text(string name)
		{
			GameObject go = Host.Find(name);
			return go.GetComponent<tk2dTextMesh>()?.text ?? go.GetComponent<EasyFontTextMesh>()?.text;
		}

		// Places an obstacle ahead in the runner's lane and runs into it.
		void HitObstacle()
		{
			Host.Place("JumpObstacle", 0, 10);
			Host.Wait(2);
		}

		// R1: the level start loads the run scene with the HUD and the mission intro; the runner sets off.
		[Fact]
		public void RunStartsFromLevel()
		{
			StartRun();
			Assert.Equal("GameScene", EngineHost.CurrentScene);
			Assert.True(Shown<PlayerUI>());
			Assert.True(Shown<MissionBox>());
			Assert.Equal("0/150", Text("CurMissionCount"));
			Assert.True(Run.isStartRun);
			Assert.Equal(45, PlayerData.Instance.GetStrength());
			Host.Wait(1);
			Assert.True(Runner.position.z > 15);
		}

		// R2: swipes change lane, jump and roll; the state follows the animator back to running.
		[Fact]
		public void SwipesSteerTheRunner()
		{
			StartRun(guideDone: true);
			Host.Swipe("left");
			Host.Wait(0.3f);
			Assert.Equal(-GameHost.LaneWidth, Runner.position.x, 2);
			Host.Swipe("right");
			Host.Swipe("right");
			Host.Wait(0.3f);
			Assert.Equal(GameHost.LaneWidth, Runner.position.x, 2);
			Host.Swipe("up");
			Host.Wait(0.2f);
			Assert.Equal(PlayerState.Jump, Run.CurPlayerState);
			Assert.True(Runner.position.y > 0.5f);
			Host.Wait(0.6f);
			Assert.Equal(PlayerState.Null, Run.CurPlayerState);
			Assert.Equal(0, Runner.position.y, 2);
			Host.Swipe("down");
			Assert.Equal(PlayerState.Roll, Run.CurPlayerState);
			Host.Wait(0.7f);
			Assert.Equal(PlayerState.Null, Run.CurPlayerState);
			// A jump clears a low obstacle and a roll passes under a high one.
			Host.Place("JumpObstacle", 1, 6);
			Host.Swipe("up");
			Host.Wait(1);
			Host.Place("RollObstacle", 1, 6);
			Host.Swipe("down");
			Host.Wait(1);
			Assert.Equal(3, Run.PlayerHP);
		}

		// R3: entering a group lays the next one ahead; leaving it recycles its roads; distance and score grow.
		[Fact]
		public void RoadStreamsAndRecycles()
		{
			StartRun(guideDone: true);
			var roads = CreateRoadManage.Instance.RoadList;
			float lastZ = roads.Last().position.z;
			Host.Wait(3);
			Assert.True(roads.Last().position.z >= lastZ + 300);
			Host.Wait(15);
			Assert.True(Run.RunDistance > 350);
			Assert.True(Run.ScoreCount >= Run.RunDistance);
			Assert.True(roads[0].position.z >= 350);
			Assert.Equal(roads.Count, EngineHost.AllObjects.Count(go => go.activeInHierarchy && go.GetComponent<StraightRoad>() != null));
		}

		// R4: coins (times the multiplier and the hero's bonus), a coin bag, score and energy pickups
		// raise the HUD counters with "+N" tips; a coin flies its collect effect; a jewel is hidden on
		// a first run.
		[Fact]
		public void PickupsCountWithTipsAndMultiplier()
		{
			// The third hero's +10% (the first hero's 0% would collect 101 below).
			PlayerData.Instance.UpdateModelState(301);
			PlayerData.Instance.SetSelectedModel(301);
			PlayerData.Instance.SaveData();
			Boot();
			StartRun(guideDone: true);
			Host.Place("Coin", 0, 10);
			Host.Wait(0.6f);
			Assert.Equal("1", Text("CoinCount"));
			Assert.True(Shown<CollectEffect>());
			Host.Place("MultipleCoin", 0, 10);
			Host.Place("QianDai", 0, 15);
			Host.Place("Jewel", 0, 15);
			Host.Wait(1);
			Assert.Equal("X2.2", Text("coinMultiText"));
			Assert.Equal("111", Text("CoinCount"));
			Assert.Equal("+50", Text("coinNumText"));
			Assert.Equal(0, Run.CollectJewel);
			Assert.False(Shown<CollectEffect>());
			float score = Run.ScoreCount;
			Host.Place("NewAddScoreItem", 0, 10);
			Host.Place("NewAddEnergyItem", 0, 15);
			Host.Wait(1);
			Assert.Equal("+100", Text("scoreNumText"));
			Assert.Equal(((int)Run.ScoreCount).ToString(), Text("ScoreCount"));
			Assert.True(Run.ScoreCount >= score + 100 + 19);
			Assert.Equal(1, Run.CurEnergyNum);
			Assert.True(Shown<TipsChongNeng>());
		}

		// R5: magnet, double coins, speed-up and must-kill run at once, flight after; each ends
		// after its time or distance; a spring launches; a full energy bar fires the must-kill;
		// the transformation gates enlarge and restore, and a bar filled meanwhile fires after.
		[Fact]
		public void PowerUpsStartLastAndEnd()
		{
			StartRun(guideDone: true);
			Host.Place("Magnet", 0, 10);
			Host.Place("MultipleCoin", 0, 11);
			Host.Place("SpeedUp", 0, 12);
			Host.Place("MustKill", 0, 13);
			Host.Place("JumpObstacle", 0, 40);
			Host.Place("Coin", 1, 40);
			Host.Wait(1);
			Assert.Equal(GameData.BaseRunSpeed * 1.5f, Run.runSpeed);
			Assert.True(PlayerController.Instance.IsMustKillong);
			Host.Wait(2);
			Assert.Equal(2, Run.CollectCoin);
			Assert.Equal(3, Run.PlayerHP);
			Host.Wait(3);
			Assert.Null(Host.Find("JumpObstacle"));
			Assert.Equal(GameData.BaseRunSpeed, Run.runSpeed);
			Assert.False(PlayerController.Instance.IsMustKillong);
			Host.Place("Aircraft", 0, 10);
			Host.Wait(2);
			Assert.Equal(PlayerState.Fly, Run.CurPlayerState);
			Assert.Equal(PlayerController.Instance.flyHeight, Runner.position.y, 1);
			// A pause holds the flight as it holds the other power-ups.
			Host.Tap("PlayerUI", "PauseOnClick");
			Host.Wait(9);
			Host.Tap("PauseBox", "ResumeOnClick");
			Host.Wait(6);
			Assert.Equal(1, Run.CoinMultiple);
			Assert.Null(Host.Find("MagnetCheck"));
			Assert.Equal(PlayerState.Fly, Run.CurPlayerState);
			Host.Wait(6);
			Assert.Equal(PlayerState.Null, Run.CurPlayerState);
			Assert.Equal(0, Runner.position.y, 2);

			Host.Place("Spring", 0, 10);
			Host.Wait(1);
			Assert.Equal(PlayerState.PreSpringJump, Run.CurPlayerState);
			Host.Wait(2);
			Assert.Equal(0, Runner.position.y, 2);
			for (int i = 0; i < GameData.MaxEnergyNum; i++)
			{
				Host.Place("NewAddEnergyItem", 0, 10 + i);
			}
			Host.Wait(1);
			Assert.True(PlayerController.Instance.IsMustKillong);
			Assert.Equal(0, Run.CurEnergyNum);
			Host.Place("QuickChang", 0, 10);
			Host.Wait(1);
			Assert.Equal(PlayerState.Enlarge, Run.CurPlayerState);
			// A bar filled (and overfilled) while enlarged fires the must-kill once, on the way back.
			int mustKills = Run.MustKillCount;
			for (int i = 0; i <= GameData.MaxEnergyNum; i++)
			{
				Host.Place("NewAddEnergyItem", 0, 10 + i);
			}
			Host.Wait(1);
			Assert.Equal(mustKills, Run.MustKillCount);
			Host.Place("QuickChangLeave", 0, 10);
			Host.Wait(1);
			Assert.Equal(PlayerState.Null, Run.CurPlayerState);
			Assert.Equal(mustKills + 1, Run.MustKillCount);
		}

		// R6: an obstacle (the last one a knife) costs a heart, a picked-up shield takes the next hit,
		// the last heart is death.
		[Fact]
		public void ObstaclesCostHeartsShieldGuards()
		{
			StartRun(guideDone: true);
			Transform hearts = Find<PlayerInfo>().hpFront;
			HitObstacle();
			Assert.Equal(2, Run.PlayerHP);
			Assert.False(hearts.GetChild(2).gameObject.activeSelf);
			Host.Place("ProtectShield", 0, 10);
			Host.Wait(1);
			Assert.Equal(1, PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield));
			HitObstacle();
			Assert.Equal(2, Run.PlayerHP);
			Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield));
			HitObstacle();
			Host.Place("Knife", 0, 10);
			Host.Wait(2);
			Assert.Empty(EngineHost.Errors);
			Assert.Equal(0, Run.PlayerHP);
			Assert.True(Run.IsDead);
			float z = Runner.position.z;
			Host.Wait(0.5f);
			Assert.Equal(z, Runner.position.z);
		}

		// R7: death opens the revive offer; reviving takes 10 jewels and runs on with full hearts
		// after the countdown; declining the next one shows the score, and the coins are saved.
		[Fact]
		public void DeathReviveThenScoreSaved()
		{
			StartRun(guideDone: true);
			Host.Place("QianDai", 0, 10);
			for (int i = 0; i < 3; i++)
			{
				HitObstacle();
			}
			Assert.True(Shown<RebornBox>());
			Host.Tap("RebornBox", "RebornOnClick");
			Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
			Assert.True(Shown<GameResumeBox>());
			Host.Wait(3);
			Assert.True(Run.IsRunning);
			Assert.Equal(3, Run.PlayerHP);
			Assert.True(PlayerController.Instance.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(AnimatorNameDefine.RunState));
			// The obstacles just ahead of a revived runner are cleared for a moment.
			Host.Wait(1.5f);
			for (int i = 0; i < 3; i++)
			{
				HitObstacle();
			}
			Host.Tap("RebornBox", "CloseOnClick");
			Assert.True(Shown<ScoreBox>());
			Assert.Equal("50", Text("CoinText"));
			Boot();
			Assert.Equal(1050, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
		}

		// R8: the level's coins light the mission stars; the third star wins: the score screen,
		// the stars saved, the next level open, and the three stars' rewards paid (M8's level box).
		[Fact]
		public void MissionStarsWinTheLevel()
		{
			StartRun(guideDone: true);
			Host.Place("QianDai", 0, 10);
			Host.Place("QianDai", 0, 15);
			Host.Place("QianDai", 0, 20);
			Host.Wait(1.5f);
			Assert.Equal("150/150", Text("CurMissionCount"));
			Host.Wait(4);
			Assert.True(Run.isWin);
			Assert.True(Shown<ScoreBox>());
			Assert.True(Find<ScoreBox>().WinTitle.activeSelf);
			Assert.Equal(3, PlayerData.Instance.GetLevelStarState(1));
			Assert.Equal(2, PlayerData.Instance.GetCurrentChallengeLevel());
			Assert.Equal(1000 + 150 + 150 + 300, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
			Assert.Equal(10 + 1, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
			Assert.Equal(2 + 8, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Fruit1));
		}

		// R8: a third star reached while the runner takes off waits out the whole flight, then wins.
		[Fact]
		public void MissionWinWaitsOutTheFlight()
		{
			StartRun(guideDone: true);
			Host.Place("QianDai", 0, 10);
			Host.Place("QianDai", 0, 15);
			Host.Place("QianDai", 0, 20);
			Host.Place("Aircraft", 0, 25);
			Host.Wait(2);
			Assert.Equal(PlayerState.Fly, Run.CurPlayerState);
			Assert.False(Run.isWin);
			Host.Wait(12);
			Assert.True(Run.isWin);
			Assert.True(Shown<ScoreBox>());
		}

		// R9: the pause box shows the run's current distance, score, time and items and holds the
		// run; resume counts down first; coming back from the background pauses with the countdown.
		[Fact]
		public void PauseShowsRunAndResumes()
		{
			StartRun(guideDone: true);
			Host.Place("ProtectShield", 0, 10);
			Host.Wait(2);
			Host.Tap("PlayerUI", "PauseOnClick");
			Assert.True(Shown<PauseBox>());
			Assert.Equal(((int)Run.RunDistance).ToString(), Text("distanceCount"));
			Assert.Equal(((int)Run.ScoreCount).ToString(), Text("scoreCount"));
			Assert.Equal("00:00:0" + (int)Run.PlayUseTime, Text("UseTime"));
			Assert.Equal("X1", Text("ProtectCount"));
			float z = Runner.position.z;
			Host.Wait(1);
			Assert.Equal(z, Runner.position.z);
			Host.Tap("PauseBox", "ResumeOnClick");
			Assert.True(Shown<GameResumeBox>());
			Assert.True(Run.IsPause);
			Host.Wait(3);
			Assert.False(Run.IsPause);
			Assert.True(Runner.position.z > z);
			Host.Background();
			Assert.True(Run.IsPause);
			Assert.True(Shown<GameResumeBox>());
			// Then the run goes on as before: the back key pauses, and death offers the revive.
			Host.Wait(3);
			Host.Back();
			Assert.True(Shown<PauseBox>());
			Host.Tap("PauseBox", "ResumeOnClick");
			Host.Wait(3);
			for (int i = 0; i < 4; i++)
			{
				HitObstacle();
			}
			Assert.True(Shown<RebornBox>());
		}
	}
}
