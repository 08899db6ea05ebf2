/*
 * Sets a wide spread of PlayerData fields, saves, reboots and reads them back, then checks the
 * update rules the menu jobs rely on: hero replacement by type, taking items down to zero, and the
 * strength cap of 50.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Item = PlayerData.ItemType;

namespace Game.Tests
{
	// PlayerData: what is saved survives a restart, and the rules the menu jobs rest on.
	public class PlayerDataRuleTests : SceneTest
	{
		[Fact]
		public void SavedProgressSurvivesARestart()
		{
			PlayerData data = PlayerData.Instance;
			// The date string is stored and read back as given, so equality is compared on the
			// text.
			string today = DateTime.Now.ToString();
			data.AddItemNum(Item.Coin, 234);
			data.AddItemNum("ProtectShield", 2);
			data.SetStrength(17);
			data.SetStrengthRecoverLT(12345);
			data.UpdateModelState(302);
			data.SetSelectedModel(302);
			data.SetCurrentChallengeLevel(3);
			data.SetLevelStarState(2, 3);
			data.SetGameMode("WuJin");
			data.SetSignInTimes(4);
			data.SetLastSignInDate(today);
			data.SetForeverMultipleCoin(1);
			data.SetNewPlayerGiftState(true);
			data.SetSkillState(2, 203);
			data.SetNewAchievementIds(1, 202);
			data.SetMeiRiState(1, 2.5f);
			data.AddMeiRiAlreadyGet(7);
			data.AddExchangeCode("abc");
			data.SaveData();
			// Not saved: lost on the restart.
			data.AddItemNum(Item.Jewel, 99);

			Boot();
			data = PlayerData.Instance;
			// Coins are the starting 1000 plus 234, since no sign-in happens here.
			Assert.Equal(new[] { 1234, 10, 2, 17 }, new[] { data.GetItemNum(Item.Coin), data.GetItemNum(Item.Jewel), data.GetItemNum(Item.ProtectShield), data.GetStrength() });
			Assert.Equal(12345, data.GetStrengthRecoverLT());
			Assert.Equal(new[] { 101, 302 }, data.GetModelState());
			Assert.Equal(302, data.GetSelectedModel());
			Assert.Equal(3, data.GetCurrentChallengeLevel());
			// Setting level 2 to 3 stars yields [0, 3]: level 2 sits at index 1 and the earlier
			// slot reads 0.
			Assert.Equal(new[] { 0, 3 }, data.GetLevelStarState());
			Assert.Equal("WuJin", data.GetGameMode());
			Assert.Equal(4, data.GetSignInTimes());
			Assert.Equal(today, data.GetLastSignInDate());
			Assert.Equal(1, data.GetForeverMultipleCoin());
			Assert.True(data.GetNewPlayerGiftState());
			// Skill 2 becomes 203 and the other skills keep their starting values.
			Assert.Equal(new[] { 100, 203, 300, 400 }, data.GetSkillState());
			Assert.Equal(202, data.GetNewAchievementIds()[1]);
			Assert.Equal(2.5f, data.GetMeiRiState(1));
			Assert.Equal(new[] { 7 }, data.GetMeiRiAlreadyGet());
			Assert.Equal(new List<string> { "abc" }, data.GetExchangeCodes());
		}

		[Fact]
		public void UpdateModelStateReplacesTheHeroOfTheSameType()
		{
			PlayerData data = PlayerData.Instance;
			var raised = new List<int>();
			data.UpdateModelChangeEvent += raised.Add;
			// A hero replaces the held one of the same hundred: 103 replaces 101, and 402 replaces
			// 401. The event fires once for each call, in call order.
			data.UpdateModelState(401);
			data.UpdateModelState(103);
			data.UpdateModelState(402);
			Assert.Equal(new[] { 103, 402 }, data.GetModelState());
			Assert.Equal(new[] { 401, 103, 402 }, raised);
		}

		[Fact]
		public void TakingMoreThanIsHeldLeavesNothing()
		{
			PlayerData data = PlayerData.Instance;
			var coins = new List<int>();
			data.CoinChangeEvent += coins.Add;
			// Taking more than is held leaves 0, as does taking from an empty stock. The coin
			// event fires once, with the new total of 0.
			data.ReduceItemNum(Item.Coin, 1500);
			data.ReduceItemNum(Item.Magnet, 1);
			Assert.Equal(0, data.GetItemNum(Item.Coin));
			Assert.Equal(0, data.GetItemNum(Item.Magnet));
			Assert.Equal(new[] { 0 }, coins);
		}

		[Fact]
		public void StrengthIsCappedAt50()
		{
			PlayerData data = PlayerData.Instance;
			data.SetStrength(45);
			// Both adding past 50 and setting above it end at 50.
			data.AddStrength(10);
			Assert.Equal(50, data.GetStrength());
			data.SetStrength(80);
			Assert.Equal(50, data.GetStrength());
		}
	}
}
