using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the obstacles: the hit rule when the runner touches one, the knock-away when a giant or
/// the smash skill hits it, and Reset for the pool's next use.
/// </summary>
public abstract class ObstacleBase : ItemBase
{
	/// <summary> Picks the death animation when this obstacle kills the runner. </summary>
	public bool isMovingObstacle;

	/// <summary> Hearts a hit takes; 0 lets the runner pass. </summary>
	protected int reducePlayerHP = 1;
	/// <summary> Only an active obstacle hurts; a knocked-away one does not. </summary>
	protected bool isActive = true;

	#region 击飞
	private const float FlyTime = 2f;
	protected float flytime = FlyTime;
	/// <summary> Forward and 15 degrees up, away from the runner. </summary>
	protected Vector3 attackedDirect = new Vector3(0, 0.259f, 0.966f);
	protected float attackedSpeed = 80f;
	#endregion

	private Vector3 originLocalPos;
	private Quaternion originLocalRot;
	private bool hasOriginPose;
	private Coroutine flyRoutine;

	/// <summary>
	/// The runner touched the obstacle (or EnlargeCheck or ReduceHideItem did for it).
	/// </summary>
	public override void GetItem()
	{
		// A giant knocks the obstacle away and takes no harm.
		if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
		{
			AudioManger.Instance.PlaySound(AudioManger.SoundName.HitBig);
			BeAttackedAnimation();
			return;
		}

		// Right after a hit, the obstacles ahead are cleared away.
		if (PlayerController.Instance.isReduceHideItem)
		{
			gameObject.SetActive(false);
			return;
		}

		if (MonoSingletonBase<GameData>.Instance.isInvincible)
			return;

		if (reducePlayerHP <= 0)
			return;

		// The shield takes the hit and the obstacle vanishes.
		if (PlayerController.Instance.CheckProtectShield())
		{
			gameObject.SetActive(false);
			PlayerController.Instance.ProtectShieldCollisionEffect();
			PlayObstacleSound();
			return;
		}

		if (isActive == false)
			return;
		IsHertPlayer = true;
		MonoSingletonBase<GameData>.Instance.ReducePlayerHP(reducePlayerHP, this);
		PlayObstacleSound();

		// A runner who survives the hit gets the obstacles just ahead cleared.
		if (MonoSingletonBase<GameData>.Instance.PlayerHP > 0)
		{
			PlayerController.Instance.StartRemoveObstacle();
		}
	}

	public override void Init()
	{
		// The authored pose is kept once, so Reset can undo moving, falling and knock-away.
		if (!hasOriginPose)
		{
			originLocalPos = transform.localPosition;
			originLocalRot = transform.localRotation;
			hasOriginPose = true;
		}
		isActive = true;
	}

	public override void PlayItemAnimation()
	{
	}

	public override void Reset()
	{
		if (flyRoutine != null)
		{
			StopCoroutine(flyRoutine);
			flyRoutine = null;
		}
		if (hasOriginPose)
		{
			transform.localPosition = originLocalPos;
			transform.localRotation = originLocalRot;
		}
		isActive = true;
		IsHertPlayer = false;
		flytime = FlyTime;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// The smash skill knocks every obstacle it touches away.
	/// </summary>
	public override void MustKillEffect(PlayerController.MustKillKind mustKind)
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.HitBig);
		BeAttackedAnimation();
	}

	/// <summary>
	/// Knocked away: the obstacle flies along attackedDirect for flytime, then is hidden.
	/// </summary>
	public virtual void BeAttackedAnimation()
	{
		if (isActive == false || gameObject.activeInHierarchy == false)
			return;
		isActive = false;
		flyRoutine = StartCoroutine(FlyAway());
	}

	IEnumerator FlyAway()
	{
		while (flytime > 0)
		{
			while (MonoSingletonBase<GameData>.Instance.IsPause)
			{
				yield return 0;
			}
			flytime -= Time.deltaTime;
			transform.Translate(attackedDirect * attackedSpeed * Time.deltaTime);
			yield return 0;
		}

		flyRoutine = null;
		gameObject.SetActive(false);
	}

	protected void PlayObstacleSound()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.HitBig);
	}
}
