/*
 * Calls GetItem on an entered Item-tagged collider that carries an ObstacleBase component.
 */
using UnityEngine;

public class ReduceHideItem : MonoBehaviour {

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag("Item")) { 
			ObstacleBase obstacle = col.GetComponent<ObstacleBase>();
            if (obstacle != null) {
                obstacle.GetItem();
			}
        }
    }
}
