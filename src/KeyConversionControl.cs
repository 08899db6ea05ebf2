/*
 * A redemption-code dialog. Show drops the panel from the off-screen top position to the origin,
 * with a tween whose length and easing depend on QualitySetting. Hide asks UIController to hide
 * the box and slides the panel out. On confirm, the typed text is normalized and checked for
 * allowed characters, then checked by ExchangeCodeTool only when it has 14 characters. A refusal
 * fades in a hint, which a coroutine fades out later; a success grants coins and shields, records
 * the code and saves.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
//兑换码
public class KeyConversionControl : UIBoxBase {
	//本类的单例对象
	[HideInInspector]
	public static KeyConversionControl Instance;
	//获取兑换码的输入组件
	private tk2dUITextInput KeyConversion;
	//输入框按钮
	public Transform KeyInput;
	//兑换码无效提示
	public Transform DisableKeyHint;
	//兑换码领取奖励部分
	public Transform Award;
	//动画播放的时间
	private float playTime = 0.4f;
	//隐藏的位置
	private Vector3 hidePos = GlobalConst.TopHidePos;
	//初始化输入对象
	void OnEnable() {
		if (KeyConversion == null) {
			// FindObjectOfType returns the first active tk2dUITextInput in the scene, which need
			// not belong to this panel; the result is cached so later enables skip the search.
			KeyConversion = FindObjectOfType<tk2dUITextInput>();
		}
	}
	//初始化函数
	public override void Init() {
		if (Instance == null) {
			// Only the first Init sets the singleton, so a later instance never replaces it.
			Instance = this;
		}
	}
	//显示界面
	public override void Show() {
		//移动到隐藏的位置，显示出来
		transform.localPosition = hidePos;
		gameObject.SetActive(true);
		Award.gameObject.SetActive(false);
		//执行动画
		Holoville.HOTween.HOTween.Kill(transform);
		if (QualitySetting.IsHighQuality) {
			playTime = 0.5f;
			Holoville.HOTween.HOTween.To(transform, playTime,
				new TweenParms()
				.Prop("localPosition", Vector3.zero)
				.Ease(EaseType.EaseOutElastic)
				);
		}else {
			playTime = 0.3f;
			Holoville.HOTween.HOTween.To(transform, playTime,
				new TweenParms()
				.Prop("localPosition", Vector3.zero)
				.Ease(EaseType.EaseInOutBack)
				);
		}
	}
	//隐藏界面
	public override void Hide() {
		UIController.Instance.Hide(UIBoxType.KeyConversionBox);
		playTime = 0.3f;
		Holoville.HOTween.HOTween.Kill(transform);
		// Slides to the mirror of the start position through the origin, so the panel leaves on
		// the opposite side from where it entered; the GameObject stays active.
		Holoville.HOTween.HOTween.To(transform, playTime,
			new TweenParms()
			.Prop("localPosition", -hidePos)
			.Ease(EaseType.EaseInOutBack)
			);
	}
	//返回操作
	public override void Back() {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
	}
	//显示输出码无效提示
	private void ShowDisableKeyHint() {
		DisableKeyHint.gameObject.SetActive(true);
		DisableKeyHint.GetComponent<EasyFontTextMesh>().text = "兑换码无效或已被使用";
		// All three colours start fully transparent, so the tweens below fade the hint in from
		// nothing.
		DisableKeyHint.GetComponent<EasyFontTextMesh>().FontColorTop = new Color(1f, 1f, 1f, 0);
		DisableKeyHint.GetComponent<EasyFontTextMesh>().FontColorBottom = new Color(1f, 1f, 1f, 0);
		DisableKeyHint.GetComponent<EasyFontTextMesh>().OutlineColor = new Color(163f / 255f, 52 / 255f, 0, 0);
		// Kills a fade-out still running from HideDisableKeyHint, whose OnComplete would otherwise
		// deactivate the hint just shown.
		HOTween.Kill(DisableKeyHint.GetComponent<EasyFontTextMesh>());
		// Nor may an earlier refusal's delayed fade-out hide this one early.
		StopCoroutine("HideDisableKeyHintIE");
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(),
			0.3f,
			new TweenParms().Prop("FontColorTop", new Color(1f, 1f, 1f, 1f))
			);
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(),
			0.3f,
			new TweenParms().Prop("FontColorBottom", new Color(1f, 1f, 1f, 1f))
			);
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(),
			0.3f,
			new TweenParms().Prop("OutlineColor", new Color(163f / 255f, 52 / 255f, 0, 1f))
			);
	}
	//隐藏兑换码无效提示
	private void HideDisableKeyHint() {
		HOTween.Kill(DisableKeyHint.GetComponent<EasyFontTextMesh>());
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(),
			0.3f,
			new TweenParms().Prop("FontColorTop", new Color(1f, 1f, 1f, 0f))
			);
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(),
			0.3f,
			new TweenParms().Prop("FontColorBottom", new Color(1f, 1f, 1f, 0f))
			);
		// Only this tween carries OnComplete; all three last 0.3 s, so HideCall deactivates the
		// hint when every fade has finished.
		HOTween.To(DisableKeyHint.GetComponent<EasyFontTextMesh>(),
			0.3f,
			new TweenParms().Prop("OutlineColor", new Color(163f / 255f, 52 / 255f, 0, 0f))
			.OnComplete(HideCall)
			);
	}
	//隐藏回调
	private void HideCall() {
		DisableKeyHint.gameObject.SetActive(false);
	}
	//延时隐藏兑换码无效提示
	private IEnumerator HideDisableKeyHintIE() {
		// The hint stays fully visible for 0.8 s, after its 0.3 s fade-in, before it fades out.
		yield return new WaitForSeconds(0.8f);
		HideDisableKeyHint();
	}
	//关闭界面按钮操作
	private void CloseKeyConversionBoxOnClick() {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick);
		Hide();
	}
	//确认操作
	private void SureBtOnClick() {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		string tempStr = KeyConversion.Text;
		// Normalization example: "AB-12 cd" becomes "ab12cd" after the two removals and ToLower.
		tempStr = tempStr.Replace("-", string.Empty);
		tempStr = tempStr.Replace(" ", string.Empty);
		tempStr = tempStr.ToLower();
		//检测输入是否合法
		for(int i = 0;i < tempStr.Length;i ++) {
			if (!CheckInputWordIsOK(tempStr[i])) {
				ShowDisableKeyHint();
				Award.gameObject.SetActive(false);
				// Started by name so that the StopCoroutine by name in ShowDisableKeyHint can
				// cancel it.
				StartCoroutine("HideDisableKeyHintIE");
				return;
			}
		}
		//检测兑换码是否可用
		bool isValidCode = false;
		// These defaults mean any length other than 14 is refused without calling
		// ExchangeCodeTool.
		bool hasUsedCode = true;
		if(tempStr.Length == 14) {
			isValidCode = ExchangeCodeTool.CheckExchangeCode(tempStr);
			hasUsedCode = ExchangeCodeTool.CheckPlayerHasGetOneTypeCode(tempStr);
		}
		//用户输入非法或者已经领取过相同的兑换码了
		if (!isValidCode || hasUsedCode) {
			ShowDisableKeyHint();
			Award.gameObject.SetActive(false);
			StartCoroutine("HideDisableKeyHintIE");
		}
		//兑换协议正确，未领取过兑换码，发送奖励
		else {
			// Fades out a hint still showing from an earlier refusal.
			HideDisableKeyHint();
			Award.gameObject.SetActive(true);
			SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, 5000);
			SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.ProtectShield, 2);
			SingletonBase<PlayerData>.Instance.AddExchangeCode(tempStr);
			// Called after both grants and the recorded code, so one save covers all three
			// changes.
			SingletonBase<PlayerData>.Instance.SaveData();
		}
	}
	//领取奖励
	private void GetAwardOnClick() {
		Award.gameObject.SetActive(false);
	}
	//检测输入字符是否合法
	private bool CheckInputWordIsOK(char word) {
		//a-z之间
		if(word >= 'a' && word <= 'z') {
			return true;
		}
		//0-9之间，返回
		else if(word >= '0' && word <= '9') {
			return true;
		}
		return false;
	}
}
