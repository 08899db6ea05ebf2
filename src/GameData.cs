using UnityEngine;
using System;

/// <summary>
/// The state of one run: pause and end, the player's hearts, energy and state, score and coins,
/// the counters that missions and achievements read, and speed, distance and time. Setting a
/// value that the HUD shows raises its event.
/// </summary>
public class GameData : MonoSingletonBase<GameData>
{
	public delegate void GameStateChangeHandler(bool isGamePause, bool isGameEnd);

	#region 道具参数
	public static float AircraftTime = 8f;			// 飞行时间
	public static float MagnetUseTime = 10f;		// 磁铁时间
	public static float MultipleCoinUseTime = 10f;	// 双倍金币时间
	public static float SpeedUpTime = 5f;			// 加速时间
	public static float SpringJumpSpeed = 18f;		// 弹簧起跳速度
	public static float MustKillDistance = 150f;	// 必杀距离
	#endregion

	public const int MaxEnergyNum = 10;				// energy beans for a full bar
	public const float BaseRunSpeed = 20f;

	#region 事件
	public event GameStateChangeHandler GameStateChangeEvent;
	public event Action<PlayerState> PlayerStateChangeEvent;
	public event Action<float> PlayerHPEvent;
	public event Action<float> PlayerEnergyEvent;	// a 0..1 share of the bar
	public event Action<float> ScoreCountEvent;
	public event Action<float> CollectCoinEvent;
	public event Action<float> CoinMultipleEvent;
	#endregion

	#region 游戏状态
	private bool isPause;
	private bool isGameEnd;
	public bool IsPause
	{
		get { return isPause; }
		set { isPause = value; RaiseGameState(); }
	}
	public bool IsGameEnd
	{
		get { return isGameEnd; }
		set { isGameEnd = value; RaiseGameState(); }
	}
	public bool IsDead;
	public bool isStartRun;
	public bool isWin;
	public bool IsReplay;
	public bool IsWuJingMode;
	public bool isInSpecialEvent;
	public bool isInvincible;
	public ItemType speicalEventType;
	public SceneType curSceneType;
	public MissionCheckManager.CheckType curMissionType;
	public PlayerRoadState CurPlayerRoadState;

	// Both spellings are read: the field, and the property that reports a change.
	public PlayerState curPlayerState;
	public PlayerState CurPlayerState
	{
		get { return curPlayerState; }
		set
		{
			if (curPlayerState == value)
				return;
			curPlayerState = value;
			if (PlayerStateChangeEvent != null)
				PlayerStateChangeEvent(value);
		}
	}

	/// <summary>Started, and not paused, dead or won: the runner moves and the clock runs.</summary>
	public bool IsRunning
	{
		get { return isStartRun && !isPause && !IsDead && !isWin; }
	}
	#endregion

	#region 玩家数值
	private int playerHP;
	private int curEnergyNum;
	private float scoreCount;
	private float collectCoin;
	private float coinMultiple = 1;
	public int PlayerHP
	{
		get { return playerHP; }
		set { playerHP = value; Raise(PlayerHPEvent, value); }
	}
	public int CurEnergyNum
	{
		get { return curEnergyNum; }
		set { curEnergyNum = value; Raise(PlayerEnergyEvent, Mathf.Clamp01((float)value / MaxEnergyNum)); }
	}
	public float ScoreCount
	{
		get { return scoreCount; }
		set { scoreCount = value; Raise(ScoreCountEvent, value); }
	}
	public float CollectCoin
	{
		get { return collectCoin; }
		set { collectCoin = value; Raise(CollectCoinEvent, value); }
	}
	public float CoinMultiple
	{
		get { return coinMultiple; }
		set { coinMultiple = value; Raise(CoinMultipleEvent, value); }
	}
	public int CollectJewel;
	// The power-ups' times are multiplied by these: 1 plus the skill's share a level times its level.
	public float MagnetUseTimeAddPercent = 1;
	public float MultipleCoinUseTimeAddPercent = 1;
	public float AircraftTimeAddPercent = 1;
	public float SpeedUpTimeAddPercent = 1;

	public float runSpeed;
	public float origRunSpeed;
	public float specialEventSpeed;
	public float curHeight;
	public float RunDistance;
	public float PlayUseTime;
	public float WuJinHighestScore;
	#endregion

	#region 统计
	public int LeafCount;
	public int LiCount;
	public int Guo2Count;
	public int ChaHuGuoCount;
	public int CollectionQianDaiCount;
	public int CollectionGoldHeapCount;
	public int CollectionZiJinHuLuCount;
	public int CollectionRenShenGuoCount;
	public int JumpObstacleCount;
	public int RollObstacleCount;
	public int DodgeRollStoneCount;
	public int EscapeKnifeCount;
	public int EscapeFireCount;
	public int EscapeJohnsonCount;
	public int XiahuaRollAndJumpCount;
	public int MustKillCount;
	#endregion

