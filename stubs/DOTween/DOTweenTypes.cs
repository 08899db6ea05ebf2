// Stand-in for DOTween's delegates and enums (namespace DG.Tweening).
namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);

	// Eases are kept for the callers' sake; every tween here runs linear.
	public enum Ease
	{
		Linear,
		InBack,
		InCubic,
		InOutBack,
		InOutElastic,
		OutBack,
		OutElastic,
		OutExpo
	}

	public enum LoopType
	{
		Restart,
		Yoyo
	}
}
