/*
 * Shield pickup: collecting it hides it and may grant one shield item, and its optional particle
 * effect is shown on play and hidden on reset.
 */
using UnityEngine;

public class ProtectShield : PropsBase {

	public ParticleSystem particle;

	public override void GetItem ()
	{
		// The pickup is hidden before the checks, so it vanishes even when no shield is granted.
		this.HideObj ();
		if (PlayerController.Instance.CheckProtectShield ()) {
			return;
		}
		if (GameData.Instance.CurPlayerState == PlayerState.Enlarge) {
			return;
		}
		PlayerData.Instance.AddItemNum (PlayerData.ItemType.ProtectShield, 1);
	}

	public override void PlayItemAnimation ()
	{
		if (particle != null) {
			particle.gameObject.SetActive (true);
			particle.Play ();
		}
	}
		
	public override void Reset ()
	{
		if (particle != null) {
			particle.Stop();
			particle.gameObject.SetActive (false);
		}
		base.Reset ();
	}
}
