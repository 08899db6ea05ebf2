/*
 * While the must-kill skill runs, each Item-tagged collider entering this trigger gets
 * MustKillEffect with the player's current must-kill value.
 */
using UnityEngine;

public class MustKillCheck : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (PlayerController.Instance.IsMustKillong == false)
        {
            return;
        }

        if (col.CompareTag("Item"))
        {
            ItemBase item = col.GetComponent<ItemBase>();
            item.MustKillEffect(PlayerController.Instance.curMustkill);
        }
    }
}
