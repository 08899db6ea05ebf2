/*
 * Drives a HUD panel: shows remaining lives as active child icons, clips an energy bar to a
 * fraction, and when energy is full, starts PlayerController's StartMustKillSkill with a
 * half-second draining bar. Handlers are added to GameData's events on enable, and energy reports
 * are ignored while the drain runs. If the runner is not in Normal state when the bar fills, a
 * one-shot state listener delays the start until Normal returns. StopCountDown ends a drain early
 * and empties the bar.
 */
using UnityEngine;
using System.Collections;

public class PlayerInfo : MonoBehaviour
{
	/// <summary>
	/// Reassigned on every enable, so it points at the most recently enabled panel.
	/// </summary>
	public static PlayerInfo Instance;

	public Transform hpFront;				// 血量图片
	public tk2dSprite playerIcon;			// 玩家头像图标

	public tk2dClippedSprite getEnergyFront;// 能量图片
	public ParticleSystem ChongNeng;        // 充能粒子特效

	private float countValue;				// 更新时倒计时值
	private float countSumValue;			// 更新时总倒计时值
	private bool  isEnergyCountDown;
	private GameData gameData;				// 监听的游戏数据

	void OnEnable()
	{
		Instance = this;
		
		// 事件监听
		gameData = GameData.Instance;
		gameData.PlayerHPEvent += PlayerHPCountChange;
		gameData.PlayerEnergyEvent += PlayerEnergyChange;
		playerIcon.SetSprite(ModelData.Instance.GetPlayerIcon(PlayerData.Instance.GetSelectedModel()));
	}

	// Removed from the GameData they were added to, which a scene change may already have destroyed.
	void OnDisable()
	{
		gameData.PlayerHPEvent -= PlayerHPCountChange;
		gameData.PlayerEnergyEvent -= PlayerEnergyChange;
		gameData.PlayerStateChangeEvent -= ChangePlayerState;
	}

	#region 玩家数值改变
	// 玩家生命次数改变
	private void PlayerHPCountChange(float hpNum)
	{
		for (int i = 0; i < hpFront.childCount; i++)
		{
			// With hpNum 1.5 and three children, children 0 and 1 show and child 2 hides.
			if (i < hpNum)
			{
				hpFront.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				hpFront.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	private void PlayerEnergyChange(float energyPercent)
	{
		// During the drain the bar shows time left, so energy values must not overwrite it.
		if (isEnergyCountDown)
		{
			return;
		}
		// The clip width is a 0 to 1 fraction, so 0.4 shows 40% of the sprite.
		getEnergyFront.ClipRect = new Rect(0, 0, energyPercent, 1);
		if (energyPercent >= 1)
		{
		    CheckAndStartEnlarge();
		}
	}

    private bool IsCanEnlarge()
    {
        if (GameData.Instance.CurPlayerState != PlayerState.Normal)
        {
            return false;
        }
        return true;
    }

    private void ChangePlayerState(PlayerState state)
    {
        switch (state)
        {
            case PlayerState.Normal:
                StartCountDownEnergy();
                break;
            default:
                return;
        }
        // One-shot listener: it waits through other states (PreFly to Fly) and unsubscribes once
        // the runner is back to Normal.
        GameData.Instance.PlayerStateChangeEvent -= ChangePlayerState;
    }

    public void CheckAndStartEnlarge()
    {
        if (IsCanEnlarge())
	    {
	        StartCountDownEnergy();
	    }
	    else
	    {
	        // 状态改变时开始计时 (once, however often the bar fills meanwhile)
	        GameData.Instance.PlayerStateChangeEvent -= ChangePlayerState;
	        GameData.Instance.PlayerStateChangeEvent += ChangePlayerState;
	    }
    }

	// 开始计时
	private void StartCountDownEnergy()
	{
		// Stops any drain already running so two coroutines never decrement countValue together.
		StopCoroutine("CountDown");
		isEnergyCountDown = true;
		countValue = 0.5f;
		countSumValue = countValue;
		GameData.Instance.CurEnergyNum = 0;
		PlayerController.Instance.StartMustKillSkill(GameData.MustKillDistance);
		StartCoroutine("CountDown");
	}

	// 倒计时方法
	private IEnumerator CountDown()
	{
		while (countValue > 0)
		{
            // The bar holds while the game is paused.
            while (GameData.Instance.IsPause)
            {
                yield return 0;
            }
			countValue -= Time.deltaTime;
			// After 0.2 seconds, countValue is 0.3, so the bar shows 0.3 / 0.5 = 60%.
			getEnergyFront.ClipRect = new Rect(0, 0, countValue / countSumValue, 1);
			yield return 0;
		}
		isEnergyCountDown = false;
	}

	public void StopCountDown()
	{
	    // The guard also ensures countSumValue is 0.5 before the division below.
	    if (!isEnergyCountDown)
	    {
	        return;
	    }
        StopCoroutine("CountDown");
	    countValue = 0;
	    getEnergyFront.ClipRect = new Rect(0, 0, countValue / countSumValue, 1);
	    isEnergyCountDown = false;
	}
	#endregion

    #region 收集粒子特效

    // 收集粒子特效
    public void PlayCollectEffect()
    {
        // The effect object is shown first if hidden, then played.
        if (!ChongNeng.gameObject.activeSelf)
        {
            ChongNeng.gameObject.SetActive(true);
        }
        ChongNeng.Play();
    }

    #endregion
}
