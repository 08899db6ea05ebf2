/*
 * Calls Action on the parent WoodleStrange when the player enters.
 */
using UnityEngine;

public class WoodleSrangeTrigger : MonoBehaviour {

	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Player")) {
			transform.parent.GetComponent<WoodleStrange> ().Action();
		}
	}
}
