using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The player's saved progress. It is read from PlayerPrefs on first use (a new player gets the
/// defaults of State) and SaveData writes it back, as one JSON string.
/// </summary>
public class PlayerData : SingletonBase<PlayerData>
{
	/// <summary>
	/// Award types in the data tables are these numbers (1 Coin, 2 Jewel).
	/// </summary>
	public enum ItemType
	{
		Score = 0,
		Coin = 1,
		Jewel = 2,
		ProtectShield,
		Aircraft,
		MultipleCoin,
		MustKill,
		Magnet,
		Strength,
		Fruit1,
		Fruit2,
		Fruit3,
		Fruit4
	}

	public enum GameMode
	{
		WuJin,
		XunBao
	}

	// Each passes the new total.
	public event Action<int> CoinChangeEvent;
	public event Action<int> JewelChangeEvent;
	public event Action<int> StrengthChangeEvent;
	// Passes the hero id that was added or replaced.
	public event Action<int> UpdateModelChangeEvent;

	private const string SaveKey = "PlayerData";
	private const int MaxStrength = 50;
	// Winning this level unlocks the endless mode.
	private const int WuJinUnlockLevel = 3;
	private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { IncludeFields = true };

	/// <summary>
	/// Everything that is saved. The initial values are a new player's.
	/// </summary>
	private class State
	{
		public Dictionary<ItemType, int> items = new Dictionary<ItemType, int> {
			{ ItemType.Coin, 1000 },
			{ ItemType.Jewel, 10 },
			{ ItemType.Strength, MaxStrength }
		};
		public int foreverMultipleCoin;
		public long strengthRecoverLT = -1;

		// Owned heroes, type*100 + level; the first hero is owned at level 1.
		public List<int> modelState = new List<int> { 101 };
		public int selectedModel = 101;

		public int selectedLevel = 1;
		public int currentChallengeLevel = 1;
		public List<int> levelStarState = new List<int>();
		public string gameMode = GameMode.XunBao.ToString();
		public int wuJinHighestScore;
		public int useNanduJianbanTimes;
		// The one-time level gift: times picked up by level, and the levels where it was bought.
		public Dictionary<int, int> longGongZhiBaoShowedTimes = new Dictionary<int, int>();
		public List<int> longGongZhiBaoGetedLevels = new List<int>();

		// Level 0 of each SkillData skill.
		public int[] skillState = { 100, 200, 300, 400 };
		public int skillManJiCount;

		// Daily achievements: ids and progress by slot; null means none.
		public int[] meiRiAchievementIds;
		public int[] meiRiAlreadyGet;
		public float[] meiRiState = new float[5];

		// One-time achievements, one slot per NewAchievementData achievement, at its first tier.
		public int[] newAchievementIds = { 101, 201, 301 };
		public int[] newAchievementState = new int[3];
		public int[] newAchievementAreadyIsGet = new int[3];
		public int[] newAchievementCurrentNum = new int[3];

		public string lastSignInDate = string.Empty;
		public int signInTimes;

		public bool newPlayerGiftState;
		public List<int> changWanGiftIds = new List<int>();
		public List<string> exchangeCodes = new List<string>();

		public bool isNewPlayer = true;
		public bool showUpgradeGuide = true;
		public bool showRebornGuide = true;

		public float musicVolume = 1f;
		public float soundVolume = 1f;
	}

	private State s;

	public PlayerData()
	{
		if (PlayerPrefs.HasKey(SaveKey))
			s = JsonSerializer.Deserialize<State>(PlayerPrefs.GetString(SaveKey), JsonOptions);
		else
			s = new State();
	}

	public void SaveData()
	{
		PlayerPrefs.SetString(SaveKey, JsonSerializer.Serialize(s, JsonOptions));
		PlayerPrefs.Save();
	}

	#region 物品
	public int GetItemNum(ItemType type)
	{
		int count;
		return s.items.TryGetValue(type, out count) ? count : 0;
	}

