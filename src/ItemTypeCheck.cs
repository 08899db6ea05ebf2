/*
 * Counts Items by type in GameData as they enter this trigger, skipping Items whose IsHertPlayer
 * is set. Each counted type increments its own GameData counter.
 */
using UnityEngine;

public class ItemTypeCheck : MonoBehaviour {
    PathologicalGames.SpawnPool itemPool;
    ItemBase item;
    /// <summary>
    /// Looks up the spawn pool registered as ItemPool in PoolManager, only while the field is still
    /// null.
    /// </summary>
    void Start()
    {
        if (itemPool==null)
        {
            itemPool = PathologicalGames.PoolManager.Pools["ItemPool"];
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            item = col.GetComponent<ItemBase>();
            // Items with IsHertPlayer set are not counted at all.
            if (!item.IsHertPlayer)
            {
                CalculateItemCount(item.itemType);
            }
        }
    }

    void CalculateItemCount(ItemType type)
    { 
        // Each listed type increments exactly one counter; any other ItemType changes nothing.
        switch(type)
        {
            case ItemType.JumpObstacle:
                MonoSingletonBase<GameData>.Instance.JumpObstacleCount++;
                break;
            case ItemType.RollObstacle:
                MonoSingletonBase<GameData>.Instance.RollObstacleCount++;
                break;

            case ItemType.RollStone:
                MonoSingletonBase<GameData>.Instance.DodgeRollStoneCount++;
                break;

            case ItemType.Knife:
                MonoSingletonBase<GameData>.Instance.EscapeKnifeCount++;
                break;

            case ItemType.FireWall:
                MonoSingletonBase<GameData>.Instance.EscapeFireCount++;
                break;

            case ItemType.Chair:
                MonoSingletonBase<GameData>.Instance.EscapeJohnsonCount++;
                break;

        }
    }
}
