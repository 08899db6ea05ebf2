/*
 * Calls Action on the TollStation two levels up when the player enters.
 */
using UnityEngine;

public class TollStationTrigger : MonoBehaviour {

	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Player")) {
			transform.parent.parent.GetComponent<TollStation> ().Action();
		}
	}
}
