/*
 * Spawns prompt arrows that follow a target, allowing one mission arrow per road lane and any
 * number of danger arrows. A mission arrow claims its lane's flag by x position before it spawns.
 * Recycle must be called to clear that flag and despawn the arrow, or the lane stays blocked.
 */
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 任务提示管理器
/// </summary>
public class MissionPromptCheckManager : MonoBehaviour
{
	public static MissionPromptCheckManager Instace;
	private SpawnPool itemPool;
	//用来判断前方道路是否存在阳光提示的箭头
	private bool[] isExistArrow = new bool[3] { false, false, false };
	private Transform[] arrowTranArray = new Transform[3];

	void Start()
	{
		// The singleton is only set once Start runs, and ItemPool must already be registered with
		// PoolManager by then.
		Instace = this;
		itemPool = PoolManager.Pools["ItemPool"];
	}

	/// <summary>
	/// 显示阳光提示
	/// </summary>
	/// <param name="offset">箭头的偏移量</param>
	/// <param name="target">需要追踪的目标</param>
	public void ShowMissionPrompt(Vector3 offset, Transform target)
	{
		if (CheckRoadisExistArrow(target.position + offset) == true) return;
		Transform arrow = itemPool.Spawn("TargetArrow");
		arrow.GetComponent<ArrowEffect>().FollowTarget(target, offset);
	}

	/// <summary>
	/// 显示危险提示
	/// </summary>
	/// <param name="offset">箭头的偏移量</param>
	/// <param name="target">需要追踪的目标</param>
	public void ShowDangerPrompt(Vector3 offset, Transform target)
	{
		Transform arrow = itemPool.Spawn("DangerArrow");
		arrow.GetComponent<ArrowEffect>().FollowTarget(target, offset);
	}

	/// <summary>
	/// 判断对应道路是否有箭头提示存在
	/// </summary>
	/// <param name="pos">箭头的位置坐标</param>
	private bool CheckRoadisExistArrow(Vector3 pos)
	{
		// Lanes split on x: below -1 is left, -1 up to 1 is middle, and 1 and above is right. For
		// a target at x = -2, the first call claims lane 0 and returns false, and later calls
		// return true until Recycle clears it. A NaN x fails every test and reaches the final
		// false without claiming a lane.
		if (pos.x < -1) //左侧
		{
			if (isExistArrow[0] == true) return true;
			else
			{
				isExistArrow[0] = true;
				return false;
			}
		}
		else if (pos.x >= -1 && pos.x < 1f) //中间
		{
			if (isExistArrow[1] == true) return true;
			else
			{
				isExistArrow[1] = true;
				return false;
			}
		}
		else if (pos.x >= 1f) //右侧
		{
			if (isExistArrow[2] == true) return true;
			else
			{
				isExistArrow[2] = true;
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// 删除对应的道路箭头存在标识
	/// </summary>
	private void DeleteArrowFlag(Transform target)
	{
		// The lane is taken from the recycled arrow's current x, using the same bounds as the
		// check.
		Vector3 pos = target.position;

		if (pos.x < -1f) //左侧
		{
			isExistArrow[0] = false;
		}
		else if (pos.x >= -1f && pos.x < 1f) //中间
		{
			isExistArrow[1] = false;
		}
		else if (pos.x >= 1f) //右侧
		{
			isExistArrow[2] = false;
		}
	}

	/// <summary>
	/// 回收箭头
	/// </summary>
	public void Recycle(Transform tran)
	{
		DeleteArrowFlag(tran);
		itemPool.Despawn(tran);
	}
}
