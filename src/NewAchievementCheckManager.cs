using UnityEngine;

/// <summary>
/// One-time achievements (NewAchievementData), kept in PlayerData's slots: each slot holds the
/// id of its current tier (family*100 + tier 1..3), its progress, whether it can be claimed (state
/// 1) and, once the last tier is claimed, that tier's id in AreadyIsGet.
/// </summary>
public class NewAchievementCheckManager : MonoSingletonBase<NewAchievementCheckManager>
{
	/// <summary>
	/// Marks the slots whose progress has reached their target as claimable.
	/// </summary>
	public override void Init()
	{
		int[] ids = SingletonBase<PlayerData>.Instance.GetNewAchievementIds();
		for (int i = 0; i < ids.Length; i++)
		{
			UpdateState(i, ids[i]);
		}
	}

	/// <summary>
	/// Reports a value for every unfinished slot of that check type. Cumulative achievements
	/// are given the running total (heroes owned, skills at full level) and take it; the others
	/// count one run and keep their best.
	/// </summary>
	public void Check(NewAchievementType type, int value)
	{
		int[] ids = SingletonBase<PlayerData>.Instance.GetNewAchievementIds();
		for (int i = 0; i < ids.Length; i++)
		{
			if (SingletonBase<PlayerData>.Instance.GetNewAchievementAreadyIsGet(i) != 0
				|| NewAchievementData.Instance.GetCheckType(ids[i]) != (int)type)
			{
				continue;
			}
			int curNum = (int)SingletonBase<PlayerData>.Instance.GetNewAchievementCurrentNum(i);
			if (NewAchievementData.Instance.IsCumulative(ids[i]))
			{
				curNum = value;
			}
			else
			{
				curNum = Mathf.Max(curNum, value);
			}
			SingletonBase<PlayerData>.Instance.SetNewAchievementCurrentNum(i, curNum);
			UpdateState(i, ids[i]);
		}
	}

	/// <summary>
	/// A new player's achievements: every slot back at its first tier with no progress.
	/// </summary>
	public void CreateAchievement()
	{
		int[] ids = SingletonBase<PlayerData>.Instance.GetNewAchievementIds();
		for (int i = 0; i < ids.Length; i++)
		{
			SingletonBase<PlayerData>.Instance.SetNewAchievementIds(i, ids[i] / 100 * 100 + 1);
			SingletonBase<PlayerData>.Instance.SetNewAchievementCurrentNum(i, 0);
			SingletonBase<PlayerData>.Instance.SetNewAchievementState(i, 0);
			SingletonBase<PlayerData>.Instance.SetNewAchievementAreadyIsGet(i, 0);
		}
	}

	void UpdateState(int index, int id)
	{
		bool canGet = SingletonBase<PlayerData>.Instance.GetNewAchievementAreadyIsGet(index) == 0
			&& SingletonBase<PlayerData>.Instance.GetNewAchievementCurrentNum(index) >= NewAchievementData.Instance.GetTargetNum(id);
		SingletonBase<PlayerData>.Instance.SetNewAchievementState(index, canGet ? 1 : 0);
	}
}
