// Stand-in for HOTween's Tweener: tweens the target's public fields or properties named in the
// TweenParms. A To tween reads its start values when it first runs (after its delay); a From
// tween sets the given values at once and runs back to the values the target had.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween
{
	public class Tweener : ABSTweenComponent
	{
		internal readonly object target;
		readonly float duration;
		readonly List<TweenParms.PropDef> props;
		readonly bool isFrom;
		List<Action<float>> setters;

		internal Tweener(object target, float duration, TweenParms parms, bool isFrom)
		{
			this.target = target;
			this.duration = duration;
			this.isFrom = isFrom;
			props = parms.props;
			loops = parms.loops;
			loopType = parms.loopType;
			delay = parms.delay;
			updateType = parms.updateType;
			onComplete = parms.onComplete;
			if (isFrom)
			{
				Goto(0f);
			}
		}

		internal override float Duration
		{
			get { return duration; }
		}

		internal override bool Involves(object p_target)
		{
			return p_target != null && (p_target == this || Equals(p_target, target));
		}

		internal override bool TargetGone
		{
			get { UnityEngine.Object o = target as UnityEngine.Object; return target != null && o == null; }
		}

		internal override void Goto(float p)
		{
			if (setters == null)
			{
				setters = new List<Action<float>>();
				foreach (TweenParms.PropDef prop in props)
				{
					Action<float> setter = Startup(prop);
					if (setter != null)
					{
						setters.Add(setter);
					}
				}
			}
			foreach (Action<float> setter in setters)
			{
				setter(p);
			}
		}

		// Finds the member by name and returns what sets it at a fraction of the way (null, with a
		// log line, when the member or its type is not one HOTween could tween).
		Action<float> Startup(TweenParms.PropDef prop)
		{
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(prop.name, BindingFlags.Public | BindingFlags.Instance);
			FieldInfo field = property == null ? type.GetField(prop.name, BindingFlags.Public | BindingFlags.Instance) : null;
			if (property == null && field == null)
			{
				Debug.Log("HOTween: " + type.Name + " has no property or field " + prop.name);
				return null;
			}
			Type valueType = property != null ? property.PropertyType : field.FieldType;
			object current = property != null ? property.GetValue(target, null) : field.GetValue(target);
			Func<float, object> valueAt = isFrom
				? PlugValues.Make(valueType, prop.value, current, false)
				: PlugValues.Make(valueType, current, prop.value, prop.isRelative);
			if (valueAt == null)
			{
				Debug.Log("HOTween: cannot tween " + prop.name + " of type " + valueType.Name);
				return null;
			}
			if (property != null)
			{
				return p => property.SetValue(target, valueAt(p), null);
			}
			return p => field.SetValue(target, valueAt(p));
		}
	}
}
