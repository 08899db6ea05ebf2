// Stand-in for HOTween's static entry point: makes tweens that play at once, and kills or
// finds them by target (or the tween or sequence itself).
namespace Holoville.HOTween
{
	public class HOTween
	{
		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			Tweener tweener = new Tweener(p_target, p_duration, p_parms, false);
			HOTweenRunner.Add(tweener);
			return tweener;
		}

		// Sets the given values at once, then tweens back to the values the target had.
		public static Tweener From(object p_target, float p_duration, TweenParms p_parms)
		{
			Tweener tweener = new Tweener(p_target, p_duration, p_parms, true);
			HOTweenRunner.Add(tweener);
			return tweener;
		}

		// Returns how many tweens and sequences were killed.
		public static int Kill(object p_target)
		{
			int count = 0;
			foreach (ABSTweenComponent component in HOTweenRunner.Components)
			{
				if (!component.killed && component.Involves(p_target))
				{
					component.killed = true;
					count++;
				}
			}
			HOTweenRunner.Components.RemoveAll(c => c.killed);
			return count;
		}

		// Whether a playing tween or sequence involves p_target.
		public static bool IsTweening(object p_target)
		{
			return HOTweenRunner.Components.Exists(c => !c.killed && !c.paused && c.Involves(p_target));
		}
	}
}
