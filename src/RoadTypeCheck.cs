/*
 * Sets the shared player road state from the tags of entered triggers: tunnel entry, tunnel exit
 * back to straight, or low bridge; other tags change nothing.
 */
using UnityEngine;

public class RoadTypeCheck : MonoBehaviour {

	bool isCreated = false;

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("EnterTunnelCollider"))
		{
			GameData.Instance.CurPlayerRoadState = PlayerRoadState.TunnelRoad;
		}
		else if(col.CompareTag("LevelTunnelCollider"))
		{
			GameData.Instance.CurPlayerRoadState = PlayerRoadState.StraightRoad;
		}
		else if(col.CompareTag("EnterLowBridge"))
		{
			GameData.Instance.CurPlayerRoadState = PlayerRoadState.LowBridge;
		}
	}
}
