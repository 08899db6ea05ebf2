// Stand-in for HOTween's TweenParms: the chained settings of one tween.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal class PropDef
		{
			internal string name;
			internal object value;
			internal bool isRelative;
		}

		internal readonly List<PropDef> props = new List<PropDef>();
		internal int loops = 1;
		internal LoopType loopType;
		internal float delay;
		internal UpdateType updateType;
		internal TweenDelegate.TweenCallback onComplete;

		// Tweens the public field or property p_propName to (or, in From, from) p_endValOrPlugin.
		public TweenParms Prop(string p_propName, object p_endValOrPlugin)
		{
			return Prop(p_propName, p_endValOrPlugin, false);
		}

		// With p_isRelative the value is added to the start value.
		public TweenParms Prop(string p_propName, object p_endValOrPlugin, bool p_isRelative)
		{
			props.Add(new PropDef { name = p_propName, value = p_endValOrPlugin, isRelative = p_isRelative });
			return this;
		}

		// The ease is accepted but tweens here run linear.
		public TweenParms Ease(EaseType p_easeType)
		{
			return this;
		}

		public TweenParms Delay(float p_delay)
		{
			delay = p_delay;
			return this;
		}

		// p_loops -1 = endless.
		public TweenParms Loops(int p_loops, LoopType p_loopType)
		{
			loops = p_loops;
			loopType = p_loopType;
			return this;
		}

		public TweenParms UpdateType(UpdateType p_updateType)
		{
			updateType = p_updateType;
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			onComplete = p_function;
			return this;
		}
	}
}
