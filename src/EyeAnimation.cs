using UnityEngine;
using System.Collections;

public class EyeAnimation : MonoBehaviour {

	public tk2dSprite EyeSprite;
	public float firstTime;
	public float secondTime;
	public float threeTime;
	
	void Start () {
	
	}
	
	void OnEnable()
	{
		StartCoroutine("PlayAnim");
	}
	
	void OnDisable()
	{
		StopCoroutine("PlayAnim");
	}
	
	/// <summary>
	/// The eye stays hidden for firstTime, then shows frame "002" for secondTime and "003" for
	/// threeTime, then hides again. OnDisable stops the loop, and Unity does when the object is deactivated.
	/// </summary>
	IEnumerator PlayAnim()
	{
		while(true)
		{
			yield return new WaitForSeconds(firstTime);
			EyeSprite.gameObject.SetActive(true);
			EyeSprite.SetSprite("002");
			yield return new WaitForSeconds(secondTime);
			EyeSprite.SetSprite("003");
			yield return new WaitForSeconds(threeTime);
			EyeSprite.gameObject.SetActive(false);
		}
	}
}
