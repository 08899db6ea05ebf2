/*
 * Flashes a red overlay three times when Show is called. Each pulse fades leftSprite to
 * quarter-alpha red over 0.3 s, then back to transparent, with 0.5 s pauses between pulses.
 */
using UnityEngine;
using System.Collections;

using Holoville.HOTween;

public class HurtEffect : MonoBehaviour {

	public static HurtEffect Instance;
	public tk2dSprite leftSprite;

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		// A second call while a flash runs starts another coroutine that overlaps the first.
		StartCoroutine( "IEHurtEffect");
	}

	IEnumerator IEHurtEffect()
	{
		ShowHurtEffect();
		yield return new WaitForSeconds(0.3f);
		HideHurtEffect();
		yield return new WaitForSeconds(0.5f);
		ShowHurtEffect();
		yield return new WaitForSeconds(0.3f);
		HideHurtEffect();
		yield return new WaitForSeconds(0.5f);
		ShowHurtEffect();
		yield return new WaitForSeconds(0.3f);
		HideHurtEffect();
	}

	void ShowHurtEffect()
	{
		HOTween.To(leftSprite, 0.3f ,new TweenParms().Prop("color",new Color(1f,0f,0f,0.25f)));
	}

	void HideHurtEffect()
	{
		HOTween.To(leftSprite, 0.3f ,new TweenParms().Prop("color",new Color(1f,0f,0f,0f)));
	}
}
