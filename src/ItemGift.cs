/*
 * On player contact, despawns itself to the item pool, opens the payment box and pauses play.
 */
using PathologicalGames;
using UnityEngine;


public class ItemGift : MonoBehaviour {

    SpawnPool itemPool;
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // The pool is looked up once, then cached.
            if (itemPool == null)
                itemPool = PoolManager.Pools["ItemPool"];
            itemPool.Despawn(transform);
            UIManager.Instance.Show(UIBoxType.GamePayBox);
            MonoSingletonBase<GameData>.Instance.IsPause = true;
            
        }
    }
}
