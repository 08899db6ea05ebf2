// Stand-in for UnityEngine's MonoBehaviour, coroutines and yield instructions (the engine is not here): EngineHost runs the messages, coroutines and Invoke timers each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds the yield instructions and coroutine records that EngineHost steps; MonoBehaviour
	/// hands every coroutine and Invoke call to EngineHost, and its Stop methods finish entries in
	/// its coroutines list by routine, method name or handle, while starting by name reports an
	/// error and returns null when the method yields no IEnumerator.
	/// </summary>
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// A running coroutine: resumes when its frame has come, its scaled-time wait is over and the routine it waits for is done.
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string method;
		internal bool done, endOfFrame;
		internal int frame;
		internal float until;
		internal Coroutine waitFor;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled, wakeQueued;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message) { Debug.Log(message); }
		public bool useGUILayout { get; set; }

		#region Coroutines
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = EngineHost.CallByName(this, methodName, value) as IEnumerator;
			if (routine == null)
			{
				EngineHost.ReportError("Coroutine '" + methodName + "' couldn't be started on " + GetType().Name);
				return null;
			}
			return EngineHost.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.routine == routine)
					EngineHost.Finish(c);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.method == methodName)
					EngineHost.Finish(c);
		}
		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				EngineHost.Finish(routine);
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
				EngineHost.Finish(c);
		}
		#endregion

		#region Invoke
		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return EngineHost.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }
		#endregion
	}
}
