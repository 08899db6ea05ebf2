// Stand-in for HOTween's ABSTweenComponent: what tweens and sequences share. HOTweenRunner
// advances it each frame (after its delay) on scaled time, or unscaled time with
// TimeScaleIndependentUpdate. Loops: 1 by default, -1 = endless; Yoyo runs every other loop
// backwards. Ease is linear.
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public abstract class ABSTweenComponent : IHOTweenComponent
	{
		// Frame times summed in float fall a hair short of the duration; this much counts as done.
		const float Epsilon = 1e-4f;

		internal int loops = 1;
		internal LoopType loopType;
		internal float delay;
		internal UpdateType updateType;
		internal TweenDelegate.TweenCallback onComplete;
		internal bool paused;
		internal bool killed;
		float elapsed;

		internal abstract float Duration { get; }

		// Whether p_target is this component or what it tweens.
		internal abstract bool Involves(object p_target);

		// The object of something it tweens was destroyed.
		internal abstract bool TargetGone { get; }

		// Sets what it tweens to a fraction (0..1) of the way through one loop.
		internal abstract void Goto(float p);

		public void Play()
		{
			paused = false;
		}

		internal void Advance()
		{
			if (paused)
			{
				return;
			}
			float dt = updateType == UpdateType.TimeScaleIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
			if (delay > 0f)
			{
				delay -= dt;
				if (delay > 0f)
				{
					return;
				}
				dt = -delay;
				delay = 0f;
			}
			elapsed += dt;
			float duration = Duration;
			bool done = loops >= 0 && elapsed + Epsilon >= duration * loops;
			// Loop n runs p from 0 to 1, or back when n is odd in Yoyo; the last loop ends at its end.
			long loop = done ? loops - 1 : duration > 0f ? (long)(elapsed / duration) : 0;
			float p = done || duration <= 0f ? 1f : elapsed / duration - loop;
			Goto(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - p : p);
			if (done)
			{
				killed = true;
				onComplete?.Invoke();
			}
		}
	}
}
