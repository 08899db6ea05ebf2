/*
 * Moves a spawned collect effect to the fixed endPos, either along a cubic Bezier curve whose
 * start depends on the player's road and state, or by smoothing in from the origin. Each coroutine
 * ends by passing its transform to CollectEffectManager.Recycle, which despawns it and frees its
 * slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class CollectEffect : MonoBehaviour {
	Vector3 startPos;
	Vector3 endPos = new Vector3(70f,370f,0f);
	public Bezier myBezier;
	Vector3 velocity = Vector3.zero;		
	float moveTime = 0.8f;
	float controlX;
	float controlY;
	
	public void AnimEffectBezier(){
		StartCoroutine(BezierEffect());
	}
	
	public void AnimEffectDirect(){
		StartCoroutine(EffectDirect());
	}
	
	IEnumerator EffectDirect(){
		bool isLoop=true;
		moveTime = 1f;
		transform.position=Vector3.zero;
		while(isLoop){
			transform.position = Vector3.SmoothDamp(transform.position,endPos,ref velocity,moveTime);
			moveTime -=0.03f;
			
			// SmoothDamp slows as it nears the target, so the loop ends within 30 units instead of
			// at the exact point. moveTime drops 0.03 per frame, so after 10 frames it is 0.7 and
			// the pull tightens.
			if(Vector3.Distance(transform.position, endPos)<30){
				isLoop = false;
			}
			yield return 0;
		}
		yield return 0;
		CollectEffectManager.Instance.Recycle(transform);
		StopCoroutine("Effect");
	}
	
	/**
	 * 3阶贝塞尔曲线，控制CollectEffect的飞行
	 */ 
	IEnumerator BezierEffect()
	{	
		if (MonoSingletonBase<GameData>.Instance.CurPlayerRoadState == PlayerRoadState.TunnelRoad) {
			startPos = new Vector3(0,100f,0);
		}
		else {

			switch(MonoSingletonBase<GameData>.Instance.CurPlayerState)
			{
				case PlayerState.Jump:			
				case PlayerState.Enlarge:			
					startPos = Vector3.zero;
					break;	
				case PlayerState.Roll:
					startPos = new Vector3(0,-150f,0);
					break;			
				default :			
					startPos = new Vector3(0,-100f,0);
					break;
			}
		}
			
		// The int overload returns -80 to 79. Both inner control points are this same point, so
		// the curve bends toward it.
		controlX = Random.Range(-80,80);
		controlY = -20f;
		myBezier = new Bezier(
			startPos,//原点
			new Vector3(controlX,controlY,0),
			new Vector3(controlX,controlY,0),
			endPos//终点
			);
		
		// Timing is counted in frames, not seconds: t runs 0.02, 0.04 … 1.0 over 50 frames.
		for(int i=1;i<=50;i++)
		{
			transform.position = myBezier.GetPointAtTime(i*0.02f);
			yield return 0;
		}
		CollectEffectManager.Instance.Recycle(transform);
		StopCoroutine("BezierEffect");
	}
}
