/*
 * Collects Items on trigger contact by calling their GetItem, except Items whose isUseAbsorbing is
 * already set.
 */
using UnityEngine;

public class EnlargeCheck : MonoBehaviour {

 
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            ItemBase item = col.GetComponent<ItemBase>();
            if (item.isUseAbsorbing)
            {
                return;
            }
            col.GetComponent<ItemBase>().GetItem();
            
        }
    }
}
