/*
 * Makes each Item entering this trigger play its animation through PlayItemAnimation.
 */
using UnityEngine;

public class ItemAnimationCheck : MonoBehaviour {


    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            col.GetComponent<ItemBase>().PlayItemAnimation();
        }
    }
}
