/*
 * Slides a panel in from GlobalConst.TopHidePos and back, tracking whether it is hidden; the
 * challenge handler sets the game mode and loads the game scene.
 */
using UnityEngine;
using Holoville.HOTween;

public class UnlockWujin : MonoBehaviour 
{
	public static UnlockWujin Instance;
	public bool UnlockWujinBoxIsHide;
	void OnEnable()
	{
		Instance = this;
	}

	public void Show()
	{
		UnlockWujinBoxIsHide = false;
		transform.localPosition = GlobalConst.TopHidePos;
		gameObject.SetActive(true);
		HOTween.To(transform,0.3f,new TweenParms().Prop("localPosition",Vector3.zero).Ease(EaseType.EaseOutBack));
	}

	public void Hide()
	{
		// Killing running tweens first stops an unfinished Show tween from fighting the hide
		// tween.
		HOTween.Kill(transform);
		HOTween.To(transform,0.3f,new TweenParms().Prop("localPosition",GlobalConst.TopHidePos).Ease(EaseType.EaseOutBack).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(HideCall)));
	}

	void HideCall()
	{
		// Set only once the slide-out finishes, not when Hide starts.
		UnlockWujinBoxIsHide = true;
		gameObject.SetActive(false);
	}

	void CancleOnClick()
	{
		Hide();
	}

	void ChallengeOnClick()
	{
		SingletonBase<PlayerData>.Instance.SetGameMode("WuJin");
		ScoreBox.Instance.Hide();
		GlobalConst.SceneName = SceneStyle.GameScene;
		LoadingPage.Instance.LoadScene();
	}
}
