/*
 * Toll barrier whose bars swing by HOTween when Action is called and return to their tilted angles
 * on Reset. The Center style moves the left and right bars, while the Right style moves a single
 * center bar.
 */
using UnityEngine;
using Holoville.HOTween;

public class TollStation : ObstacleBase {

	public enum TollStationStyle {
		Center,
		Right,
	}
	public TollStationStyle curStyle = TollStationStyle.Center;
	public Transform CenterBar;
	public Transform LeftBar;
	public Transform RightBar;

	public void Action()
	{
		if(curStyle == TollStationStyle.Center)
		{
			// Each bar tweens over 0.1 seconds from its 25-degree X tilt set in Reset back to zero
			// tilt.
			HOTween.To(LeftBar, 0.1f, new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(0f,180f,0f))).Ease(EaseType.EaseInExpo));
			HOTween.To(RightBar, 0.1f, new TweenParms().Prop("localRotation", Quaternion.Euler(Vector3.zero)).Ease(EaseType.EaseInExpo));
		}
		else if(curStyle == TollStationStyle.Right)
		{
			HOTween.To(CenterBar, 0.1f, new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(0f,90f,0f))).Ease(EaseType.EaseInExpo));
		}
	}

	public override void Reset ()
	{
		// Children are reactivated and re-centred before the bars are re-angled.
		for (int i = 0; i < this.transform.childCount; i++) {
			this.transform.GetChild (i).gameObject.SetActive (true);
			this.transform.GetChild (i).localPosition = Vector3.zero;
		}
		if(curStyle == TollStationStyle.Center)
		{
			RightBar.localRotation = Quaternion.Euler(25,0,0);
			LeftBar.localRotation = Quaternion.Euler(25,180,0);
		}
		else if(curStyle == TollStationStyle.Right)
		{
			CenterBar.localRotation = Quaternion.Euler(25,90,0);
		}
		base.Reset ();
	}
}
