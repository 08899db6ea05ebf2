// Stand-in for UnityEngine's Animator, AnimatorStateInfo, StateMachineBehaviour and legacy Animation (the engine is not here; the controller asset is missing):
// the Animator is a small state machine over EngineHost.AnimatorStates, advanced once a frame while its object is active.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string fullName;
		readonly float time, stateLength;
		internal AnimatorStateInfo(string fullName, float time, float length)
		{
			this.fullName = fullName ?? "";
			this.time = time;
			stateLength = length;
		}
		// Time in loops of the state's length (keeps growing past 1), or seconds for a state without a length.
		public float normalizedTime { get { return stateLength > 0 ? time / stateLength : time; } }
		public float length { get { return stateLength; } }
		public int fullPathHash { get { return fullName.GetHashCode(); } }
		public int shortNameHash { get { return ShortName(fullName).GetHashCode(); } }
		public bool IsName(string name) { return name == fullName || name == ShortName(fullName); }
		static string ShortName(string n) { return n.Substring(n.LastIndexOf('.') + 1); }
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	// Each frame: a state whose EnterOn trigger is set, or whose bool has just changed to the value it names, is entered from
	// any state (consuming it), first match in table order; otherwise after Length seconds the state moves to Next.
	// Triggers no state listens to are dropped; others wait until they fire or are reset.
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public bool applyRootMotion;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly HashSet<string> triggers = new HashSet<string>();
		List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		AnimatorStateDef current;
		float stateTime;
		string playRequest;

		public void SetTrigger(string name) { triggers.Add(name); }
		public void ResetTrigger(string name) { triggers.Remove(name); }
		public void SetBool(string name, bool value)
		{
			if (GetBool(name) != value)
				triggers.Add(value ? name : "!" + name);
			bools[name] = value;
		}
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
		public void Play(string stateName) { playRequest = stateName; }
		public void Play(string stateName, int layer) { playRequest = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { playRequest = stateName; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return current == null ? new AnimatorStateInfo("", 0, 0) : new AnimatorStateInfo(current.Name, stateTime, current.Length);
		}

		// The host attaches one instance of each StateMachineBehaviour, as the controller asset would hold them.
		public void AddBehaviour(StateMachineBehaviour b) { behaviours.Add(b); }
		public T GetBehaviour<T>() where T : StateMachineBehaviour
		{
			T[] all = GetBehaviours<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetBehaviours<T>() where T : StateMachineBehaviour
		{
			List<T> list = new List<T>();
			foreach (StateMachineBehaviour b in behaviours)
				if (b is T)
					list.Add((T)b);
			return list.ToArray();
		}

		// An instantiated animator gets its own behaviour instances and starts from the entry state.
		internal void OwnBehaviours()
		{
			List<StateMachineBehaviour> copies = new List<StateMachineBehaviour>();
			foreach (StateMachineBehaviour b in behaviours)
			{
				StateMachineBehaviour copy = (StateMachineBehaviour)Activator.CreateInstance(b.GetType(), true);
				EngineHost.CopyFields(b, copy, null, 0);
				copies.Add(copy);
			}
			behaviours = copies;
			current = null;
			stateTime = 0;
		}

		static AnimatorStateDef State(string name)
		{
			foreach (AnimatorStateDef s in EngineHost.AnimatorStates)
				if (s.Name == name || s.Name.EndsWith("." + name))
					return s;
			return null;
		}

		internal void Tick(float deltaTime)
		{
			List<AnimatorStateDef> table = EngineHost.AnimatorStates;
			if (table == null || table.Count == 0)
				return;
			if (current == null)
			{
				Enter(table[0]);
				return;
			}
			stateTime += deltaTime * speed;
			AnimatorStateDef next = playRequest != null ? State(playRequest) : null;
			playRequest = null;
			if (next == null)
				foreach (AnimatorStateDef s in table)
				{
					string cond = s.EnterOn;
					if (string.IsNullOrEmpty(cond))
						continue;
					if (triggers.Contains(cond))
					{
						triggers.Remove(cond);
						next = s;
						break;
					}
				}
			triggers.RemoveWhere(t => !table.Exists(s => s.EnterOn == t));
			if (next == null && current.Length > 0 && stateTime >= current.Length - 1e-4f && current.Next != null)
				next = State(current.Next);
			if (next != null)
				Enter(next);
		}

		void Enter(AnimatorStateDef state)
		{
			if (current != null)
			{
				AnimatorStateInfo old = GetCurrentAnimatorStateInfo(0);
				foreach (StateMachineBehaviour b in behaviours.ToArray())
					Callback(b, false, old);
			}
			current = state;
			stateTime = 0;
			AnimatorStateInfo info = GetCurrentAnimatorStateInfo(0);
			foreach (StateMachineBehaviour b in behaviours.ToArray())
				Callback(b, true, info);
		}

		void Callback(StateMachineBehaviour b, bool enter, AnimatorStateInfo info)
		{
			try
			{
				if (enter)
					b.OnStateEnter(this, info, 0);
				else
					b.OnStateExit(this, info, 0);
			}
			catch (Exception e)
			{
				EngineHost.ReportError(b.GetType().Name + (enter ? ".OnStateEnter" : ".OnStateExit") + " threw " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}
	}

	// Legacy animation: keeps which clip plays ("" for the default clip); nothing moves.
	public class Animation : Behaviour
	{
		public bool playAutomatically = true;
		string playing;
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play() { return Play(""); }
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
		public void Stop() { playing = null; }
	}
}
