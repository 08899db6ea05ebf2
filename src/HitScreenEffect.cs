/*
 * Plays a one-shot hit animation: a monster sprite swoops toward the camera from the right or
 * left, shakes the camera when it arrives, then slides out of view and hides. ShowHitEffect picks
 * the side, and one of two coroutines places the sprite and chains HOTween moves between timed
 * waits. The isShowing flag blocks new calls until the running animation finishes. Instance is
 * assigned in Start, so callers can reach it only after that has run.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class HitScreenEffect : MonoBehaviour {
	public static HitScreenEffect Instance;
	public Transform HitMonster;
	public bool isShowing;
	// Use this for initialization
	void Start () {
		Instance=this;
	}
	public void ShowHitEffect(Vector3 flyPos)
	{
		if(isShowing)
			return;
		isShowing=true;
		HitMonster.gameObject.SetActive(false);
		// A hit point with positive x uses the right-side animation; zero or negative x uses the
		// left side.
		if(flyPos.x>0){
			StartCoroutine(HitRightAnim());
		}
		else{
			StartCoroutine(HitLeftAnim());
		}
	}
	IEnumerator HitRightAnim()
	{
		// The int overload of Random.Range excludes its maximum, so randomX is a whole number from
		// 6 to 12. It stays fixed, so the sprite only moves in y and depth.
		float randomX=Random.Range(6,13);
		HitMonster.localRotation=Quaternion.Euler(0,0,180);
		HitMonster.localPosition=new Vector3(randomX,16,50);
		yield return new WaitForSeconds(0.3f);
		HitMonster.gameObject.SetActive(true);
		// The shake fires from OnComplete, when this 0.2s approach tween ends, about 0.5s after
		// the coroutine starts.
		HOTween.To(HitMonster,0.2f,new TweenParms().Prop("localPosition",new Vector3(randomX,Random.Range(6,16),33)).OnComplete(ScreenShake));
		yield return new WaitForSeconds(0.5f);
		HOTween.To(HitMonster,0.5f,new TweenParms().Prop("localPosition",new Vector3(randomX,4,33)));
		yield return new WaitForSeconds(1);
		HOTween.To(HitMonster,1f,new TweenParms().Prop("localPosition",new Vector3(randomX,-12,33)).Ease(EaseType.EaseInOutQuart));
		yield return new WaitForSeconds(0.5f);
		HitMonster.gameObject.SetActive(false);
		// The flag clears only after all the waits, 0.3 + 0.5 + 1 + 0.5 = 2.3 seconds.
		isShowing=false;
	}
	IEnumerator HitLeftAnim()
	{
		float randomX=Random.Range(-12,-8);
		// This mirrors the right side without the 180-degree flip, with x from -12 to -9.
		HitMonster.localRotation=Quaternion.Euler(0,0,0);
		HitMonster.localPosition=new Vector3(randomX,3,50);
		yield return new WaitForSeconds(0.3f);
		HitMonster.gameObject.SetActive(true);
		HOTween.To(HitMonster,0.2f,new TweenParms().Prop("localPosition",new Vector3(randomX,Random.Range(-2,-12),33)).OnComplete(ScreenShake));
		yield return new WaitForSeconds(0.5f);
		HOTween.To(HitMonster,0.5f,new TweenParms().Prop("localPosition",new Vector3(randomX,-14,33)));
		yield return new WaitForSeconds(1);
		HOTween.To(HitMonster,1f,new TweenParms().Prop("localPosition",new Vector3(randomX,-26,33)).Ease(EaseType.EaseInOutQuart));
		yield return new WaitForSeconds(0.5f);
		HitMonster.gameObject.SetActive(false);
		isShowing=false;
	}

	void ScreenShake()
	{
		CameraFollow.Instance.ActiveShake();
	}
}
