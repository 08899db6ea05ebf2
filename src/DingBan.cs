using UnityEngine;
using DG.Tweening;

/// <summary>
/// Spike board (钉板): its spikes lie hidden in the road and shoot up when the runner reaches the
/// DingBanTrigger child.
/// </summary>
public class DingBan : ObstacleBase
{
	public Transform spikes;

	/// <summary> Local position of the spikes while hidden, below the road. </summary>
	private static readonly Vector3 HidePos = new Vector3(0, -1.5f, 0);

	public override void Init()
	{
		base.Init();
		spikes.localPosition = HidePos;
	}

	/// <summary>
	/// The spikes rise to the road in 0.15 s.
	/// </summary>
	public void Action()
	{
		spikes.DOLocalMove(Vector3.zero, 0.15f).SetEase(Ease.OutBack);
	}

	public override void Reset()
	{
		spikes.DOKill();
		spikes.localPosition = HidePos;
		base.Reset();
	}
}
