using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Streams the item groups. A group is the pooled prefab "ItemGroup_" + its ItemGroupData id; it is
/// laid on its own road segments (one per road group suffix), right after the previous group, and
/// is recycled with those segments once the runner leaves it.
/// </summary>
public class CreateItemGroupManage : MonoSingletonBase<CreateItemGroupManage>
{
	/// <summary> 道具组物体池 </summary>
	private SpawnPool itemPool;

	/// <summary> 第一个道具组id，-1 表示还没选 </summary>
	private int firstItemGroupId = -1;

	/// <summary> 在场道具组和它们的路面 </summary>
	private Dictionary<Transform, List<Transform>> groupRoadDict = new Dictionary<Transform, List<Transform>>();

	/// <summary> 道具组实例上的道具；池子复用实例，所以每个实例只取一次 </summary>
	private Dictionary<Transform, ItemBase[]> groupItemDict = new Dictionary<Transform, ItemBase[]>();

	private bool isWin;

	public override void Init()
	{
		if (itemPool == null)
		{
			itemPool = PoolManager.Pools["ItemPool"];
		}
		isWin = false;
		groupRoadDict.Clear();
		groupItemDict.Clear();

		CreateItemGroup(GetFirstItemGroupId());
		// The next run picks its own first group.
		firstItemGroupId = -1;
	}

	/// <summary>
	/// Picks the first group once, so CreateRoadManage (which asks before Init) and Init agree.
	/// </summary>
	public int GetFirstItemGroupId()
	{
		if (firstItemGroupId < 0)
		{
			firstItemGroupId = GetRandomItemGroupId();
		}
		return firstItemGroupId;
	}

	/// <summary>
	/// 进入道具组时生成下一个随机道具组
	/// </summary>
	public void CreateRandomItemGroup()
	{
		// Nothing more is laid once the level is won.
		if (isWin)
		{
			return;
		}
		CreateItemGroup(GetRandomItemGroupId());
	}

	/// <summary>
	/// 离开道具组时回收道具组和它的路面
	/// </summary>
	public void RemoveItemGroup(Transform groupRoot)
	{
		List<Transform> roadList;
		if (!groupRoadDict.TryGetValue(groupRoot, out roadList))
		{
			return;
		}
		groupRoadDict.Remove(groupRoot);

		ItemBase[] items = groupItemDict[groupRoot];
		for (int i = 0; i < items.Length; i++)
		{
			items[i].Reset();
		}
		itemPool.Despawn(groupRoot);

		for (int i = 0; i < roadList.Count; i++)
		{
			CreateRoadManage.Instance.CheckAndRemoveRoad(roadList[i]);
		}
	}

	public void Win()
	{
		isWin = true;
	}

	/// <summary> Ids run from 1 to the table's row count. </summary>
	private int GetRandomItemGroupId()
	{
		return Random.Range(1, ItemGroupData.Instance.GetDataRow() + 1);
	}

	private void CreateItemGroup(int itemGroupId)
	{
		Transform groupTran = itemPool.Spawn("ItemGroup_" + itemGroupId);
		ItemGroup itemGroup = groupTran.GetComponent<ItemGroup>();

		// The group is as long as its road: one segment per road group suffix. The segments are
		// raised by the group's height.
		float groupLength = ItemGroupData.Instance.GetRoadGroups(itemGroupId).Length * RoadConst.RoadEachLength;
		List<Transform> allRoads = CreateRoadManage.Instance.RoadList;
		int roadCount = CreateRoadManage.Instance.CreateRoad(ItemGroupData.Instance.GetRoadType(itemGroupId), groupLength, itemGroupId, itemGroup.height);
		List<Transform> groupRoads = allRoads.GetRange(allRoads.Count - roadCount, roadCount);

		// The group starts where its first segment starts.
		groupTran.position = groupRoads[0].position;
		groupRoadDict[groupTran] = groupRoads;

		ItemBase[] items;
		if (!groupItemDict.TryGetValue(groupTran, out items))
		{
			items = groupTran.GetComponentsInChildren<ItemBase>();
			groupItemDict[groupTran] = items;
		}
		for (int i = 0; i < items.Length; i++)
		{
			items[i].itemGroup = itemGroup;
			items[i].Init();
		}
	}
}
