/*
 * Handles colliders parented to each item group as this trigger meets them. A group's leave
 * collider removes that group unless the player is dead. Its enter collider spawns a random group
 * and records the group's height in GameData.
 */
using UnityEngine;

public class ItemGroupCheck : MonoBehaviour {
    bool isCreated;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("LeaveItemGroupCollider") &&!MonoSingletonBase<GameData>.Instance.IsDead)
        {
            MonoSingletonBase<CreateItemGroupManage>.Instance.RemoveItemGroup(col.transform.parent);
        }
        if (col.CompareTag("EnterItemGroupCollider"))
        {
            MonoSingletonBase<CreateItemGroupManage>.Instance.CreateRandomItemGroup();
            isCreated = true;
            ItemGroup itemGroup= col.transform.parent.GetComponent<ItemGroup>();
            MonoSingletonBase<GameData>.Instance.curHeight = itemGroup.height;
        }
    }

    /// <summary>
    /// On exit, a group is spawned only if no matching enter set isCreated first; after a normal
    /// enter the flag is consumed and nothing is created.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("EnterItemGroupCollider"))
        {
            if (isCreated)
            {
                isCreated = false;
                return;
            }
            isCreated = false;
            MonoSingletonBase<CreateItemGroupManage>.Instance.CreateRandomItemGroup();
        }
    }
}
