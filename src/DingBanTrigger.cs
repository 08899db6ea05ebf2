/*
 * Relays a Player-tagged collider entering this trigger to the DingBan component on its parent.
 */
using System;
using UnityEngine;

public class DingBanTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            transform.parent.GetComponent<DingBan>().Action();            
        }
    }
}
