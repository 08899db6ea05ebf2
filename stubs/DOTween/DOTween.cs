// Stand-in for DOTween's static entry point: generic tweens of a value through a getter and
// setter, and Kill/IsTweening by target or id.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new Tweener(null, duration, () =>
			{
				float a = getter();
				return p => setter(a + (endValue - a) * p);
			});
		}

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return new Tweener(null, duration, () =>
			{
				int a = getter();
				return p => setter((int)Math.Round(a + (endValue - a) * p));
			});
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return new Tweener(null, duration, () =>
			{
				Color a = getter();
				return p => setter(Color.Lerp(a, endValue, p));
			});
		}

		// Kills the tweens whose target or id is targetOrId; with complete, they first jump to
		// their end and call OnComplete. Returns how many were killed.
		public static int Kill(object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (Tween tween in DOTweenRunner.Tweens.ToArray())
			{
				if (tween.killed || !tween.Matches(targetOrId))
				{
					continue;
				}
				count++;
				if (complete && tween.loops >= 0)
				{
					tween.Advance(float.MaxValue);
				}
				tween.killed = true;
			}
			DOTweenRunner.Tweens.RemoveAll(t => t.killed);
			return count;
		}

		// Tweens here are always playing once made, so alsoCheckIfIsPlaying changes nothing.
		public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
		{
			return DOTweenRunner.Tweens.Exists(t => !t.killed && t.Matches(targetOrId));
		}
	}
}
