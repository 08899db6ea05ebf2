// Stand-in for HOTween's value plug-ins: how each kind of value moves from start to end.
// Quaternions move through Euler angles, each axis the short way round; their end may be given
// as a Quaternion or as Euler angles (a Vector3).
using System;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	internal static class PlugValues
	{
		// The value at fraction p (0..1) of the way from start to end (end added to start when
		// relative); null for a type that cannot be tweened.
		internal static Func<float, object> Make(Type type, object start, object end, bool relative)
		{
			if (type == typeof(float))
			{
				float a = Convert.ToSingle(start);
				float b = Convert.ToSingle(end) + (relative ? a : 0f);
				return p => a + (b - a) * p;
			}
			if (type == typeof(int))
			{
				int a = Convert.ToInt32(start);
				int b = Convert.ToInt32(end) + (relative ? a : 0);
				return p => (int)Math.Round(a + (b - a) * p);
			}
			if (type == typeof(Vector3))
			{
				Vector3 a = (Vector3)start;
				Vector3 b = relative ? a + (Vector3)end : (Vector3)end;
				return p => Vector3.Lerp(a, b, p);
			}
			if (type == typeof(Vector2))
			{
				Vector2 a = (Vector2)start;
				Vector2 b = relative ? a + (Vector2)end : (Vector2)end;
				return p => Vector2.Lerp(a, b, p);
			}
			if (type == typeof(Color))
			{
				Color a = (Color)start;
				Color b = relative ? a + (Color)end : (Color)end;
				return p => Color.Lerp(a, b, p);
			}
			if (type == typeof(Quaternion))
			{
				Vector3 a = ((Quaternion)start).eulerAngles;
				Vector3 b = end is Vector3 ? (Vector3)end : ((Quaternion)end).eulerAngles;
				Vector3 d = relative ? b : new Vector3(ShortAngle(b.x - a.x), ShortAngle(b.y - a.y), ShortAngle(b.z - a.z));
				return p => Quaternion.Euler(a + d * p);
			}
			return null;
		}

		// The same turn as delta degrees, within -180..180.
		static float ShortAngle(float delta)
		{
			return ((delta % 360f) + 540f) % 360f - 180f;
		}
	}
}
