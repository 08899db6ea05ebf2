using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Spawns the HUD's short-lived effects from the "TipPool" pool under this object: the "+N" tips,
/// the charge particles that fly to the energy meter, and the special-event banner; each hands
/// itself back through Recycle.
/// </summary>
public class TipPoolManager : MonoBehaviour
{
	/// <summary> 充能粒子颜色 </summary>
	public enum CNParticleType
	{
		Red,
		Blue
	}

	public static TipPoolManager Instance;

	[HideInInspector]
	public SpawnPool TipObjPool;

	/// <summary> 红、蓝充能粒子的材质 </summary>
	public Material redChongNengMaterial;
	public Material blueChongNengMaterial;

	/// <summary> 同时飞行的充能粒子上限 </summary>
	private const int MaxChongNengCount = 3;
	/// <summary> 正在飞行的充能粒子 </summary>
	private List<Transform> chongNengList = new List<Transform>();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		TipObjPool = PoolManager.Pools["TipPool"];
	}

	/// <summary>
	/// 显示 "+N" 提示：ItemParticle 稍后生成 TipItem
	/// </summary>
	public void StringShow(TipType type, int num)
	{
		Transform particleTran = TipObjPool.Spawn("ItemParticle", transform);
		particleTran.GetComponent<ItemParticle>().PlayParticle(type, num, TipObjPool);
	}

	/// <summary>
	/// 生成飞向能量条的充能粒子
	/// </summary>
	public void SpawnChongNeng(CNParticleType type)
	{
		// A burst of pickups shows a few particles, not one per pickup.
		if (chongNengList.Count >= MaxChongNengCount)
		{
			return;
		}
		Transform chongNengTran = TipObjPool.Spawn("TipsChongNeng", transform);
		Material material = type == CNParticleType.Red ? redChongNengMaterial : blueChongNengMaterial;
		chongNengTran.GetComponent<TipsChongNeng>().PlayParticle(material);
		chongNengList.Add(chongNengTran);
	}

	public void RemoveChongNengInList(Transform tran)
	{
		chongNengList.Remove(tran);
	}

	/// <summary>
	/// 显示特殊事件横幅
	/// </summary>
	public void ShowSpecialEventsText(ItemType type)
	{
		Transform eventTran = TipObjPool.Spawn("SpecialEventsItem", transform);
		eventTran.GetComponent<SpecialEventsItem>().ShowText(type);
	}

	public void Recycle(Transform tran)
	{
		TipObjPool.Despawn(tran);
	}
}
