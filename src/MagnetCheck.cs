/*
 * Starts an Item's absorb animation toward this object's transform when the Item enters this
 * trigger.
 */
using UnityEngine;

public class MagnetCheck : MonoBehaviour
{
   
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            col.GetComponent<ItemBase>().UseAbsorbAnim(transform);
        }
    }
}
