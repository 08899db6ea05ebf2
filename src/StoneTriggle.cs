/*
 * Makes the parent Stone run DropDown each time an object tagged Player enters this trigger.
 */
using UnityEngine;

public class StoneTriggle : MonoBehaviour {

	void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            transform.parent.GetComponent<Stone>().DropDown();
        }
    }
}