	/// <summary>
	/// Sets the run up for the chosen mode, hero and level. curMissionType is left to
	/// MissionCheckManager, whose Init runs first.
	/// </summary>
	public override void Init()
	{
		PlayerData playerData = PlayerData.Instance;
		int modelId = playerData.GetSelectedModel();
		IsWuJingMode = playerData.GetGameMode() == "WuJin";
		// Jewels show on endless runs and on replays of a level already passed.
		IsReplay = !IsWuJingMode && playerData.GetSelectedLevel() < playerData.GetCurrentChallengeLevel();
		// A level run costs the level's strength; the level list only checked that there was enough.
		if (!IsWuJingMode)
			playerData.ReduceItemNum(PlayerData.ItemType.Strength, LevelData.Instance.GetExpendPower(playerData.GetSelectedLevel()));
		playerHP = IDTool.GetHPStep(ModelData.Instance.GetHP(modelId));
		// Bought forever-double coins double every pickup; the hero's coin bonus adds its share.
		coinMultiple = (playerData.GetForeverMultipleCoin() == 1 ? 2 : 1) * (1 + ModelData.Instance.GetCoinAddPercent(modelId));
		// The skills in SkillBox's order: magnet, double coins, flight, speed-up.
		MagnetUseTimeAddPercent = SkillTimeAddPercent(0);
		MultipleCoinUseTimeAddPercent = SkillTimeAddPercent(1);
		AircraftTimeAddPercent = SkillTimeAddPercent(2);
		SpeedUpTimeAddPercent = SkillTimeAddPercent(3);
		origRunSpeed = runSpeed = specialEventSpeed = BaseRunSpeed;
		WuJinHighestScore = playerData.GetWuJinHighestScore();
		curPlayerState = PlayerState.Null;
		CurPlayerRoadState = PlayerRoadState.StraightRoad;
	}

	/// <summary>
	/// 1 plus the saved skill's level (skill id base*100 + level) times its share a level.
	/// </summary>
	static float SkillTimeAddPercent(int index)
	{
		int skillId = PlayerData.Instance.GetSkillState()[index];
		return 1 + skillId % 100 * SkillData.Instance.GetTimeAddPercent(skillId / 100 * 100);
	}

	/// <summary>
	/// Called by PlayerController once the opening animation is over. The HUD is built after Init,
	/// so it gets its first values here.
	/// </summary>
	public void StartRun()
	{
		isStartRun = true;
		// The run's own music (SpeciaEventLeave returns to it after a special event).
		AudioManger.Instance.PlayMusic(AudioManger.MusicName.GameBackground);
		PlayerHP = playerHP;
		CurEnergyNum = curEnergyNum;
		ScoreCount = scoreCount;
		CollectCoin = collectCoin;
		CoinMultiple = coinMultiple;
	}

	void Update()
	{
		if (!IsRunning)
			return;
		float step = runSpeed * Time.deltaTime;
		PlayUseTime += Time.deltaTime;
		RunDistance += step;
		// One point a metre; pickups add the rest.
		ScoreCount += step;
	}

	/// <summary>
	/// Takes hearts for a hit. At 0 the player falls; PlayerUI then opens the revive offer.
	/// </summary>
	public void ReducePlayerHP(int reduceHP, ObstacleBase obstacle)
	{
		if (IsDead)
			return;
		PlayerHP = Math.Max(0, playerHP - reduceHP);
		if (playerHP > 0)
		{
			if (HurtEffect.Instance != null)
				HurtEffect.Instance.Show();
			// The monster flies in from the side of the hit.
			if (HitScreenEffect.Instance != null)
				HitScreenEffect.Instance.ShowHitEffect(obstacle.transform.position - PlayerController.Instance.transform.position);
			return;
		}
		IsDead = true;
		PlayerController.Instance.GetComponent<AnimatorManager>().Dead(obstacle);
	}

	/// <summary>
	/// Ends a won run once, whether MissionState or a WinItem got here first; PlayerUI then opens
	/// the score.
	/// </summary>
	public void Win()
	{
		if (isWin)
			return;
		isWin = true;
		PlayerController.Instance.Win();
	}

	void RaiseGameState()
	{
		if (GameStateChangeEvent != null)
			GameStateChangeEvent(isPause, isGameEnd);
	}

	static void Raise(Action<float> handler, float value)
	{
		if (handler != null)
			handler(value);
	}
}
