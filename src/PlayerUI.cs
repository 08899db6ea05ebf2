using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The run's HUD: the mission panel, the pause button, the stored items with their timers, the
/// special-event skill button. It opens itself (and the mission intro) once the scene is ready and
/// stays the bottom box; from the bare HUD a death opens the revive offer and a win the score.
/// </summary>
public class PlayerUI : UIBoxBase
{
	public static PlayerUI Instance;

	public MissionState missionState;

	/// <summary> 特殊事件技能按钮 </summary>
	public GameObject specialEventSkill;

	/// <summary> 道具计时条 </summary>
	public UIProgress multipleCoinProgress;
	public UIProgress magnetProgress;
	public UIProgress aircraftProgress;

	/// <summary> 道具数量 </summary>
	public tk2dTextMesh multipleCoinCount;
	public tk2dTextMesh magnetCount;
	public tk2dTextMesh aircraftCount;
	public tk2dTextMesh mustKillCount;
	public tk2dTextMesh protectShieldCount;

	/// <summary> 死亡或胜利后弹框前的等待 </summary>
	private const float EndBoxDelay = 1.5f;
	private bool isEndBoxWaiting;

	public override void Init()
	{
		Instance = this;
		// The mission panel needs MissionBox, which is built before this box.
		missionState.Init();
		specialEventSkill.SetActive(false);
		multipleCoinProgress.gameObject.SetActive(false);
		magnetProgress.gameObject.SetActive(false);
		aircraftProgress.gameObject.SetActive(false);
		// This box is inactive now, so UIManager runs the wait.
		UIManager.Instance.StartCoroutine(ShowWhenReady());
	}

	/// <summary>
	/// Boxes can be shown once the black background, the last one built, is there.
	/// </summary>
	IEnumerator ShowWhenReady()
	{
		while (!GlobalConst.IsReady || BlackBgControl.Instance == null)
		{
			yield return null;
		}
		UIManager.Instance.Show(UIBoxType.PlayerUI);
		// No mission, no intro, in the endless mode.
		if (MissionState.Instance != null)
		{
			UIManager.Instance.Show(UIBoxType.MissionBox);
		}
	}

	public override void Show()
	{
		gameObject.SetActive(true);
	}

	public override void Hide()
	{
		gameObject.SetActive(false);
		UIManager.Instance.Hide(UIBoxType.PlayerUI);
	}

	/// <summary>
	/// The back key on the HUD pauses.
	/// </summary>
	public override void Back()
	{
		PauseOnClick();
	}

	void Update()
	{
		GameData gameData = GameData.Instance;
		multipleCoinCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.MultipleCoin);
		magnetCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Magnet);
		aircraftCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Aircraft);
		mustKillCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.MustKill);
		protectShieldCount.text = "X" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield);

		if (specialEventSkill.activeSelf && !gameData.isInSpecialEvent)
		{
			specialEventSkill.SetActive(false);
		}

		if (!isEndBoxWaiting && UIManager.Instance.curBoxType == UIBoxType.PlayerUI && (gameData.IsDead || gameData.isWin))
		{
			StartCoroutine(ShowEndBox(gameData.IsDead ? UIBoxType.RebornBox : UIBoxType.ScoreBox));
		}
	}

	IEnumerator ShowEndBox(UIBoxType boxType)
	{
		isEndBoxWaiting = true;
		// Time for the fall or the win pose.
		yield return new WaitForSeconds(EndBoxDelay);
		isEndBoxWaiting = false;
		if (UIManager.Instance.curBoxType == UIBoxType.PlayerUI)
		{
			UIManager.Instance.Show(boxType);
		}
	}

	/// <summary>
	/// 特殊事件开始时显示技能按钮，事件结束时隐藏
	/// </summary>
	public void ShowSpecialEventSkill()
	{
		specialEventSkill.SetActive(true);
		specialEventSkill.transform.localScale = Vector3.zero;
		specialEventSkill.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
	}

	#region 按钮
	void PauseOnClick()
	{
		if (!GameData.Instance.IsRunning)
		{
			return;
		}
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		UIManager.Instance.Show(UIBoxType.PauseBox);
	}

	/// <summary>
	/// The event's skill, once: the magnet in the award event, the must-kill dash in the others.
	/// </summary>
	void SpecialEventSkillOnClick()
	{
		if (!GameData.Instance.IsRunning)
		{
			return;
		}
		specialEventSkill.SetActive(false);
		if (GameData.Instance.speicalEventType == ItemType.AwardEvent)
		{
			PlayerController.Instance.StartMagnetCheck(GameData.MagnetUseTime * GameData.Instance.MagnetUseTimeAddPercent);
		}
		else
		{
			PlayerController.Instance.StartMustKillSkill(GameData.MustKillDistance);
		}
	}

	void MultipleCoinOnClick()
	{
		if (UseItem(PlayerData.ItemType.MultipleCoin))
		{
			float time = GameData.MultipleCoinUseTime * GameData.Instance.MultipleCoinUseTimeAddPercent;
			PlayerController.Instance.StartMultipleCoin(time);
			multipleCoinProgress.StartCountDown(time);
		}
	}

	void MagnetOnClick()
	{
		if (UseItem(PlayerData.ItemType.Magnet))
		{
			float time = GameData.MagnetUseTime * GameData.Instance.MagnetUseTimeAddPercent;
			PlayerController.Instance.StartMagnetCheck(time);
			magnetProgress.StartCountDown(time);
		}
	}

	void AircraftOnClick()
	{
		// The giant does not fly, as with the pickup.
		if (GameData.Instance.CurPlayerState == PlayerState.Enlarge)
		{
			return;
		}
		if (UseItem(PlayerData.ItemType.Aircraft))
		{
			float time = GameData.AircraftTime * GameData.Instance.AircraftTimeAddPercent;
			PlayerController.Instance.StartFly(time);
			aircraftProgress.StartCountDown(time);
		}
	}

	void MustKillOnClick()
	{
		if (PlayerController.Instance.IsMustKillong)
		{
			return;
		}
		if (UseItem(PlayerData.ItemType.MustKill))
		{
			PlayerController.Instance.StartMustKillSkill(GameData.MustKillDistance);
		}
	}

	/// <summary>
	/// Shields guard by themselves; the button offers more.
	/// </summary>
	void ProtectShieldOnClick()
	{
		if (!GameData.Instance.IsRunning)
		{
			return;
		}
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		UIManager.Instance.Show(UIBoxType.ProtectShieldBox);
	}
	#endregion

	/// <summary>
	/// Takes one stored item, during the run only.
	/// </summary>
	bool UseItem(PlayerData.ItemType type)
	{
		if (!GameData.Instance.IsRunning || PlayerData.Instance.GetItemNum(type) <= 0)
		{
			return false;
		}
		PlayerData.Instance.ReduceItemNum(type, 1);
		return true;
	}
}
