using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the pickups. A taken pickup hides itself; under the magnet it flies to the player and
/// is taken there. Reset puts it back in its place and shows it again, for the pool's next use.
/// </summary>
public abstract class PropsBase : ItemBase
{
	/// <summary> How much faster than the runner a pulled pickup flies, in units a second. </summary>
	private const float AbsorbSpeed = 40f;

	private Vector3 originLocalPos;
	private bool hasOriginPos;
	private Coroutine absorbRoutine;

	public override void Init()
	{
		// The authored place is kept once, so Reset can undo the magnet's pull.
		if (!hasOriginPos)
		{
			originLocalPos = transform.localPosition;
			hasOriginPos = true;
		}
		isUseAbsorbing = false;
	}

	public override void PlayItemAnimation()
	{
	}

	public override void Reset()
	{
		if (absorbRoutine != null)
		{
			StopCoroutine(absorbRoutine);
			absorbRoutine = null;
		}
		if (hasOriginPos)
		{
			transform.localPosition = originLocalPos;
		}
		isUseAbsorbing = false;
		IsHertPlayer = false;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides a taken pickup so that it cannot be taken again.
	/// </summary>
	protected void HideObj()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 吸附：the magnet pulls the pickup to target, where it is taken. The player's own trigger and
	/// EnlargeCheck leave a pickup alone while it flies.
	/// </summary>
	public override void UseAbsorbAnim(Transform target)
	{
		if (isUseAbsorbing || !gameObject.activeInHierarchy)
		{
			return;
		}
		isUseAbsorbing = true;
		absorbRoutine = StartCoroutine(Absorbing(target));
	}

	IEnumerator Absorbing(Transform target)
	{
		while (true)
		{
			while (MonoSingletonBase<GameData>.Instance.IsPause)
			{
				yield return 0;
			}

			// Faster than the runner, so it always catches up.
			float step = (MonoSingletonBase<GameData>.Instance.runSpeed + AbsorbSpeed) * Time.deltaTime;
			float distance = Vector3.Distance(transform.position, target.position);
			if (distance <= step)
			{
				break;
			}
			transform.position = transform.position + (target.position - transform.position) * (step / distance);
			yield return 0;
		}

		absorbRoutine = null;
		GetItem();
	}
}