	public int GetItemNum(string type)
	{
		return GetItemNum(ParseItemType(type));
	}

	public void AddItemNum(ItemType type, int count)
	{
		SetItemNum(type, GetItemNum(type) + count);
	}

	public void AddItemNum(string type, int count)
	{
		AddItemNum(ParseItemType(type), count);
	}

	/// <summary>
	/// Taking more than is held leaves 0.
	/// </summary>
	public void ReduceItemNum(ItemType type, int count)
	{
		SetItemNum(type, Mathf.Max(0, GetItemNum(type) - count));
	}

	/// <summary>
	/// Strength is kept at most 50. Coin, jewel and strength changes raise their events.
	/// </summary>
	public void SetItemNum(ItemType type, int count)
	{
		if (type == ItemType.Strength)
			count = Mathf.Min(count, MaxStrength);
		s.items[type] = count;

		switch (type)
		{
		case ItemType.Coin:
			if (CoinChangeEvent != null)
				CoinChangeEvent(count);
			break;
		case ItemType.Jewel:
			if (JewelChangeEvent != null)
				JewelChangeEvent(count);
			break;
		case ItemType.Strength:
			if (StrengthChangeEvent != null)
				StrengthChangeEvent(count);
			break;
		}
	}

	private ItemType ParseItemType(string type)
	{
		return (ItemType)Enum.Parse(typeof(ItemType), type);
	}

	/// <summary>
	/// 1 when the permanent double coin is bought.
	/// </summary>
	public int GetForeverMultipleCoin()
	{
		return s.foreverMultipleCoin;
	}

	public void SetForeverMultipleCoin(int value)
	{
		s.foreverMultipleCoin = value;
	}
	#endregion

	#region 体力
	public int GetStrength()
	{
		return GetItemNum(ItemType.Strength);
	}

	public void SetStrength(int value)
	{
		SetItemNum(ItemType.Strength, value);
	}

	public void AddStrength(int value)
	{
		AddItemNum(ItemType.Strength, value);
	}

	/// <summary>
	/// DateTime ticks of the last strength recovery; -1 before the first.
	/// </summary>
	public long GetStrengthRecoverLT()
	{
		return s.strengthRecoverLT;
	}

	public void SetStrengthRecoverLT(long ticks)
	{
		s.strengthRecoverLT = ticks;
	}
	#endregion

	#region 英雄
	/// <summary>
	/// The owned heroes, type*100 + level.
	/// </summary>
	public int[] GetModelState()
	{
		return s.modelState.ToArray();
	}

	/// <summary>
	/// Replaces the hero of the same type, or adds it.
	/// </summary>
	public void UpdateModelState(int modelId)
	{
		int index = s.modelState.FindIndex(id => id / 100 == modelId / 100);
		if (index >= 0)
			s.modelState[index] = modelId;
		else
			s.modelState.Add(modelId);

		if (UpdateModelChangeEvent != null)
			UpdateModelChangeEvent(modelId);
	}

	public int GetSelectedModel()
	{
		return s.selectedModel;
	}

	public void SetSelectedModel(int modelId)
	{
		s.selectedModel = modelId;
	}
	#endregion

	#region 关卡
	/// <summary>
	/// The highest open level, from 1.
	/// </summary>
	public int GetCurrentChallengeLevel()
	{
		return s.currentChallengeLevel;
	}

	public void SetCurrentChallengeLevel(int level)
	{
		s.currentChallengeLevel = level;
	}

	public int GetSelectedLevel()
	{
		return s.selectedLevel;
	}

	public void SetSelectedLevel(int level)
	{
		s.selectedLevel = level;
	}

	/// <summary>
	/// Stars by level: element 0 is level 1. Levels not yet played are missing.
	/// </summary>
	public int[] GetLevelStarState()
	{
		return s.levelStarState.ToArray();
	}

