/*
 * Drives each menu job by tapping named objects' handlers through Host, then checks the PlayerData
 * singleton, the visible widgets and that EngineHost logged no errors. Most tests call OpenHeroes
 * first, so their coin sums start from the 1500 coins and 10 jewels it leaves. Payments go through
 * PayBuildPayManage. In these tests a purchase made with no test answer set stays unpaid, and with
 * "Success" the reward arrives on the pay callback. Boot restarts the game mid-test to check what
 * was saved.
 */
using System;
using System.Globalization;
using System.Linq;
using PayBuild;
using UnityEngine;
using Xunit;
using Item = PlayerData.ItemType;

namespace Game.Tests
{
	// The menu jobs M2..M11 (jobs.md), each played through the game's own handlers.
	public class MenuJobTests : SceneTest
	{
		/// <summary>
		/// Reads the singleton on every access, so after a Boot it refers to whatever instance is
		/// current rather than one captured earlier.
		/// </summary>
		PlayerData Data => PlayerData.Instance;

		// Signs in for the day (+500 coins: 1500 coins, 10 jewels) and opens the hero carousel.
		void OpenHeroes()
		{
			// The sign-in box and its reward box must be closed in this order before the main
			// interface's start button leads on to the hero screen.
			Host.Tap("SignInBox", "SignInOnClick");
			Host.Tap("SignInRewardBox", "SureBtnOnClick");
			Host.Tap("MainInterface", "StartGameOnClick");
		}

		/// <summary>
		/// Counts the active children of the heart row, so a hero showing 3 hearts has exactly 3
		/// child objects switched on.
		/// </summary>
		static int Hearts(Transform hpFront)
		{
			return Enumerable.Range(0, hpFront.childCount).Count(i => hpFront.GetChild(i).gameObject.activeSelf);
		}

