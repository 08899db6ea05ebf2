// Stand-in for HOTween's enums and callback delegate (namespaces Holoville.HOTween and .Core).
namespace Holoville.HOTween
{
	// Eases are kept for the callers' sake; every tween here runs linear.
	public enum EaseType
	{
		Linear,
		EaseInBack,
		EaseInExpo,
		EaseInOutBack,
		EaseInOutQuart,
		EaseOutBack,
		EaseOutBounce,
		EaseOutCubic,
		EaseOutElastic
	}

	public enum LoopType
	{
		Restart,
		Yoyo
	}

	// Update: scaled time; TimeScaleIndependentUpdate: runs on while Time.timeScale is 0.
	public enum UpdateType
	{
		Update,
		TimeScaleIndependentUpdate
	}

	public interface IHOTweenComponent
	{
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
