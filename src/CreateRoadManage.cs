/*
 * Keeps a queue of pooled road segments laid end to end along local z. Init spawns the starting
 * segments, and CreateRoad(RoadType, float, int) extends the road by whole segments for an item
 * group. The string overload places each segment at NextRoadPos and then moves NextRoadPos forward
 * by one RoadEachLength. CheckAndRemoveRoad and RemoveRoad return segments to the pool, and
 * curRoadLength tracks the length of road held in RoadList.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;


public class CreateRoadManage : MonoSingletonBase<CreateRoadManage>
{
    /// <summary> 当前路面长度 </summary>
    public float curRoadLength;
    public float roadLengthTemp;
    /// <summary> 路面集合列表 </summary>
    [HideInInspector]
    public List<Transform> RoadList = new List<Transform>();

    /// <summary>
    /// Two segment lengths behind the origin, so the three starting segments sit at z = -2L, -L and
    /// 0, and the next segment begins at z = L.
    /// </summary>
    private static Vector3 BeginRoadPos = new Vector3(0, 0, -2 * RoadConst.RoadEachLength);

    /// <summary> 每次创建下条路的位置 </summary>
    private Vector3 NextRoadPos = BeginRoadPos;
    /// <summary> 每次创建下条路的方向 </summary>
    private Vector3 NextRoadRotate = Vector3.zero;
    [HideInInspector]
    public int randomIndex;

	private SpawnPool SceneObjPool;
    // 随机路面的名称
    private int RandomType;
    private Transform RoadTran;
    private Transform RoadParent;

    /// <summary>
    /// Inits this instance.
    /// </summary>
    public override void Init()
    {
        RoadParent = transform;
        if (SceneObjPool == null)
        {
			SceneObjPool = PoolManager.Pools["RoadPool"];
        }

        // 第一次起初生成的路有3段：
        // 1.新手、武境、不是新手武境

        // 判断是否为新手状态
        if (SingletonBase<PlayerData>.Instance.GetNewPlayerState())
        {
            RandomCreateRoad(RoadType.ForestStraight, true);
            RandomCreateRoad(RoadType.ForestStraight, true);
            RandomCreateRoad(RoadType.ForestStraight, true);
        }
        // 判断是否为武境状态
        else if (GameData.Instance.IsWuJingMode)
        {
            RandomCreateRoad(RoadType.ForestStraight, true);
            RandomCreateRoad(RoadType.ForestStraight, true);
            RandomCreateRoad(RoadType.ForestStraight, true);
        }
        else
        {
			int level = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
			// At level 99 or above no starting segment is made, so RoadList stays empty and
			// curRoadLength becomes 0.
			if (level < 99)
            {
				int curItemGroupId = CreateItemGroupManage.Instance.GetFirstItemGroupId();

				RoadType roadType = ItemGroupData.Instance.GetRoadType(curItemGroupId);
				RandomCreateRoad(roadType, true);
				RandomCreateRoad(roadType, true);
				RandomCreateRoad(roadType, true);
            }
        }

        // The length counts the starting segments, which RemoveRoad takes off again; the count is
        // reset.
        curRoadLength = RoadList.Count * RoadConst.RoadEachLength;
        roadNum = 0;
    }

    /// <summary>
    /// 随机生成路面
    /// </summary>
    public void RandomCreateRoad(RoadType type, bool isOpen, float height=0)
    {
        // The string overload does not change curRoadLength; Init sets it afterwards from the list
        // count.
        CreateRoad(type, string.Empty, height, isOpen);
    }


	private int roadNum;
	/// <summary>
	/// 根据路有组创建路面
	/// </summary>
	/// <param name="curItemGroupLength">生成长度</param>
	/// <param name="itemGroupId">传入的（Item or DarkItem)路有组</param>
	/// <returns>生成路的数量</returns>
	public int CreateRoad(RoadType roadType, float curItemGroupLength, int itemGroupId, float height = 0, bool isOpen = false)
	{
		roadLengthTemp = 0;
		roadNum = 0;

		// 根据传进来的itemGroupId获取路面组
		string[] roadGroup = ItemGroupData.Instance.GetRoadGroups(itemGroupId);

		// 生成路面总长度小于路面组生成长度时
		while (roadLengthTemp < curItemGroupLength)
		{
			CreateRoad(roadType, roadGroup[roadNum], height, isOpen);
			curRoadLength += RoadConst.RoadEachLength;
			roadLengthTemp += RoadConst.RoadEachLength;
			roadNum ++;
		}

		return roadNum;
	}

    public void CreateRoad(RoadType roadType, string roadGroup, float height, bool isOpen)
    {
        // The forest types share one prefab, the desert types and OutskritBridge share another,
        // and each transition type has its own. Each case places the segment at NextRoadPos and
        // moves NextRoadPos forward by one length.
        switch (roadType)
        {
        // 森林
        case RoadType.ForestStraight:
        case RoadType.ForestBamboo:
        case RoadType.ForestKarst:
            RoadTran = SceneObjPool.Spawn("ForestStraightRoad", RoadParent);
            RoadTran.localPosition = NextRoadPos;
            RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
            NextRoadPos += new Vector3(0, 0, RoadConst.RoadEachLength);
            break;
        // 沙漠
        case RoadType.DesertStraight:
        case RoadType.DesertCactus:
        case RoadType.DesertCliff:
        case RoadType.OutskritBridge:
			RoadTran = SceneObjPool.Spawn("DesertStraightRoad", RoadParent);
            RoadTran.localPosition = NextRoadPos;
            RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
            NextRoadPos += new Vector3(0, 0, RoadConst.RoadEachLength);
            break;
		case RoadType.DToFStraight:
			RoadTran = SceneObjPool.Spawn("DToFStraightRoad", RoadParent);
			RoadTran.localPosition = NextRoadPos;
			RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
			NextRoadPos += new Vector3(0, 0, RoadConst.RoadEachLength);
			break;
		case RoadType.FToDStraight:
			RoadTran = SceneObjPool.Spawn("FToDStraightRoad", RoadParent);
			RoadTran.localPosition = NextRoadPos;
			RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
			NextRoadPos += new Vector3(0, 0, RoadConst.RoadEachLength);
			break;
        }
		// 初始化创建的路面
        RoadTran.GetComponent<RoadBase>().Init(roadType, roadGroup, isOpen);
		// 添加偏移
        Vector3 pos = RoadTran.localPosition;
        // The height offset applies only to this segment; NextRoadPos is unchanged, so the next
        // segment starts at base height.
        RoadTran.localPosition = new Vector3(pos.x, pos.y + height, pos.z);

		// 新增创建的路面到路面列表
        RoadList.Add(RoadTran);
    }

    /// <summary>
    /// 检查回收路面
    /// </summary>
    /// <param name="roadTran"></param>
    public void CheckAndRemoveRoad(Transform roadTran)
    {
        // 主要控制在换场景时路面回不去问题
        if (RoadList[0].name.CompareTo(roadTran.name) != 0)
        {
            // If the front segment is not the one passed in, the front segment goes first, so one
            // call can return two segments to the pool.
            RemoveRoad(RoadList[0]);
        }
        RemoveRoad(roadTran);
    }

    public void RemoveRoad(Transform roadTran)
    {
        // Nothing is removed after a win, in the new-player state or before the run starts.
        if (GameData.Instance.isWin || SingletonBase<PlayerData>.Instance.GetNewPlayerState() || !GameData.Instance.isStartRun)
        {
            return;
        }
        if (RoadList.Contains(roadTran))
        {
			// Decorations go back to the pool before the segment itself, and the Contains check
			// makes a second removal of the same segment do nothing.
			roadTran.GetComponent<RoadBase>().Reset();

            curRoadLength -= RoadConst.RoadEachLength;
            SceneObjPool.Despawn(roadTran);
            RoadList.Remove(roadTran);
        }
    }

}
