using UnityEngine;

/// <summary>
/// Feeds the mission panel. The level's mission id is its CheckType; each frame the run counter of
/// that type is read and a changed value goes to MissionState. A count mission whose third star is
/// reached starts the delayed win; the time-limit mission ends at the level's end instead.
/// </summary>
public class MissionCheckManager : MonoSingletonBase<MissionCheckManager>
{
	/// <summary>
	/// 任务检测类型，数值就是 LevelData 里的任务id
	/// </summary>
	public enum CheckType
	{
		KillLitttlObstacle = 1,	//击毁小型障碍物
		KillDinosaur = 2,		//击毁恐龙
		CollectCoin = 3,		//收集金币
		CollectLeaf = 4,		//收集树叶
		CollectQianDai = 5,		//收集钱袋
		CollectLi = 6,			//收集茉莉
		CollectGuo2 = 7,		//收集果子
		CollectChaHuGuo = 8,	//收集茶壶
		CollectCaiBaoXiang = 9,	//收集宝箱
		EscapeRollStone = 10,	//躲避滚石
		LimitTime = 11,			//限时到达（MissionState 按任务id 11 处理）
		EscapeKnife = 12,		//躲避飞镖
		RollWoodCask = 13,		//滚木桶
	}

	/// <summary> 上次交给任务面板的值 </summary>
	private float lastValue;
	private bool isWinStarted;

	public override void Init()
	{
		lastValue = -1;
		isWinStarted = false;
		// The endless mode has no mission.
		if (PlayerData.Instance.GetGameMode().CompareTo("WuJin") == 0)
		{
			return;
		}
		GameData.Instance.curMissionType = (CheckType)LevelData.Instance.GetMissionId(PlayerData.Instance.GetSelectedLevel());
	}

	void Update()
	{
		// MissionState.Instance stays null in the endless mode, and until PlayerUI has set the panel
		// up.
		if (MissionState.Instance == null || isWinStarted)
		{
			return;
		}
		CheckType missionType = GameData.Instance.curMissionType;
		float value = Mathf.Floor(GetCheckValue(missionType));
		if (value == lastValue)
		{
			return;
		}
		lastValue = value;
		MissionState.Instance.UpdateState(value);

		if (missionType != CheckType.LimitTime && MissionState.Instance.MissionAlreadyGet >= 3)
		{
			isWinStarted = true;
			StartCoroutine(MissionState.Instance.DelayCheckWin());
		}
	}

	/// <summary>
	/// 当前任务类型对应的本局计数
	/// </summary>
	float GetCheckValue(CheckType type)
	{
		GameData gameData = GameData.Instance;
		switch (type)
		{
		case CheckType.CollectCoin:
			return gameData.CollectCoin;
		case CheckType.CollectLeaf:
			return gameData.LeafCount;
		case CheckType.CollectQianDai:
			return gameData.CollectionQianDaiCount;
		case CheckType.CollectLi:
			return gameData.LiCount;
		case CheckType.CollectGuo2:
			return gameData.Guo2Count;
		case CheckType.CollectChaHuGuo:
			return gameData.ChaHuGuoCount;
		// The treasure-chest mission counts gold heaps.
		case CheckType.CollectCaiBaoXiang:
			return gameData.CollectionGoldHeapCount;
		case CheckType.EscapeRollStone:
			return gameData.DodgeRollStoneCount;
		case CheckType.EscapeKnife:
			return gameData.EscapeKnifeCount;
		case CheckType.LimitTime:
			return gameData.PlayUseTime;
		// Kills and rolled casks have no run counter, so they stay at 0.
		default:
			return 0;
		}
	}
}
