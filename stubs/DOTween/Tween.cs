// Stand-in for DOTween's Tween (and Tweener, below): a value moving from its start (read when the tween first runs)
// to its end over the duration, advanced each frame by DOTweenRunner on scaled time. Ease is
// linear. Loops: 1 by default, -1 = endless; Yoyo runs every other loop backwards.
using UnityEngine;

namespace DG.Tweening
{
	public abstract class Tween
	{
		// Frame times summed in float fall a hair short of the duration; this much counts as done.
		const float Epsilon = 1e-4f;

		internal object target;
		internal object id;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		internal TweenCallback onComplete;
		internal TweenCallback onUpdate;
		internal bool killed;
		// Reads the start value and returns what sets the value at a fraction (0..1) of the way.
		internal System.Func<System.Action<float>> startup;
		System.Action<float> apply;
		float elapsed;

		internal bool Matches(object targetOrId)
		{
			return targetOrId != null && (Equals(targetOrId, target) || Equals(targetOrId, id));
		}

		// The target's object was destroyed.
		internal bool TargetGone
		{
			get { Object o = target as Object; return target != null && o == null; }
		}

		// Moves the tween on by dt seconds; once past its last loop it is killed and OnComplete runs.
		internal void Advance(float dt)
		{
			if (apply == null)
			{
				apply = startup();
			}
			elapsed += dt;
			bool done = loops >= 0 && elapsed + Epsilon >= duration * loops;
			// Loop n runs p from 0 to 1, or back when n is odd in Yoyo; the last loop ends at its end.
			long loop = done ? loops - 1 : duration > 0f ? (long)(elapsed / duration) : 0;
			float p = done || duration <= 0f ? 1f : elapsed / duration - loop;
			apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - p : p);
			onUpdate?.Invoke();
			if (done)
			{
				killed = true;
				onComplete?.Invoke();
			}
		}
	}

	// Stand-in for DOTween's Tweener: a tween of one value, given by how to start it.
	public class Tweener : Tween
	{
		internal Tweener(object target, float duration, System.Func<System.Action<float>> startup)
		{
			this.target = target;
			this.duration = duration;
			this.startup = startup;
			DOTweenRunner.Add(this);
		}
	}
}
