/*
 * Shows the current score from GameData's score event as a whole number. In WuJin mode it also
 * reveals an icon, with a sound and a bounce-in tween, once the score reaches the stored highest
 * score. OnEnable subscribes and OnDisable unsubscribes, so updates arrive only while this
 * component is enabled.
 */
using UnityEngine;

public class ScoreCount : MonoBehaviour
{
	tk2dTextMesh creditsCountText;
	public GameObject MaxScoreIcon;
	GameData gameData;

	void OnEnable ()
	{
		gameData=MonoSingletonBase<GameData>.Instance;
		gameData.ScoreCountEvent+=ScoreCountChange;
		creditsCountText=GetComponent<tk2dTextMesh>();
	}

	// From the GameData it was added to, which a scene change may already have destroyed.
	void OnDisable ()
	{
		gameData.ScoreCountEvent-=ScoreCountChange;
	}
	
	void ScoreCountChange(float scoreNum)
	{
		// The cast truncates toward zero, so a score of 99.9 shows as 99.
		creditsCountText.text=((int) scoreNum).ToString();           
		if(SingletonBase<PlayerData>.Instance.GetGameMode().CompareTo("WuJin")==0)
		{
			if(scoreNum>=MonoSingletonBase<GameData>.Instance.WuJinHighestScore)
			{
				ShowMaxScoreIcon();
			}
		}
	}
	
	void ShowMaxScoreIcon()
	{
		// The icon is shown at most once while it stays active, and a stored highest score of zero
		// never shows it.
		if(MaxScoreIcon.activeSelf||MonoSingletonBase<GameData>.Instance.WuJinHighestScore==0)
			return;
		MaxScoreIcon.SetActive(true);
		AudioManger.Instance.PlaySound (AudioManger.SoundName.AotemanSayThree);
		// From animates from 300 units lower and five times the scale back to the icon's current
		// pose over one second.
		Holoville.HOTween.HOTween.From(MaxScoreIcon.transform,1f,new Holoville.HOTween.TweenParms().Prop("localPosition",MaxScoreIcon.transform.localPosition+new Vector3(0,-300,0)).Prop("localScale",new Vector3(5f,5f,5f)).Ease(Holoville.HOTween.EaseType.EaseOutBounce));
	}
}
