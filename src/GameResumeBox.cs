/*
 * Runs a resume countdown. After 0.2 seconds it shows 3, 2 and 1 in turn; each number pops in from
 * scale 1 and plays a tick. It then hides the box, which clears the pause flag.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class GameResumeBox : UIBoxBase {	
	
	public static GameResumeBox Instance;
	public tk2dSprite NumberText;
	public override void Init ()
	{
		Instance = this;	
	}
	
	public override void Show ()
	{
		gameObject.SetActive(true);
		StartCoroutine("StartNumberEffect");
	}
	
	public override void Hide ()
	{
		gameObject.SetActive(false);
		UIManager.Instance.Hide (UIBoxType.ResumeBox);	
		
		// The game stays paused until the countdown finishes and calls Hide.
		MonoSingletonBase<GameData>.Instance.IsPause = false;
	}
	
	public override void Back ()
	{
		
	}
    IEnumerator StartNumberEffect()
    {
        yield return new WaitForSeconds(0.2f);
        NumberText.gameObject.SetActive(true);
        int number = 3;

        // Each number takes 0.8 seconds, so the whole countdown lasts about 2.6 seconds.
        while (number > 0)
        {

            // The sprite names are the digits themselves, "3", "2" and "1".
            NumberText.SetSprite(number.ToString());

            HOTween.From(NumberText.transform, 0.2f, new TweenParms().Prop("localScale", new Vector3(1, 1, 1)));
            yield return new WaitForSeconds(0.2f);
            AudioManger.Instance.PlaySound(AudioManger.SoundName.CountDown, 101);
            yield return new WaitForSeconds(0.6f);
            number--;
        }

        NumberText.gameObject.SetActive(false);

        Hide();
    }

    public void ResumeGame()
    {
        MonoSingletonBase<GameData>.Instance.IsPause = false;
    }
}
