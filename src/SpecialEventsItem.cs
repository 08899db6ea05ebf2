/*
 * Announces a special event by storing its type in GameData and showing a fixed text for that
 * type. The banner drops in, pulses its size, moves out and is despawned to the tip pool, and then
 * the event starts in GameData and on the player. TextEffect reads the type back from GameData
 * about three seconds later, so whatever type is stored there at that moment decides the speed
 * branch.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class SpecialEventsItem : MonoBehaviour
{
	public EasyFontTextMesh eventText;
	/// <summary>
	/// The text size is captured before pulsing so it can be restored exactly when the pulse stops.
	/// </summary>
	private float orginSize;	
	Vector3 hidePosition=new Vector3(0,500,0);
	float interval=0.2f;
	/// <summary>
	/// This is the pulse amplitude: at size 40 the text swings between 41.2 and 38.8.
	/// </summary>
	float factor=0.03f;
	float normalTime=2;
	float longTime=5;
	
	public void ShowText(ItemType type)
	{
		MonoSingletonBase<GameData>.Instance.speicalEventType=type;
		if(type==ItemType.AwardEvent)
		{
			eventText.text="大量奖励！快抢啊！";
		}
		else if(type==ItemType.StrangeEvent)
		{
			eventText.text="一大波捣蛋鬼来袭！";
		}
		else if(type==ItemType.HighDifficultEvent)
		{
			eventText.text="高难度挑战吧！";
		}
		else if(type==ItemType.BossEvent)
		{
			eventText.text="战斗！贝蒙斯坦！";
		}
		StartCoroutine(TextEffect());
	}
	
	IEnumerator TextEffect()
	{
		// The banner starts from hidePosition in world space, then tweens its local position to y
		// 240, and the 0.5 s wait matches that tween.
		transform.position=hidePosition;
		Holoville.HOTween.HOTween.To(transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localPosition",new Vector3(0,240,0)).Ease(Holoville.HOTween.EaseType.EaseOutBounce));
		yield return new WaitForSeconds(0.5f);
		orginSize=eventText.Size;
		IEnumerator huxiEffect=TextHuxiEffect();
		StartCoroutine(huxiEffect);
		// These two waits make the pulse run for 2.5 s in total before it is stopped and the size
		// is reset.
		yield return new WaitForSeconds(1.2f);
		yield return new WaitForSeconds(1.3f);
		StopCoroutine(huxiEffect);
		eventText.Size=orginSize;
		Holoville.HOTween.HOTween.To(transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localPosition",new Vector3(0,-500,0)).Ease(Holoville.HOTween.EaseType.EaseOutBounce));
		yield return new WaitForSeconds(0.5f);
		TipPoolManager.Instance.TipObjPool.Despawn(transform);
		// Any event except AwardEvent raises the speed to origRunSpeed plus 10 and starts the
		// player's speed-up effect, so an origRunSpeed of 20 becomes 30. AwardEvent keeps the
		// original speed.
		if(MonoSingletonBase<GameData>.Instance.speicalEventType!=ItemType.AwardEvent)
		{
			MonoSingletonBase<GameData>.Instance.specialEventSpeed=MonoSingletonBase<GameData>.Instance.origRunSpeed+10;
			MonoSingletonBase<GameData>.Instance.runSpeed=MonoSingletonBase<GameData>.Instance.specialEventSpeed;
			PlayerController.Instance.speedUpLooping=true;
			PlayerController.Instance.speedUpParticle.gameObject.SetActive(true);
			PlayerController.Instance.speedUpParticle.Play();
		}
		else
		{
			MonoSingletonBase<GameData>.Instance.specialEventSpeed=MonoSingletonBase<GameData>.Instance.origRunSpeed;  
		}
		MonoSingletonBase<GameData>.Instance.isInSpecialEvent=true;
		PlayerUI.Instance.ShowSpecialEventSkill();
	}
	
	IEnumerator TextHuxiEffect()
	{
		while(true)
		{
			// Each half-cycle lasts interval, 0.2 s, so one full pulse takes 0.4 s, and the loop
			// runs until TextEffect stops it.
			Holoville.HOTween.HOTween.To(eventText,interval,new Holoville.HOTween.TweenParms().Prop("Size",orginSize*(1+factor)).Ease(Holoville.HOTween.EaseType.Linear));
			yield return new WaitForSeconds(interval);
			Holoville.HOTween.HOTween.To(eventText,interval,new Holoville.HOTween.TweenParms().Prop("Size",orginSize*(1-factor)).Ease(Holoville.HOTween.EaseType.Linear));
			yield return new WaitForSeconds(interval);
		}
	}
}
