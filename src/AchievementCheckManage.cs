/*
 * Tracks progress on daily achievements, using a table read from AchievementData and per-player
 * state kept in PlayerData. Init builds a group-by-step table of target numbers from every data
 * row and loads the taken-reward ids and the current daily ids. It must run before Check, which
 * depends on DataCount and those ids. Check maps an event type to its group, walks that group's
 * steps and, for daily ids, writes clamped progress through UpdateMeiriState.
 * CreatRandomMeiRiAchieve picks a new set of three daily ids and resets the stored states.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Scripts/AchievementCheckManage")]
public class AchievementCheckManage : MonoSingletonBase<AchievementCheckManage>
{
    /// <summary>
    /// Static, so every subscriber shares one handler list; FinishAllAchievementItem adds and
    /// removes its handler here.
    /// </summary>
    public static AchievementCheckManage.AchievementChangeHandler AchievementChange;
    private static GameObject AchievementCheckManageObj;
    /// <summary>
    /// Target number per [group, step]; Init sets every cell to -1 first, so -1 marks a step with
    /// no data row.
    /// </summary>
    private int[,] achiecementArray = new int[achiecementGroupMax, achiecementGroupStepMax];
    public string[] AchievementNames = new string[] {
        "每日任务",
        "新手任务",
        "进阶任务",
        "高手任务",
        "挑战任务",
        "达人任务"
    };
    /// <summary>
    /// Number of data rows, read in Init; rows are numbered from 1 to DataCount inclusive.
    /// </summary>
    private int DataCount;
    /// <summary>
    /// Ids from the player's already-taken list; Check skips them, so their stored progress is left
    /// unchanged.
    /// </summary>
    private HashSet<int> achievementAlreadyDone = new HashSet<int>();
    private const int achiecementGroupMax = 12;
    private const int achiecementGroupStepMax = 4;
    /// <summary>
    /// The current daily ids from PlayerData; the position k of an id here is the index of its
    /// stored progress in the MeiRi state.
    /// </summary>
    private int[] meiriAchieveIds;
    private int[] totalAchieveIds;
    

    /// <summary>
    /// Applies an event of the given type with amount num. Finds the first row whose group equals
    /// the type's enum value, then treats the following rows as its steps: with j from 1 to 3 the
    /// id is i + j - 1, so if row 5 is the group's first row, steps 1 and 2 map to ids 5 and 6. The
    /// walk stops at the first step whose target cell is -1.
    /// </summary>
    public void Check(AchievementType type, int num)
    {
        for (var i = 1; i <= this.DataCount; i++)
        {
            if (AchievementData.Instance.GetGroup(i) == (int)type)
            {
                for (var j = 1; j < achiecementGroupStepMax; j++)
                {
                    if (this.achiecementArray[(int)type,j] == -1)
                    {
                        break;
                    }
                    var id = i + j - 1;
                    if (this.achievementAlreadyDone.Contains(id))
                    {
                        continue;
                    }
                    var achievementCheckType = AchievementData.Instance.GetCheckType(id);float progress = 0;
                    // Check type 1 covers daily ids: nothing is written when meiriAchieveIds is
                    // null or does not contain the id.
                    switch (achievementCheckType)
                    {
                        case 1:
                            if (this.meiriAchieveIds != null)
                            {
                                for (var k = 0; k < this.meiriAchieveIds.Length; k++)
                                {
                                    if (this.meiriAchieveIds[k] == id)
                                    {
                                        progress = SingletonBase<PlayerData>.Instance.GetMeiRiState(k);
                                        // Accumulating types add num to the stored value (stored
                                        // 3, num 2 gives 5); the other types pass num alone,
                                        // replacing it (stored 3, num 2 gives 2), subject to the
                                        // limits in UpdateMeiriState.
                                        if (this.IsAddNum(type))
                                        {
                                            progress += num;
                                            this.UpdateMeiriState(id, k, progress);
                                        }
                                        else
                                        {
                                            this.UpdateMeiriState(id, k, num);
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:

                            break;
                        case 3:
                           
                            break;
                        case 4:
                            
                            break;
                        case 5:
                           
                            break;
                        case 6:
                          
                            break;
                        default:
                            break;
                    }
                }
                // Only the first row of the matching group starts the walk; its later rows are
                // reached through i + j - 1, not through the outer loop.
                break;
            }
        }
    }

    private void Start()
    {
        // Keeps the manager object alive across scene loads.
        UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
    }

    /// <summary>
    /// Resets the whole table before filling it, so steps without a row keep -1 and earlier targets
    /// do not linger. Each row's group and step index the table, so they must stay below 12 and 4.
    /// The player's taken ids and daily ids are reloaded last, and Check reads both.
    /// </summary>
    public override void Init()
    {
        for (var i = 0; i < achiecementGroupMax; i++)
        {
            for (var j = 0; j < achiecementGroupStepMax; j++)
            {
                this.achiecementArray[i,j] = -1;
            }
        }

        this.DataCount = AchievementData.Instance.GetDataRow();
        for (var i = 1; i <= this.DataCount; i++)
        {
            achiecementArray[AchievementData.Instance.GetGroup(i), AchievementData.Instance.GetStep(i)] = AchievementData.Instance.GetTargetNum(i);
        }
        this.InitPlayerData();

        this.meiriAchieveIds = SingletonBase<PlayerData>.Instance.GetMeiRiAchievementIds();
    }

    /// <summary>
    /// Public entry that re-runs Init, rebuilding the target table and reloading the player state.
    /// </summary>
    public void InitData()
    {
        this.Init();
    }

    private void InitPlayerData()
    {
        // Cleared first so repeated calls keep no ids from earlier player data; a null list leaves
        // the set empty.
        this.achievementAlreadyDone.Clear();
        int[] meiRiAlreadyGet = SingletonBase<PlayerData>.Instance.GetMeiRiAlreadyGet();
        if (meiRiAlreadyGet != null)
        {
            for (var i = 0; i < meiRiAlreadyGet.Length; i++)
            {
                this.achievementAlreadyDone.Add(meiRiAlreadyGet[i]);
            }
        }
    }

    /// <summary>
    /// Returns false for the listed daily types, whose num replaces the stored progress; every
    /// other type adds num to it.
    /// </summary>
    private bool IsAddNum(AchievementType type)
    {
      switch (type) {
		case AchievementType.Meiri_SingleboardScore:
		case AchievementType.Meiri_SingleboardGetCoin:
		case AchievementType.Meiri_SingleboardDistabce:
		case AchievementType.Meiri_SingleboardPassMustKill:
		case AchievementType.Meiri_SingleboardGetJewel:
		case AchievementType.Meiri_UpgradePlayerCount:
		case AchievementType.Meiri_UpgradeSkillCount:
		case AchievementType.Meiri_UpgradeScoreount:
			return false;
		default:
			return true;
		}
    }
    /// <summary>
    /// Writes progress only while the stored value is below the target, and caps it at the target.
    /// With target 10, stored 8 and num 12 stores 10, and once 10 is stored later calls change
    /// nothing. For replacing types a smaller num can lower a value still under target: stored 7
    /// with num 3 stores 3.
    /// </summary>
    public void UpdateMeiriState(int id, int index, float num)
    {
        float target = AchievementData.Instance.GetTargetNum(id);
        float storedProgress = SingletonBase<PlayerData>.Instance.GetMeiRiState(index);
        if (storedProgress < target)         
            {
             if (num >= target)
             {
                    SingletonBase<PlayerData>.Instance.SetMeiRiState(index, target);
             }
             else
             {
                    SingletonBase<PlayerData>.Instance.SetMeiRiState(index, num);
             }
	    }
    }


  /// <summary>
  /// Chooses three daily ids, one from each pool, or the fixed ids 4, 23 and 27 when isFirst is
  /// set, then saves them with zeroed states and a null already-taken list.
  /// </summary>
  public void CreatRandomMeiRiAchieve(bool isFirst = false)
	{
		// The first eight entries of the pools line up by position as 3k+1, 3k+2 and 3k+3; the
		// third pool also ends with 25, 26 and 27.
		List<int> firstPool = new List<int>
		{
			
			1,
			4,
			7,
			10,
			13,
			16,
			19,
			22
		}, secondPool = new List<int>
		{
			
			2,
			5,
			8,
			11,
			14,
			17,
			20,
			23
		}, thirdPool = new List<int>
		{
			
			3,
			6,
			9,
			12,
			15,
			18,
			21,
			24,
			25,
			26,
			27
		};
		List<List<int>> pools = new List<List<int>>();
		pools.Add(firstPool);
		pools.Add(secondPool);
		pools.Add(thirdPool);
		int[] pickedIds = new int[3];
		// Five zero values passed to SetMeiRiState to clear stored progress.
		float[] clearedStates = new float[5];
		int index = 0;
		if (isFirst)
		{
			pickedIds[0] = 4;
			pickedIds[1] = 23;
			pickedIds[2] = 27;
		}
		else
		{
			for (int i = 0; i < 3; i++)
			{
				// Integer Random.Range excludes its upper bound, so index is always a valid
				// position in pools[i].
				index = UnityEngine.Random.Range(0, pools[i].Count);
				// Removing the same index from each later pool drops the picked entry's column:
				// index 2 in the first pool gives 7 and removes 8 and 9, so the three ids come
				// from different columns.
				for (int j = 1; j + i < 3; j++)
				{
					pools[i + j].RemoveAt(index);
				}
				pickedIds[i] = pools[i][index];
			}
		}
		// Only PlayerData is updated; meiriAchieveIds and achievementAlreadyDone in this object
		// stay as they were until Init runs again.
		SingletonBase<PlayerData>.Instance.SetMeiRiAchievementIds(pickedIds);
           SingletonBase<PlayerData>.Instance.SetMeiRiState(clearedStates);
        SingletonBase<PlayerData>.Instance.SetMeiRiAlreadyGet(null);

	}

    /// <summary>
    /// Handler signature for AchievementChange, carrying a count.
    /// </summary>
    public delegate void AchievementChangeHandler(int count);
}

/// <summary>
/// Check casts these values to int, compares them with data-row groups and uses them as a table
/// row, so declaration order fixes each value; inserting or reordering members changes which group
/// an event reaches.
/// </summary>
public enum AchievementType
{
    //每日成就
    Meiri_SingleboardScore,
    Meiri_SingleboardGetCoin,
    Meiri_SingleboardDistabce,
    Meiri_SingleboardPassMustKill,
    Meiri_EffectiveChuixue,
    Meiri_SingleboardGetJewel,
    Meiri_SingleboardAct,
    Meiri_PassPlot,
    Meiri_UpgradeMoneyCount,
    Meiri_UpgradePlayerCount,
    Meiri_UpgradeSkillCount,
    Meiri_UpgradeScoreount,
    Meiri_FinishQuestion,
    Meiri_Share,
    Meiri_GetItem,
    Meiri_TotalUsePropCount,

    //新手成就
    Beginner_ScoreCount,
    Beginner_CoinCount,
    Beginner_DistanceCount,
    Beginner_PassMustKill,
    Beginner_HitterCount,
    Beginner_GetJewel,
    Beginner_UseAbility,
    Beginner_PassPlot,
    Beginner_UpgradeMoney,
    Beginner_UpgradePlayer,
    Beginner_UpgradeSkill,
    Beginner_UpgradeScore,
    Beginner_FinishQuestion,
    Beginner_ShareCount,
    Beginner_GetItemCount,
    Beginner_OwnFriendCount,

    //进阶成就
    Advance_SingleboardScore,
    Advance_SingleboardCoin,
    Advance_SingleboardDistance,
    Advance_PassMustKill,
    Advance_SignleHitter,
    Advance_GetJewelCount,
    Advance_UseAbilityCount,
    Advance_PassPlot,
    Advance_UpgradeMoney,
    Advance_UpgradePlayer,
    Advance_UpgradeSkill,
    Advance_UpgradeScore,
    Advance_FinishQuestion,
    Advance_ShareOk,
    Advance_GetItemCount,
    Advance_FindWorldInMap,

    //高手成就
    Master_SingleboardScore,
    Master_SingleboardCoin,
    Master_SingleboardDistance,
    Master_PassMustKill,
    Master_SignleHitter,
    Master_GetJewelCount,
    Master_UseAbilityCount,
    Master_PassPlot,
    Master_UpgradeMoney,
    Master_UpgradePlayer,
    Master_UpgradeSkill,
    Master_UpgradeScore,
    Master_FinishQuestion,
    Master_ShareOk,
    Master_GetItemCount,
    Master_FindWorldInMap,

    //达人成就
    Senior_FinishAllGetDiamon,
    Senior_GoCheckIn,
    //试炼场
    Chanllenge_SimpleMain,
    Chanllenge_NormalAcheive,
    Chanllenge_DifficultAcheive,
    Chanllenge_SimpleSeven,
    Chanllenge_NormalSeven,
    Chanllenge_DifficultSeven,
    //商店
    Shop_BuyMoney,
    Shop_BuyJewel,
    Shop_Vip,

    //试用武将
    Senior_LookTrainees,
    //购买体力
    Senior_BuyStrength,
    //观看视频
    Senior_LookAd,
    //首冲
    Senior_MoreFirst,

    //购买皮肤
    Senior_PifuAllSuo,
    //分享微信
    Senior_ShareWx,
    //分享新浪
    Senior_ShareWeibo,
    //升级武将
    Senior_UpLevelHero,
    //连续签到
    Senior_Qiandao,
    //分享QQ
    Senior_ShareQQ,
    //分享QQ空间
    Senior_ShareQQzone,
    //竞技场挑战次数
    Senior_LookGamble,
    //竞技场连胜次数
    Senior_WinGamble,


    //每日任务
    Solo,
    SwitchTrainees,
    BuySpirit,
    FriendCount,
    OpenBox,
    RushToHell,
    ShopCount,
    BeatCount,
    FateBreak,
    FateChase,
    BlackChanllege,
    SingleLead,
    MallFashion,
    Rank,
    TipOffLevel,
    LookMarket,
    PowerAchieve,
    OpenPlatform,
    Cultivate,
    Redwallet

}
