using UnityEngine;
using DG.Tweening;

/// <summary>
/// Wood monster (木头怪): it hides to the side of its lane and jumps into the lane when the runner
/// reaches the WoodleSrangeTrigger child.
/// </summary>
public class WoodleStrange : ObstacleBase
{
	public Transform body;

	/// <summary> Local position of the monster while hidden, one lane aside. </summary>
	public Vector3 hidePos = new Vector3(-3, 0, 0);

	public override void Init()
	{
		base.Init();
		body.localPosition = hidePos;
	}

	/// <summary>
	/// The monster jumps into the lane in 0.4 s.
	/// </summary>
	public void Action()
	{
		body.DOLocalMove(Vector3.zero, 0.4f).SetEase(Ease.OutBack);
	}

	public override void Reset()
	{
		body.DOKill();
		body.localPosition = hidePos;
		base.Reset();
	}
}