	public int GetLevelStarState(int level)
	{
		return level <= s.levelStarState.Count ? s.levelStarState[level - 1] : 0;
	}

	public void SetLevelStarState(int level, int star)
	{
		while (s.levelStarState.Count < level)
			s.levelStarState.Add(0);
		s.levelStarState[level - 1] = star;
	}

	/// <summary>
	/// "WuJin" (endless) or "XunBao" (levels).
	/// </summary>
	public string GetGameMode()
	{
		return s.gameMode;
	}

	public void SetGameMode(string mode)
	{
		s.gameMode = mode;
	}

	/// <summary>
	/// The endless mode opens once level WuJinUnlockLevel is won.
	/// </summary>
	public bool GetIsUnlockWuJinState()
	{
		return s.currentChallengeLevel > WuJinUnlockLevel;
	}

	public int GetWuJinHighestScore()
	{
		return s.wuJinHighestScore;
	}

	public void SetWuJinHighestScore(int score)
	{
		s.wuJinHighestScore = score;
	}

	public int GetUseNanduJianbanTimes()
	{
		return s.useNanduJianbanTimes;
	}

	public void AddUseNanduJianbanTimes()
	{
		s.useNanduJianbanTimes++;
	}

	/// <summary>
	/// Whether the level's one-time gift was already bought.
	/// </summary>
	public bool GetLongGongZhiBaoGetedState(int level)
	{
		return s.longGongZhiBaoGetedLevels.Contains(level);
	}

	public void SetLongGongZhiBaoGetedState(int level)
	{
		if (!s.longGongZhiBaoGetedLevels.Contains(level))
			s.longGongZhiBaoGetedLevels.Add(level);
	}

	public void AddLongGongZhiBaoShowedTimes(int level, int value)
	{
		int times;
		s.longGongZhiBaoShowedTimes.TryGetValue(level, out times);
		s.longGongZhiBaoShowedTimes[level] = times + value;
	}
	#endregion

	#region 技能
	/// <summary>
	/// One skill id per skill, base*100 + level.
	/// </summary>
	public int[] GetSkillState()
	{
		return s.skillState;
	}

	/// <summary>
	/// Replaces the skill whose base is index.
	/// </summary>
	public void SetSkillState(int index, int skillId)
	{
		for (int i = 0; i < s.skillState.Length; i++)
		{
			if (s.skillState[i] / 100 == index)
				s.skillState[i] = skillId;
		}
	}

	/// <summary>
	/// How many skills reached full level.
	/// </summary>
	public int GetSkillManJiCount()
	{
		return s.skillManJiCount;
	}

	public void SetSkillManJiCount(int count)
	{
		s.skillManJiCount = count;
	}
	#endregion

	#region 每日成就
	public int[] GetMeiRiAchievementIds()
	{
		return s.meiRiAchievementIds;
	}

	public void SetMeiRiAchievementIds(int[] ids)
	{
		s.meiRiAchievementIds = ids;
	}

	/// <summary>
	/// The daily ids claimed today; null when none.
	/// </summary>
	public int[] GetMeiRiAlreadyGet()
	{
		return s.meiRiAlreadyGet;
	}

	public void SetMeiRiAlreadyGet(int[] ids)
	{
		s.meiRiAlreadyGet = ids;
	}

	public void AddMeiRiAlreadyGet(int id)
	{
		List<int> ids = s.meiRiAlreadyGet == null ? new List<int>() : new List<int>(s.meiRiAlreadyGet);
		ids.Add(id);
		s.meiRiAlreadyGet = ids.ToArray();
	}

	/// <summary>
	/// Progress of the daily achievement in slot index.
	/// </summary>
	public float GetMeiRiState(int index)
	{
		return s.meiRiState[index];
	}

	public void SetMeiRiState(int index, float value)
	{
		s.meiRiState[index] = value;
	}

