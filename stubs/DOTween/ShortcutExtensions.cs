// Stand-in for DOTween's shortcut extensions on Transform; the transform is the tween's target.
// snapping (rounding to whole units) is never asked for by the callers and is not done.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 a = target.localPosition;
				return p => target.localPosition = Vector3.Lerp(a, endValue, p);
			});
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, duration, () =>
			{
				float a = target.position.y;
				return p =>
				{
					Vector3 pos = target.position;
					target.position = new Vector3(pos.x, a + (endValue - a) * p, pos.z);
				};
			});
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 a = target.localScale;
				return p => target.localScale = Vector3.Lerp(a, endValue, p);
			});
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}
	}
}
