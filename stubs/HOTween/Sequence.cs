// Stand-in for HOTween's SequenceParms (the chained settings of a sequence) and Sequence (below).
using System.Collections.Generic;

namespace Holoville.HOTween
{
	public class SequenceParms
	{
		internal int loops = 1;
		internal LoopType loopType;

		// p_loops -1 = endless.
		public SequenceParms Loops(int p_loops, LoopType p_loopType)
		{
			loops = p_loops;
			loopType = p_loopType;
			return this;
		}
	}

	// Stand-in for HOTween's Sequence: tweens played one after another as one tween. It starts
	// paused until Play(). An appended tween leaves HOTween's own list and plays only as part of
	// the sequence; it reads its start values when the sequence first reaches it.
	public class Sequence : ABSTweenComponent
	{
		readonly List<ABSTweenComponent> members = new List<ABSTweenComponent>();
		readonly List<float> starts = new List<float>();
		float duration;

		public Sequence(SequenceParms p_parms)
		{
			loops = p_parms.loops;
			loopType = p_parms.loopType;
			paused = true;
			HOTweenRunner.Add(this);
		}

		// Adds p_twMember at the end; returns the sequence's new duration.
		public float Append(IHOTweenComponent p_twMember)
		{
			ABSTweenComponent member = (ABSTweenComponent)p_twMember;
			HOTweenRunner.Components.Remove(member);
			members.Add(member);
			starts.Add(duration);
			duration += member.Duration;
			return duration;
		}

		internal override float Duration
		{
			get { return duration; }
		}

		internal override bool Involves(object p_target)
		{
			return p_target != null && (p_target == this || members.Exists(m => m.Involves(p_target)));
		}

		internal override bool TargetGone
		{
			get { return members.Exists(m => m.TargetGone); }
		}

		// Members the time has reached are set to their own fraction.
		internal override void Goto(float p)
		{
			float time = p * duration;
			for (int i = 0; i < members.Count; i++)
			{
				if (time >= starts[i])
				{
					float length = members[i].Duration;
					members[i].Goto(length <= 0f ? 1f : System.Math.Min(1f, (time - starts[i]) / length));
				}
			}
		}
	}
}
