/*
 * A pooled road segment that, on Init, stores its road type and group, derives its scene type and
 * spawns one decoration group from the road pool as its child. Reset sends every tracked
 * decoration back to the pool and empties the lists. CreateRoadManage calls Init after spawning
 * the segment and Reset before despawning it.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 直线道路类
/// </summary>
public class StraightRoad : RoadBase
{
    /// <summary> 路面物体池 </summary>
    private SpawnPool sceneObjPool;

    /// <summary> 建筑物名称 </summary>
    private string buildingName;

    /// <summary> 建筑物 </summary>
    private Transform buildingTran;
    /// <summary> 建筑物集合 </summary>
    private List<Transform> buildList = new List<Transform>();

    /// <summary> 路灯集合 </summary>
    private List<Transform> roadLampList = new List<Transform>();

    private bool isOpen;

    private int eachRoadBuildingNum = 1;

	public override void Init(RoadType roadType, string roadGroup, bool isOpen)
    {
        this.roadType = roadType;
        this.isOpen = isOpen;
        this.roadGroup = roadGroup;

        // 设置场景类型
        sceneType = JudgeSceneType(roadType);

        if (sceneObjPool == null)
        {
			// The pool is fetched once and kept, since the same instance is spawned again after
			// each Reset.
			sceneObjPool = PoolManager.Pools["RoadPool"];
        }

        buildList.Clear();
        roadLampList.Clear();
		// 随机创建建筑物
        CreateRandomBuilding();
    }

    public override void Reset()
    {
        // 建筑物
        for (int i = 0; i < buildList.Count; i++)
        {
            sceneObjPool.Despawn(buildList[i]);
        }
        buildList.Clear();

        // 灯柱
        for (int i = 0; i < roadLampList.Count; i++)
        {
            sceneObjPool.Despawn(roadLampList[i]);
        }
        roadLampList.Clear();
    }

    /// <summary>
    /// 随机创建建筑物
    /// </summary>
    public void CreateRandomBuilding()
    {
        if (isOpen)
        {
            // Open segments use group 99, so the roadGroup passed in, such as the empty string
            // from RandomCreateRoad, plays no part here: a forest segment gets ForestGroup_99.
            int openGroupSuffix = 99;
			
			switch (sceneType)
			{
			case SceneType.Forest:
				buildingName = "ForestGroup_" + openGroupSuffix;
				break;
			case SceneType.Desert:
				buildingName = "DesertGroup_" + openGroupSuffix;
				break;
			}

        }
        else
        {
            // 每种道路只有一条一套的装饰物
            for (int i = 0; i < eachRoadBuildingNum; i ++)
            {
				    // Otherwise the name comes from roadGroup, so a DesertCliff segment in group 3
				    // gets DesertGroup_3; the loop runs once and only sets the name.
				    switch (roadType)
				    {
					    case RoadType.ForestStraight:
						    case RoadType.ForestBamboo:
					        case RoadType.FToDStraight:
					    case RoadType.ForestKarst:
						    buildingName = "ForestGroup_" + roadGroup;
						    break;
					    case RoadType.DesertStraight:
						    case RoadType.DToFStraight:
					        case RoadType.DesertCactus:
					        case RoadType.DesertCliff:
						    buildingName = "DesertGroup_" + roadGroup;
						    break;
				    }
            }
        }

        // The group sits at the segment's own origin and is tracked so that Reset can return it.
        buildingTran = sceneObjPool.Spawn(buildingName, this.transform);
        buildingTran.localPosition = Vector3.zero;
        buildList.Add(buildingTran);
    }

	/// <summary>
	/// 判断路类型对应内容类型
	/// </summary>
	/// <param name="roadType">路面类型</param>
	/// <returns>场景类型</returns>
	private SceneType JudgeSceneType(RoadType roadType)
	{
		// DToFStraight is not listed here and gets Forest through default.
		switch (roadType)
		{
		case RoadType.ForestStraight:
			case RoadType.ForestBamboo:
			case RoadType.FToDStraight:
			case RoadType.ForestKarst:
			return SceneType.Forest;
		case RoadType.DesertStraight:
			case RoadType.DesertCactus:
			case RoadType.DesertCliff:
			case RoadType.OutskritBridge:
			return SceneType.Desert;
		default:
			return SceneType.Forest;
		}
	}
}
