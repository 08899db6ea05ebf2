/*
 * Plays a sweat effect at a world position. The background scales from zero to full in 0.4 s, then
 * the sweat sprite slides from y 90 to 0 in one second, and then the object returns to the tip
 * pool. Each step is started from the OnComplete of the tween before it.
 */
using UnityEngine;
using Holoville.HOTween;

public class SweatDialog : MonoBehaviour 
{
	public tk2dSprite sweatSprite;
	public tk2dSprite bg;
	Vector3 hidePos=Vector3.right * 400;

	/*显示出汗的动画:缩放效果+位置效果*/
	public void Show(Vector3 pos)
	{
		bg.transform.localScale=Vector3.zero;
        transform.position=pos;
		HOTween.To(bg.transform,0.4f,new TweenParms().Prop("localScale",Vector3.one).Ease(EaseType.Linear).OnComplete(SweatEffect));
	}

	void SweatEffect()
	{
		sweatSprite.transform.localPosition=new Vector3(23,90,0);
		sweatSprite.gameObject.SetActive(true);
		HOTween.To(sweatSprite.transform,1f,new TweenParms().Prop("localPosition",new Vector3(23,0,0)).Ease(EaseType.Linear).OnComplete(Recycle));
	}

	void Hide()
	{
		sweatSprite.gameObject.SetActive(false);
		HOTween.To(transform,0.4f,new TweenParms().Prop("localPosition",transform.position+hidePos).Ease(EaseType.Linear).OnComplete(Recycle));
	}

	void Recycle()
	{
		sweatSprite.gameObject.SetActive(false);
		TipPoolManager.Instance.Recycle(transform);
	}

}
