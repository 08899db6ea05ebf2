using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class CollectEffectManager : MonoBehaviour {
	public static CollectEffectManager Instance;
	private SpawnPool itemPool;
	List<Transform> coinList=new List<Transform>();
	int maxNum = 7;
	void Start(){
		Instance = this;
		itemPool = PoolManager.Pools["ItemPool"];
	
		coinList.Clear();
	}
	
	/// <summary>
	/// Flies one collect effect from the pool; while maxNum are already flying, no more is added.
	/// </summary>
	public void Place(string name,Vector3 pos){
		if(coinList.Count >= maxNum){
			return;
		}
		Transform effect = itemPool.Spawn(name);
		effect.position = pos;
		coinList.Add(effect);
		effect.GetComponent<CollectEffect>().AnimEffectBezier();
	}
	
	/// <summary>
	/// Despawn happens even for transforms not in coinList; the list removal is only bookkeeping.
	/// </summary>
	public void Recycle(Transform tran){
		itemPool.Despawn(tran);
		if(coinList.Contains(tran)){
			coinList.Remove(tran);
		}
	}
	
}