		// M2
		[Fact]
		public void SignInGivesTheDaysRewardOncePerDay()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			// Pins the culture because the test later switches to de-DE. The finally block
			// restores the caller's culture even when an assertion throws.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			try
			{
				SignInOncePerDay();
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		void SignInOncePerDay()
		{
			Host.Tap("SignInBox", "SignInOnClick");
			// A second tap the same day is refused: one reward shown.
			Host.Tap("SignInBox", "SignInOnClick");
			Assert.True(Shown<SignInRewardBox>());
			// Exactly one active RewardItem may exist; a second tap that granted again would make
			// Single throw.
			Assert.Equal("500", Assert.Single(EngineHost.AllObjects, go => go.activeInHierarchy && go.GetComponent<RewardItem>() != null).GetComponent<RewardItem>().RewardCountText.text);
			Host.Tap("SignInRewardBox", "SureBtnOnClick");
			Host.Wait(0.5f);
			Assert.False(Shown<SignInBox>());
			Assert.False(Shown<SignInRewardBox>());
			Assert.Equal(1500, Data.GetItemNum(Item.Coin));
			Assert.Equal(1, Data.GetSignInTimes());
			// The saved date must parse under the invariant culture, whatever culture was current
			// when it was written.
			Assert.Equal(DateTime.Today, DateTime.Parse(Data.GetLastSignInDate(), CultureInfo.InvariantCulture).Date);

			// Closed (by way of the background, which saves) and started again the same day, in
			// another language: no second sign-in.
			Host.Quit();
			// The date was written under en-US. Booting under de-DE checks that it still reads
			// back as today, so no new sign-in is offered and no errors are logged.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Boot();
			Assert.True(Shown<MainInterfaceControl>());
			Assert.False(Shown<SignInBox>());
			Assert.Equal(1500, PlayerData.Instance.GetItemNum(Item.Coin));
			Assert.Empty(EngineHost.Errors);

			// Signed in late yesterday, under 24 hours ago: today is the next day of the row.
			PlayerData.Instance.SetLastSignInDate(DateTime.Today.AddMinutes(-1).ToString(CultureInfo.InvariantCulture));
			PlayerData.Instance.SaveData();
			Boot();
			Assert.True(Shown<SignInBox>());
			Host.Tap("SignInBox", "SignInOnClick");
			Assert.True(Shown<SignInRewardBox>());
			Assert.Equal(2, PlayerData.Instance.GetSignInTimes());
		}

		// M3
		[Fact]
		public void CarouselShowsAndSelectsHeroes()
		{
			OpenHeroes();
			SelectPart part = Find<SelectPart>();
			Assert.Equal("雷光战士 LV.1", part.nameText.text);
			Assert.Equal("升级", part.UpgradeText.text);
			// A left swipe moves to the next hero. Two LeftBtnOnClick taps after that reach the
			// fourth hero (500), and a right swipe goes back to the third (400). The selected
			// model follows each move.
			Host.Swipe("left");
			Assert.Equal("烈焰战士 LV.1", part.nameText.text);
			Assert.Equal("+5%", part.skillText.text);
			Assert.Equal("召唤", part.UpgradeText.text);
			Assert.Equal(3, Hearts(part.hpFront));
			Assert.Equal(200, Data.GetSelectedModel());
			Host.Tap("ModelBox", "LeftBtnOnClick");
			Host.Tap("ModelBox", "LeftBtnOnClick");
			Assert.Equal("巨岩战士 LV.1", part.nameText.text);
			Assert.Equal(500, Data.GetSelectedModel());
			Host.Swipe("right");
			Assert.Equal("疾风战士 LV.1", part.nameText.text);
			Assert.Equal(400, Data.GetSelectedModel());
			Assert.Empty(EngineHost.Errors);
		}

		// M4
		[Fact]
		public void SummonTakesThePriceOrOffersTheGift()
		{
			OpenHeroes();
			Host.Swipe("left");
			Host.Tap("SelectPart", "UpgradeOnClick");
			// The second hero costs 5000 coins. With only 1500 held, the summon opens the coin
			// gift instead, and the model state keeps just 101.
			Assert.Equal("5000", Find<AotemanZaohuan>().UpdateCount.text);
			Host.Tap("AotemanZaohuan", "ZhaohuanOnClick");
			Assert.True(Shown<GiftBox>());
			Assert.Equal(new[] { 101 }, Data.GetModelState());

			// The coin gift bought: the summon goes through on its callback.
			PayBuildPayManage.Instance.SetTestAnswer("Success");
			Host.Tap("GiftBox", "GetOnClick");
			Assert.Equal(new[] { 101, 201 }, Data.GetModelState());
			// The gift adds 20000 coins and the pending summon then takes its 5000: 1500 + 20000 −
			// 5000 = 16500. Hero 3 then takes 10000, leaving 6500.
			Assert.Equal(1500 + 20000 - 5000, Data.GetItemNum(Item.Coin));
			Assert.Equal("升级", Find<SelectPart>().UpgradeText.text);

			// Enough coins: hero 3 for 10000.
			Host.Swipe("left");
			Host.Tap("SelectPart", "UpgradeOnClick");
			Host.Tap("AotemanZaohuan", "ZhaohuanOnClick");
			Assert.Equal(new[] { 101, 201, 301 }, Data.GetModelState());
			Assert.Equal(6500, Data.GetItemNum(Item.Coin));

			// Hero 4 costs 50 jewels: too few opens the jewel gift.
			PayBuildPayManage.Instance.SetTestAnswer(null);
			Host.Swipe("left");
			Host.Tap("SelectPart", "UpgradeOnClick");
			Host.Tap("AotemanZaohuan", "ZhaohuanOnClick");
			Assert.Equal("gift_title_jewel", Find<GiftBox>().TitleText.CurrentSpriteName);
			Assert.Equal(3, Data.GetModelState().Length);
			Assert.Equal(10, Data.GetItemNum(Item.Jewel));
			Assert.Empty(EngineHost.Errors);
		}

		// M5
		[Fact]
		public void UpgradeTakesThePriceOnceUpToMaxLevel()
		{
			OpenHeroes();
			Host.Tap("SelectPart", "UpgradeOnClick");
			UpgradePart part = Find<UpgradePart>();
			Host.Tap("UpgradePart", "UpgradeOnClick");
			// Level 2 costs 1000 coins, so 1500 drops to 500.
			Assert.Equal(500, Data.GetItemNum(Item.Coin));
			Assert.Equal("雷光战士 LV.2", part.roleNameText.text);

			// Level 3 costs 2000: the coin gift opens; bought, the upgrade is paid once.
			Host.Tap("UpgradePart", "UpgradeOnClick");
			Assert.True(Shown<GiftBox>());
			PayBuildPayManage.Instance.SetTestAnswer("Success");
			Host.Tap("GiftBox", "GetOnClick");
			// The gift brings 500 to 20500 coins. The 2000 for level 3 is taken once, leaving
			// 18500, and the hero moves from 102 to 103.
			Assert.Equal(500 + 20000 - 2000, Data.GetItemNum(Item.Coin));
			Assert.Equal(new[] { 103 }, Data.GetModelState());
			Assert.Equal("10%-", part.OrigAdditionText.text);
			Assert.Equal("15%", part.UpgradeAdditionText.text);
			Assert.Equal(4, Hearts(part.hpFront));

			// The last two upgrades together take 3000 coins (18500 → 15500) and all 10 jewels. At
			// level 5 the upgrade button hides and the full-level marks show.
			Host.Tap("UpgradePart", "UpgradeOnClick");
			Host.Tap("UpgradePart", "UpgradeOnClick");
			Assert.Equal(new[] { 105 }, Data.GetModelState());
			Assert.Equal(15500, Data.GetItemNum(Item.Coin));
			Assert.Equal(0, Data.GetItemNum(Item.Jewel));
			Assert.False(part.UpgradeBtn.activeSelf);
			Assert.True(part.FullLevelSprite2.activeSelf);
			Assert.Equal("满级", Find<SelectPart>().UpgradeText.text);
			Assert.Empty(EngineHost.Errors);
		}

		// M6
		[Fact]
		public void PaidOffersPayTheirCodeAndGrantOnlyWhenPaid()
		{
			OpenHeroes();
			// Taps a buy button with no test answer set, then checks that the given pay code was
			// sent and the box stayed open, meaning nothing was granted.
			void Unpaid(string box, string buy, int code)
			{
				Host.Tap(box, buy);
				Assert.Equal(code, PayBuildPayManage.Instance.LastPayCode);
				Assert.True(Host.Find(box).activeInHierarchy);
			}
			Host.Tap("ModelBox", "PlayerGiftOnClick");
			Unpaid("AoteJiazhuBox", "BuyBtOnClick", 1004);
			Host.Tap("AoteJiazhuBox", "CloseBtOnClick");
			Host.Tap("ModelBox", "NewPlayerGiftBoxOnClick");
			Unpaid("GiftBox", "GetOnClick", 1006);
			Host.Tap("GiftBox", "CloseOnClick");
			Host.Tap("MoneyBox", "AddJewelOnClick");
			// The six shop items send pay codes 1010 to 1015, i.e. 1009 plus the item's position.
			for (int i = 1; i <= 6; i++)
			{
				Host.Tap("ShopItem" + i, "BuyOnClick");
				Unpaid("ShopSureBox", "BuyBtnOnClick", 1009 + i);
				Host.Tap("ShopSureBox", "CloseBtOnClick");
			}
			Host.Tap("ShopBox", "CloseOnClick");
			Host.Tap("SelectPart", "UpgradeOnClick");
			Host.Tap("UpgradePart", "UpgradeToFullLevelOnClick");
			Unpaid("OneKeyFullLevelBox", "GetBtOnClick", 1007);
			Assert.Equal(new[] { 101 }, Data.GetModelState());
			// After every unpaid offer, the coins, jewels, strength and permanent double coin
			// still hold their starting values.
			Assert.Equal(new[] { 1500, 10, 50, 0 }, new[] { Data.GetItemNum(Item.Coin), Data.GetItemNum(Item.Jewel), Data.GetStrength(), Data.GetForeverMultipleCoin() });

			PayBuildPayManage.Instance.SetTestAnswer("Success");
			Host.Tap("OneKeyFullLevelBox", "GetBtOnClick");
			Assert.Equal(new[] { 105 }, Data.GetModelState());
			Assert.Equal("雷光战士 LV.5", Find<UpgradePart>().roleNameText.text);
			// Back leaves the upgrade screen for ModelBox, whose gift buttons are tapped next.
			Host.Back();
			Host.Tap("ModelBox", "NewPlayerGiftBoxOnClick");
			Host.Tap("GiftBox", "GetOnClick");
			Assert.True(Data.GetNewPlayerGiftState());
			Assert.False(Find<ModelBox>().NewplayerGiftBtn.activeSelf);
			// The new-player gift adds 5000 coins (1500 → 6500), 50 jewels (10 → 60) and 3
			// shields, then hides its button.
			Assert.Equal(new[] { 6500, 60, 3 }, new[] { Data.GetItemNum(Item.Coin), Data.GetItemNum(Item.Jewel), Data.GetItemNum(Item.ProtectShield) });
			Host.Tap("ModelBox", "PlayerGiftOnClick");
			Host.Tap("AoteJiazhuBox", "BuyBtOnClick");
			// The hero pack unlocks heroes 2 to 5 at level 1 and keeps hero 1 at its level 5.
			Assert.Equal(new[] { 105, 201, 301, 401, 501 }, Data.GetModelState());
			Assert.False(Find<ModelBox>().AoteJiazhuBtn.activeSelf);
			Assert.Empty(EngineHost.Errors);
		}

		// M7
		[Fact]
		public void ShopSellsItsSixItemsThroughTheConfirmBox()
		{
			OpenHeroes();
			Host.Tap("MoneyBox", "AddGoldenOnClick");
			Assert.True(Shown<ShopManage>());
			ShopItem[] items = Enumerable.Range(1, 6).Select(i => Host.Find("ShopItem" + i).GetComponent<ShopItem>()).ToArray();
			Assert.Equal(new[] { "6元", "2元", "4元", "8元", "6元", "10元" }, items.Select(s => s.BuyButtonText.text));
			Assert.Equal("送8000", items[3].CoinGiftCountText.text);
			Host.Tap("ShopItem4", "BuyOnClick");
			ShopSureBox sure = Find<ShopSureBox>();
			Assert.True(Shown<ShopSureBox>());
			Assert.Equal("8元购买", sure.GetBtText.text);
			Assert.Equal("40000", sure.CoinBuyCountText.text);
			PayBuildPayManage.Instance.SetTestAnswer("Success");
			Host.Tap("ShopSureBox", "BuyBtnOnClick");
			// The 8-yuan item grants its 40000 coins plus the 8000 gift: 1500 + 40000 + 8000 =
			// 49500.
			Assert.Equal(1500 + 40000 + 8000, Data.GetItemNum(Item.Coin));
			Host.Wait(0.5f);
			Assert.False(Shown<ShopSureBox>());
			Assert.True(Shown<ShopManage>());
			Assert.Empty(EngineHost.Errors);
		}

		// M8
		[Fact]
		public void LevelModeOffersAndStartsALevel()
		{
			// Level 3 won (past minLevelStartCount), strength below level 1's cost of 5.
			Data.SetCurrentChallengeLevel(4);
			Data.SetStrength(4);
			OpenHeroes();
			// Level mode is entered three times. The double-coin offer must not appear on the
			// first two entries and must appear on the third.
			for (int entry = 1; entry <= 3; entry++)
			{
				Assert.False(Shown<ShopSureBox>());
				Host.Tap("ModelBox", "XunBaoOnClick");
				Assert.True(Shown<DuplicateBoxManage>());
				if (entry < 3)
				{
					Host.Back();
				}
			}
			// Every third entry offers the permanent double coin.
			ShopSureBox sure = Find<ShopSureBox>();
			Assert.True(Shown<ShopSureBox>());
			Assert.Equal("title_doublecoin", sure.TitleText.CurrentSpriteName);
			PayBuildPayManage.Instance.SetTestAnswer("Success");
			Host.Tap("ShopSureBox", "BuyBtnOnClick");
			Assert.Equal(1, Data.GetForeverMultipleCoin());
			Assert.False(Find<DuplicateBoxManage>().DoubleCoinObj.activeSelf);

			Assert.Equal("X 4", Find<DuplicateBoxManage>().curStrngthText.text);
			// Tapping item 5 opens neither the level info box nor a gift.
			Host.Tap("DuplicateItem#5", "OnClick");
			Assert.False(Shown<LevelInfoBoxControl>());
			Assert.False(Shown<GiftBox>());
			// Too little strength: the power gift, bought, fills strength up to 50.
			Host.Tap("DuplicateItem#1", "OnClick");
			Assert.Equal("gift_title_power", Find<GiftBox>().TitleText.CurrentSpriteName);
			Host.Tap("GiftBox", "GetOnClick");
			Assert.Equal(50, Data.GetStrength());
			Host.Tap("DuplicateItem#1", "OnClick");
			Assert.True(Shown<LevelInfoBoxControl>());
			Assert.Equal("收集150枚金币", Find<LevelInfoBoxControl>().Desc.text);
			Host.Tap("LevelInfoBox", "StartGameBtOnClick");
			Host.Wait(0.5f);
			Assert.Equal("GameScene", EngineHost.CurrentScene);
			// Starting level 1 takes its cost of 5 from the 50 strength the gift gave, leaving 45.
			Assert.Equal(45, PlayerData.Instance.GetStrength());
			Assert.Equal("XunBao", PlayerData.Instance.GetGameMode());
			Assert.Equal(1, PlayerData.Instance.GetSelectedLevel());
			Assert.Empty(EngineHost.Errors);
		}

		// M9
		[Fact]
		public void StrengthComesBackWhileAwayAndSellsForCoins()
		{
			// Away 2 h 6 min with 20 strength.
			Data.SetStrength(20);
			// 126 minutes restores 20 points (20 → 40), about one per six minutes. About six
			// minutes (355–370 s) is carried toward the next point in the stored recovery time.
			Data.SetStrengthRecoverLT(DateTime.Now.AddMinutes(-126).Ticks);
			OpenHeroes();
			Host.Tap("ModelBox", "XunBaoOnClick");
			Assert.Equal(40, Data.GetStrength());
			Host.Wait(1.1f);
			Assert.Equal("X 40", Find<DuplicateBoxManage>().curStrngthText.text);
			// The count-down reads about 54 minutes: the 10 points still missing at six minutes
			// each, less the six minutes already carried.
			Assert.Matches("^5[34]:[0-5][0-9]$", Find<DuplicateBoxManage>().eftmRecoverCountDown.text);
			long carried = (DateTime.Now.Ticks - Data.GetStrengthRecoverLT()) / TimeSpan.TicksPerSecond;
			Assert.InRange(carried, 355, 370);

			// The ordinary build sells strength as the power gift; with GAME_PAY_VERSION, in the strength box.
			Host.Tap("DuplicateBox", "AddStrengthBtn");
			Assert.Equal("gift_title_power", Find<GiftBox>().TitleText.CurrentSpriteName);
			// The variable is set only around this Boot and cleared straight after, so later boots
			// see the ordinary build again.
			Environment.SetEnvironmentVariable("GAME_PAY_VERSION", "ShenHe");
			Boot();
			Environment.SetEnvironmentVariable("GAME_PAY_VERSION", null);
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "XunBaoOnClick");
			Host.Tap("DuplicateBox", "AddStrengthBtn");
			Assert.True(Shown<StrengthBoxManage>());
			Assert.Equal("X10", Host.Find("strengthItems0").GetComponent<StrengthItem>().tmStrengthAdd.text);
			// Starting from 40 strength, buying ten points for coins reaches the cap of 50 and
			// takes 1000 of the 1500 coins.
			Data.SetStrength(40);
			Host.Tap("strengthItems0", "BuyStrengthByCoin");
			Assert.Equal(50, Data.GetStrength());
			Assert.Equal(500, Data.GetItemNum(Item.Coin));
			Assert.Empty(EngineHost.Errors);
		}

