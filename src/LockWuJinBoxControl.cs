/*
 * A confirmation popup that drops from y 800 to y 80 when shown. When hidden, it asks UIController
 * to hide the box, tweens back up and deactivates itself once the tween completes. Challenge sets
 * the game mode to "XunBao", hides the main interface and this popup, and shows the model box:
 * after 0.2 s on high quality, at once otherwise.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
//锁定巫金提示
public class LockWuJinBoxControl : UIBoxBase {
	//动画播放的时间
	private float playTime = 0.3f;
	//隐藏的位置
	private Vector3 hidePos = new Vector3(0f, 800f, 0f);
	//初始化函数
	public override void Init() {
		
	}
	//显示界面
	public override void Show() {
		//移动到隐藏的位置，显示出来
		transform.localPosition = hidePos;
		gameObject.SetActive(true);
		//执行动画
		Holoville.HOTween.HOTween.Kill(transform);
		Holoville.HOTween.HOTween.To(transform, playTime,
			new TweenParms()
			.Prop("localPosition", new Vector3(0f, 80f, 0f))
			.Ease(EaseType.EaseOutBack)
			);
	}
	//隐藏界面
	public override void Hide() {
		UIController.Instance.Hide(UIBoxType.LockWuJinBox);
		Holoville.HOTween.HOTween.Kill(transform);
		Holoville.HOTween.HOTween.To(transform, playTime,
			new TweenParms()
			.Prop("localPosition", hidePos)
			.Ease(EaseType.EaseInBack)
			.OnComplete(HideCall)
			);
	}
	//返回操作
	public override void Back() {
		// Back is ignored while the show or hide tween runs, so repeated presses cannot restart
		// Hide mid-animation.
		if (HOTween.IsTweening(transform)) {
			return;
		}
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
	}
	//隐藏回调
	private void HideCall() {
		gameObject.gameObject.SetActive(false);
	}
	//挑战解锁
	private void ChallengeOnClick() {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		if (QualitySetting.IsHighQuality) {
			Invoke("DelayShowModelBox", 0.2f);
		}else {
			DelayShowModelBox();
		}
		SingletonBase<PlayerData>.Instance.SetGameMode("XunBao");
		UIController.Instance.Hide(UIBoxType.MainInterface);
		Hide();
	}
	//延时显示模式选择界面
	private void DelayShowModelBox() {
		UIController.Instance.Show(UIBoxType.ModelBox);
	}
	//放弃解锁操作
	private void QuitOnClick() {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
	}
}
