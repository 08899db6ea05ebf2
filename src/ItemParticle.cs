/*
 * After 0.1 seconds, spawns a "TipItem" from the given pool and shows the tip type and count on
 * it. After 1.3 more seconds, returns this object to TipPoolManager.
 */
using UnityEngine;
using System.Collections;

public class ItemParticle : MonoBehaviour {
	private Transform TipTran;
	private PathologicalGames.SpawnPool TipObjPool;
	TipType tipType;
	int ItemNum;
	public void PlayParticle(TipType type,int num,PathologicalGames.SpawnPool tipsPooll)
	{
		tipType=type;
		ItemNum=num;
		TipObjPool=tipsPooll;
		StartCoroutine(DelayEffect());
	}

	IEnumerator DelayEffect()
	{
		yield return new WaitForSeconds(0.1f);
		TipTran=TipObjPool.Spawn("TipItem");
		TipTran.GetComponent<TipItemData>().Show(tipType,ItemNum,new Vector3(0,120,0));
		yield return new WaitForSeconds(1.3f);
		TipPoolManager.Instance.Recycle(transform);
	}
}
