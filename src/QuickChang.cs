/*
 * Pickup that switches the scene into or out of an enlarged night mode, depending on its
 * ChangeType. It swaps its halo particles for burst particles and changes sky, fog and weather. It
 * then disables its collider until Reset restores it.
 */
using UnityEngine;

public class QuickChang : PropsBase {

	public enum ChangeType{
		Enter,
		Leave
	}
	public Transform particleHaloTran;
	public Transform particleBombTran;
	public ChangeType curChangType;

	public override void GetItem ()
	{
		particleHaloTran.gameObject.SetActive (false);
		particleBombTran.gameObject.SetActive (true);
		if (curChangType == ChangeType.Enter) {
			PlayerController.Instance.isQuickChange = true;
			SkyBoxEffect.Instance.ChangeToDark ();
			PlayerController.Instance.Enlarge ();
			// Components are divided by 255 to fit the 0–1 color range, e.g. 73/255 ≈ 0.29 red.
			RenderSettings.fogColor = new Color(73,177,255,255)/255;
            WeatherManager.Instance.ChangeToWeather(WeatherType.Night);
		} else if (curChangType == ChangeType.Leave) {
            SkyBoxEffect.Instance.ChangeToLight ();
			PlayerController.Instance.Recovery ();
			PlayerController.Instance.isQuickChange = false;
            WeatherManager.Instance.ChangeToWeather(WeatherType.DaySun);
            RenderSettings.fogColor = new Color(101,179,255,255)/255;
		}
		// Disabling the collider stops the change from firing again until Reset.
		this.transform.GetComponent<Collider> ().enabled = false;
	}

	public override void Reset ()
	{
		base.Reset ();
		particleHaloTran.gameObject.SetActive (true);
		particleBombTran.gameObject.SetActive (false);
		this.transform.GetComponent<Collider> ().enabled = true;
	}
}
