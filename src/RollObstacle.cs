/*
 * Obstacle that the player passes without effect while rolling; otherwise the base obstacle
 * handling runs.
 */
using UnityEngine;

public class RollObstacle : ObstacleBase {
	public override void GetItem ()
	{
		if (GameData.Instance.CurPlayerState == PlayerState.Roll) {
			if (itemType == ItemType.RollAndJumpObstacle) {
				// Counts roll-passes of the combined roll-and-jump obstacle only.
				GameData.Instance.XiahuaRollAndJumpCount++;
			}
			return;
		}
		base.GetItem ();
	}

	public override void Reset ()
	{
		base.Reset ();
		for (int i = 0; i < this.transform.childCount; i++) {
			this.transform.GetChild (i).localPosition = Vector3.zero;
		}
	}
}