		// M10
		[Fact]
		public void EndlessModeOpensOnceUnlocked()
		{
			OpenHeroes();
			Host.Tap("ModelBox", "WuJinOnClick");
			Assert.True(Shown<LockWuJinBoxControl>());
			// While endless mode is locked, its challenge button only closes the lock box and
			// returns to the mode screen.
			Host.Tap("LockWuJinBox", "ChallengeOnClick");
			Assert.False(Shown<LockWuJinBoxControl>());
			Assert.True(Shown<ModelBox>());

			// Level 3 won: endless is open.
			Data.SetCurrentChallengeLevel(4);
			Host.Tap("ModelBox", "WuJinOnClick");
			Host.Wait(0.5f);
			Assert.Equal("GameScene", EngineHost.CurrentScene);
			Assert.True(GameData.Instance.IsWuJingMode);
			// Entering endless mode leaves strength at 50, so it takes no strength here.
			Assert.Equal(50, PlayerData.Instance.GetStrength());
			Assert.Empty(EngineHost.Errors);
		}

		// M11
		[Fact]
		public void ConversionCentreTurnsMaterialsIntoItems()
		{
			Data.AddItemNum(Item.Fruit1, 25);
			Data.AddItemNum(Item.Fruit2, 10);
			Host.Tap("SignInBox", "SignInOnClick");
			Host.Tap("SignInRewardBox", "SureBtnOnClick");
			Host.Tap("MainInterface", "ConversionCenterOnClick");
			ConversionItem[] rows = Enumerable.Range(1, 4).Select(i => Host.Find("ConversionItem" + i).GetComponent<ConversionItem>()).ToArray();
			// Row one shows held against needed: 25 of the 10 required.
			Assert.Equal("25/10", rows[0].MaterialCount.text);
			// Row three's material is not held, so converting it changes nothing.
			Host.Tap("ConversionItem3/ConverBt", "ConvertBtOnClick");
			Assert.Equal(0, Data.GetItemNum(Item.MultipleCoin));
			Host.Tap("ConversionItem1/ConverBt", "ConvertBtOnClick");
			// One conversion takes 10 Fruit1 and gives 1 shield, leaving 15.
			Assert.Equal(15, Data.GetItemNum(Item.Fruit1));
			Assert.Equal(1, Data.GetItemNum(Item.ProtectShield));
			Assert.Equal("15/10", rows[0].MaterialCount.text);

			Host.Tap("ConversionCenterBox", "AllConversionBtOnClick");
			// Convert-all runs every row while materials last: Fruit1 15 → 5 for a second shield,
			// Fruit2 10 → 0 for one magnet. Fruit3 stays 0 and yields no double coin.
			Assert.Equal(new[] { 5, 0, 0 }, new[] { Data.GetItemNum(Item.Fruit1), Data.GetItemNum(Item.Fruit2), Data.GetItemNum(Item.Fruit3) });
			Assert.Equal(new[] { 2, 1, 0 }, new[] { Data.GetItemNum(Item.ProtectShield), Data.GetItemNum(Item.Magnet), Data.GetItemNum(Item.MultipleCoin) });
			// With 5 left against 10 needed, the row's convert button is disabled. The target
			// icon's count shows the 2 shields held.
			Assert.False(rows[0].ConverBt.enabled);
			Assert.Equal("2", rows[0].TargetIcon.transform.FindChild("Count").GetComponent<EasyFontTextMesh>().text);
			Assert.Empty(EngineHost.Errors);
		}
	}
}