	public void SetMeiRiState(float[] states)
	{
		s.meiRiState = states;
	}
	#endregion

	#region 一次性成就
	/// <summary>
	/// The current tier id of each achievement slot.
	/// </summary>
	public int[] GetNewAchievementIds()
	{
		return s.newAchievementIds;
	}

	public void SetNewAchievementIds(int index, int id)
	{
		s.newAchievementIds[index] = id;
	}

	/// <summary>
	/// 1 where the slot can be claimed.
	/// </summary>
	public int[] GetNewAchievementState()
	{
		return s.newAchievementState;
	}

	public void SetNewAchievementState(int index, int state)
	{
		s.newAchievementState[index] = state;
	}

	/// <summary>
	/// The final tier id once claimed, else 0.
	/// </summary>
	public int[] GetNewAchievementAreadyIsGet()
	{
		return s.newAchievementAreadyIsGet;
	}

	public int GetNewAchievementAreadyIsGet(int index)
	{
		return s.newAchievementAreadyIsGet[index];
	}

	public void SetNewAchievementAreadyIsGet(int index, int id)
	{
		s.newAchievementAreadyIsGet[index] = id;
	}

	public float GetNewAchievementCurrentNum(int index)
	{
		return s.newAchievementCurrentNum[index];
	}

	public void SetNewAchievementCurrentNum(int index, int value)
	{
		s.newAchievementCurrentNum[index] = value;
	}
	#endregion

	#region 签到
	/// <summary>
	/// DateTime.ToString(CultureInfo.InvariantCulture) of the last sign-in; empty before the first.
	/// </summary>
	public string GetLastSignInDate()
	{
		return s.lastSignInDate;
	}

	public void SetLastSignInDate(string date)
	{
		s.lastSignInDate = date;
	}

	public int GetSignInTimes()
	{
		return s.signInTimes;
	}

	public void SetSignInTimes(int times)
	{
		s.signInTimes = times;
	}
	#endregion

	#region 礼包与兑换码
	public bool GetNewPlayerGiftState()
	{
		return s.newPlayerGiftState;
	}

	public void SetNewPlayerGiftState(bool state)
	{
		s.newPlayerGiftState = state;
	}

	public bool CheckHasGetedChangWanGift(int giftId)
	{
		return s.changWanGiftIds.Contains(giftId);
	}

	public void SetChangWanGiftState(int giftId)
	{
		if (!s.changWanGiftIds.Contains(giftId))
			s.changWanGiftIds.Add(giftId);
	}

	/// <summary>
	/// The build's pay version name (PlatformSetting).
	/// </summary>
	public string GetPayVersionType()
	{
		return PlatformSetting.Instance.PayVersionType.ToString();
	}

	/// <summary>
	/// The redeem codes already used.
	/// </summary>
	public List<string> GetExchangeCodes()
	{
		return s.exchangeCodes;
	}

	public void AddExchangeCode(string code)
	{
		s.exchangeCodes.Add(code);
	}
	#endregion

	#region 引导与设置
	public bool GetNewPlayerState()
	{
		return s.isNewPlayer;
	}

	public void SetNewPlayerToFalse()
	{
		s.isNewPlayer = false;
	}

	public bool GetShowUpgradeGuide()
	{
		return s.showUpgradeGuide;
	}

	public void SetShowUpgradeGuide(bool show)
	{
		s.showUpgradeGuide = show;
	}

	public bool GetShowRebornGuide()
	{
		return s.showRebornGuide;
	}

	public void SetShowRebornGuide(bool show)
	{
		s.showRebornGuide = show;
	}

	public float GetMusicVolume()
	{
		return s.musicVolume;
	}

	public float GetSoundVolume()
	{
		return s.soundVolume;
	}

	public void SetMusicVolume(float volume)
	{
		s.musicVolume = volume;
	}

	public void SetSoundVolume(float volume)
	{
		s.soundVolume = volume;
	}
	#endregion
}
