using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The menu's boxes (jobs M12 to M21), each reached from the main menu after the day's sign-in.
	public class MenuBoxTests : RunTest
	{
		public MenuBoxTests()
		{
			Host.Tap("SignInBox", "SignInOnClick");
			Host.Tap("SignInRewardBox", "SureBtnOnClick");
		}

		static PlayerData Data => PlayerData.Instance;
		static int Coins => Data.GetItemNum(PlayerData.ItemType.Coin);
		static int Jewels => Data.GetItemNum(PlayerData.ItemType.Jewel);

		// A restart on what has been saved so far.
		void Restart()
		{
			Data.SaveData();
			Boot();
		}

		// M12: a run that collects 500 coins makes 金币达人 claimable; with 4 heroes the hero-count
		// achievement is too; each claim pays its own tier.
		[Fact]
		public void OneTimeAchievementPaysEachTierAndMovesOn()
		{
			StartRun(guideDone: true);
			for (int i = 0; i < 10; i++)
			{
				Host.Place("QianDai", 0, 5 + i);
			}
			Host.Wait(6);
			Assert.Equal(1, Data.GetNewAchievementState()[0]);
			Data.UpdateModelState(201);
			Data.UpdateModelState(301);
			Data.UpdateModelState(401);
			Restart();
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "XunBaoOnClick");
			Host.Tap("DuplicateBox", "NewAchievementBtOnClick");
			Assert.True(Shown<AchievementBox>());
			// Claimable first: the hero row sits at the top slot.
			Assert.Equal(134f, Host.Find("AchievementItem#2").transform.localPosition.y);
			int coins = Coins, jewels = Jewels;

			Host.Tap("AchievementItem#2", "GetBtn");
			Assert.Equal((coins + 500, jewels + 5), (Coins, Jewels));
			Assert.Equal(202, Data.GetNewAchievementIds()[1]);
			Assert.Equal("拥有3位英雄", Host.Find("AchievementItem#2").GetComponent<NewAchievementItem>().Des.text);

			Host.Tap("AchievementItem#2", "GetBtn");
			Assert.Equal((coins + 1500, jewels + 15), (Coins, Jewels));
			Assert.Equal(203, Data.GetNewAchievementIds()[1]);
			Assert.Equal(0, Data.GetNewAchievementState()[1]); // 4 of 5 heroes: not claimable
		}

		// M13: finished daily rows can be claimed one by one or all at once, each paid once.
		[Fact]
		public void DailyAchievementsClaimOneThenAllPaysOnce()
		{
			// The rows follow the set that today's sign-in drew.
			int[] ids = Data.GetMeiRiAchievementIds();
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "AchievementOnClick");
			Assert.Equal(ids.Select(id => AchievementData.Instance.GetDescription(id)), Enumerable.Range(1, 3).Select(n => Row(n).achivementDescText.text));
			for (int i = 0; i < 2; i++)
			{
				Data.SetMeiRiState(i, AchievementData.Instance.GetTargetNum(ids[i]));
			}
			Restart();
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "AchievementOnClick");
			Assert.True(Shown<MeiriAchievementBox>());
			string[] counts = Enumerable.Range(1, 3).Select(n => Row(n).countText.text).ToArray();
			Assert.Equal(ids.Select((id, i) => (i < 2 ? AchievementData.Instance.GetTargetNum(id) : 0) + "/" + AchievementData.Instance.GetTargetNum(id)), counts);
			int coins = Coins, jewels = Jewels;

			Host.Tap("MeiriAchievementItem#1", "GetBtn");
			Host.Tap("MeiriAchievementBox", "AllReceiveBtn");
			Host.Tap("MeiriAchievementBox", "AllReceiveBtn");
			Assert.Equal(coins + Award(ids[0], 1) + Award(ids[1], 1), Coins);
			Assert.Equal(jewels + Award(ids[0], 2) + Award(ids[1], 2), Jewels);
			Assert.Equal(new[] { ids[0], ids[1] }, Data.GetMeiRiAlreadyGet());
			Assert.Equal("已领取", Row(2).GetedText.text);
		}

		AchievementItem Row(int n) => Host.Find("MeiriAchievementItem#" + n).GetComponent<AchievementItem>();

		static int Award(int id, int type)
		{
			int[] types = AchievementData.Instance.GetAwardType(id);
			return types.Select((t, i) => t == type ? AchievementData.Instance.GetAwardNum(id)[i] : 0).Sum();
		}

		// M14: an upgrade takes the level's price and raises the skill; short of coins, the coin gift
		// opens. The next run's magnet lasts 10% longer than its 10 s. The tenth level counts a full skill.
		[Fact]
		public void SkillUpgradeTakesPriceAndRaisesLevel()
		{
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "SkillBtnOnClick");
			Assert.True(Shown<SkillBox>());
			int coins = Coins;

			Host.Tap("SkillItem0", "UpgradeBtBtOnClick");
			Assert.Equal(coins - 500, Coins);
			Assert.Equal(101, Data.GetSkillState()[0]);
			Assert.Equal("1000", Host.Find("SkillItem0/CostCount").GetComponent<EasyFontTextMesh>().text);

			Data.SetItemNum(PlayerData.ItemType.Coin, 999);
			Host.Tap("SkillItem0", "UpgradeBtBtOnClick");
			Assert.Equal(999, Coins);
			Assert.Equal(101, Data.GetSkillState()[0]);
			Assert.True(Shown<GiftBox>());

			Restart();
			StartRun(guideDone: true);
			Host.Place("Magnet", 0, 10);
			Host.Wait(11);
			Assert.NotNull(Host.Find("MagnetCheck"));
			Host.Wait(1);
			Assert.Null(Host.Find("MagnetCheck"));

			// Full level is 10: the ninth level is not counted as a full skill, the tenth is.
			Data.SetItemNum(PlayerData.ItemType.Coin, 100000);
			Data.SetSkillState(1, 108);
			Restart();
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "SkillBtnOnClick");
			Host.Tap("SkillItem0", "UpgradeBtBtOnClick");
			Assert.Equal(0, Data.GetSkillManJiCount());
			Host.Tap("SkillItem0", "UpgradeBtBtOnClick");
			Assert.Equal(110, Data.GetSkillState()[0]);
			Assert.Equal(1, Data.GetSkillManJiCount());
		}

		// M15: a code is cleaned, checked and refused (the check refuses every code): the notice shows
		// for 0.8 s. An empty field (typed as no text) is refused too.
		[Fact]
		public void RedeemCodeIsRefusedWithNotice()
		{
			Host.Tap("MainInterface", "KeyExchangeOnClick");
			int coins = Coins;
			Host.Type("KeyConversionBox", "AB-CD 1234 5678 9X");
			Host.Tap("KeyConversionBox", "SureBtOnClick");
			Assert.Equal("兑换码无效或已被使用", Host.Find("DisableKeyHint").GetComponent<EasyFontTextMesh>().text);
			Host.Wait(0.8f);
			Assert.Null(Host.Find("DisableKeyHint"));
			Assert.Equal(coins, Coins);
			Assert.Empty(Data.GetExchangeCodes());
			Assert.Null(Host.Find("KeyConversionBox/Award"));
			Assert.Equal("typed into KeyConversionBox", Host.Run("type KeyConversionBox"));
			Host.Tap("KeyConversionBox", "SureBtOnClick");
			Assert.NotNull(Host.Find("DisableKeyHint"));
		}

		// M16: dragging a slider sets AudioManger's volume (music never below 0.001); the links open; close.
		[Fact]
		public void SettingsSlidersSetVolumes()
		{
			Host.Tap("MainInterface", "SettingOnClick");
			Host.Slide("MusicValueBar", 0f);
			Host.Slide("SoundValueBar", 0.25f);
			Assert.Equal(0.001f, AudioManger.Instance.MusicVolume);
			Assert.Equal(0.25f, AudioManger.Instance.SoundVolume);
			// Reopened, the sliders stay where they were set.
			Host.Tap("SettingBox", "CloseBtOnClick");
			Host.Tap("MainInterface", "SettingOnClick");
			SettingBoxControl box = Find<SettingBoxControl>();
			Assert.Equal(0.001f, box.MusicValueBar.Value);
			Assert.Equal(0.25f, box.SoundValueBar.Value);

			Host.Tap("SettingBox", "OnMoreGame");
			Assert.Equal(PlatformSetting.Instance.MoreGameUrl, EngineHost.LastOpenedUrl);
			Host.Tap("SettingBox", "OnAboutInfo");
			Assert.Equal(PlatformSetting.Instance.AboutInfoUrl, EngineHost.LastOpenedUrl);
			Host.Tap("SettingBox", "CloseBtOnClick");
			Assert.False(Shown<SettingBoxControl>());
			// Kept after the game is closed.
			Host.Quit();
			Boot();
			Assert.Equal(0.001f, AudioManger.Instance.MusicVolume);
			Assert.Equal(0.25f, AudioManger.Instance.SoundVolume);
		}

		// M17: the call button dials ComplainData's number.
		[Fact]
		public void ComplaintCallOpensDialer()
		{
			Host.Tap("MainInterface", "ComplainOnClick");
			Host.Tap("ComplainBox", "ComplainBtOnClick");
			Assert.Equal("tel:4000000000", EngineHost.LastOpenedUrl);
		}

		// M18: each activity opens its box and the hub closes.
		[Fact]
		public void ActivityHubOpensEachBox()
		{
			(int item, System.Func<bool> shown)[] entries =
			{
				(1, Shown<KeyConversionControl>), (2, Shown<TurnplateBoxControl>), (3, Shown<AchievementBox>),
			};
			foreach (var e in entries)
			{
				Host.Tap("MainInterface", "ActivityOnClick");
				Host.Tap("ActivityItem" + e.item, "BtnOnClick");
				Assert.False(Shown<ActivityBox>());
				Assert.True(e.shown());
				Host.Back();
			}
		}

		// M19: the prize wheel opens from the menu and closes.
		[Fact]
		public void PrizeWheelOpensAndCloses()
		{
			Host.Tap("MainInterface", "TurnplateOnClick");
			Assert.True(Shown<TurnplateBoxControl>());
			Host.Tap("TurnplateBox", "CloseBtOnClick");
			Assert.False(Shown<TurnplateBoxControl>());
			Assert.Equal(UIBoxType.MainInterface, UIController.Instance.curBoxType);
		}

		// M20: back or the quit button asks first; cancel closes, confirm saves and quits.
		[Fact]
		public void QuitAsksThenSavesAndQuits()
		{
			Host.Back();
			Assert.True(Shown<QuitGameBoxControl>());
			Host.Tap("QuitGameBox", "CancleQuitOnClick");
			Assert.False(Shown<QuitGameBoxControl>());
			Assert.False(EngineHost.QuitRequested);

			Host.Tap("MainInterface", "BackOnClick");
			int coins = Coins;
			Host.Tap("QuitGameBox", "SureQuitOnClick");
			Assert.True(EngineHost.QuitRequested);
			Boot();
			Assert.Equal(coins, Coins);
			Assert.False(Shown<SignInBox>());
		}

		// M21: the back key goes to the top box, which closes back to the one below it.
		[Fact]
		public void BackKeyClosesEachBoxToTheOneBelow()
		{
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "AchievementOnClick");
			Host.Back();
			Assert.False(Shown<MeiriAchievementBox>());
			Host.Tap("ModelBox", "SkillBtnOnClick");
			Host.Back();
			Assert.False(Shown<SkillBox>());
			Host.Tap("ModelBox", "XunBaoOnClick");
			Host.Tap("DuplicateBox", "NewAchievementBtOnClick");
			Host.Back();
			Assert.False(Shown<AchievementBox>());
			Assert.Equal(UIBoxType.DuplicateBox, UIController.Instance.curBoxType);
			Host.Back();
			Assert.False(Shown<DuplicateBoxManage>());
			Assert.True(Shown<ModelBox>());
			Host.Back();
			Assert.False(Shown<ModelBox>());
			Assert.True(Shown<MainInterfaceControl>());
			Host.Tap("MainInterface", "SettingOnClick");
			Host.Back();
			Assert.False(Shown<SettingBoxControl>());
			Assert.Equal(UIBoxType.MainInterface, UIController.Instance.curBoxType);
		}
	}
}
