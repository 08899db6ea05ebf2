/*
 * Drains a clipped sprite from full to empty over a given number of seconds, pausing while the
 * game is paused, then hides itself.
 */
using UnityEngine;
using System.Collections;


public class UIProgress : MonoBehaviour 
{
	public tk2dClippedSprite front;
	protected float maxValue;
	protected float countValue;


	public void StartCountDown(float seconds)
	{
		gameObject.SetActive(true);
		StopCoroutine("CountDown");
		maxValue = seconds;
		countValue = seconds;
		StartCoroutine("CountDown");
	}

	IEnumerator CountDown()
	{
		while(countValue > 0)
		{
			while(GameData.Instance.IsPause)
			{
				yield return 0;
			}
			countValue -= Time.deltaTime;
			// Clip width is remaining over total, e.g. 1.5 of 3 seconds left shows half.
			front.ClipRect = new Rect(0,0,countValue/maxValue,1);
			yield return 0;
		}
		CountDownEnd();
	}
	protected virtual void CountDownEnd()
	{	
		StopCoroutine("CountDown");
		gameObject.SetActive(false);
	}
}
