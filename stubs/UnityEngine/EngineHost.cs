// The host's side of the engine stand-in (not Unity API; the engine is not here): frames, messages, coroutines, Invoke timers, triggers, Instantiate, Destroy, prefabs, scenes, input.
// While SceneBuilder runs (and while Instantiate or FillFields builds), Awake/OnEnable wait until the build is done, as in a real scene load:
// the builder may wire fields after AddComponent and the scripts' Awake sees them. Objects made while PrefabFactory runs are assets:
// outside the scene, no messages; Instantiate makes live copies. Script exceptions are caught, printed once to Console.Error and kept in Errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static float FrameTime = 0.02f;
		public static string PersistentDataPath;
		public static Func<string, GameObject> PrefabFactory;
		public static Action<string> SceneBuilder;
		public static List<AnimatorStateDef> AnimatorStates = new List<AnimatorStateDef>();
		public static bool QuitRequested;
		public static string LastOpenedUrl;
		public static bool Quiet;
		public static readonly List<string> Errors = new List<string>();
		public static string CurrentScene { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int assetDepth;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(), frameList = new List<MonoBehaviour>();
		static readonly List<Collider> colliders = new List<Collider>();
		static readonly List<Animator> animators = new List<Animator>();
		static readonly List<Coroutine> running = new List<Coroutine>(), runList = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<MonoBehaviour> pendingWake = new List<MonoBehaviour>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly HashSet<string> reported = new HashSet<string>();
		static int buildDepth;
		static bool inStep, endOfFrame, dirty;
		static string pendingScene;
		static float fixedTime;

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
			public bool cancelled;
		}

		public static IEnumerable<GameObject> AllObjects
		{
			get
			{
				foreach (GameObject g in objects.ToArray())
					if (!g.destroyed)
						yield return g;
			}
		}

		#region Frames
		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames; f++)
			{
				inStep = true;
				endOfFrame = false;
				try
				{
					Time.Advance(FrameTime);
					Input.BeginFrame();
					frameList.Clear();
					frameList.AddRange(behaviours);
					// A script added this frame gets FixedUpdate here before its Start, which runs
					// only in the loop below; in Unity, Start comes before a script's first
					// FixedUpdate.
					for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
						foreach (MonoBehaviour mb in frameList)
							if (Live(mb))
								Call(mb, Msg(mb).FixedUpdate, null);
					foreach (MonoBehaviour mb in frameList)
						if (Live(mb) && !mb.started)
						{
							mb.started = true;
							Call(mb, Msg(mb).Start, null);
						}
					foreach (MonoBehaviour mb in frameList)
						if (Live(mb) && mb.started)
							Call(mb, Msg(mb).Update, null);
					RunInvokes();
					RunCoroutines(false);
					foreach (Animator a in animators.ToArray())
						if (!a.destroyed && a.isEnabled && a.go.activeInHierarchy)
							a.Tick(Time.deltaTime);
					foreach (MonoBehaviour mb in frameList)
						if (Live(mb) && mb.started)
							Call(mb, Msg(mb).LateUpdate, null);
					// Trigger messages go out here, after LateUpdate; Unity sends them from the
					// physics step that follows FixedUpdate, before Update.
					RunTriggers();
					endOfFrame = true;
					RunCoroutines(true);
					RunDestroys();
				}
				finally
				{
					inStep = false;
				}
				if (pendingScene != null)
				{
					string s = pendingScene;
					pendingScene = null;
					DoLoad(s);
				}
			}
		}

		public static void Wait(float seconds)
		{
			Step(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4)));
		}

		static bool Live(MonoBehaviour mb) { return mb.enableCalled && !mb.destroyed; }

		static void Compact()
		{
			if (!dirty)
				return;
			dirty = false;
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			animators.RemoveAll(a => a.destroyed);
		}

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g, false);
			foreach (GameObject g in prefabs.Values)
				if (!ReferenceEquals(g, null))
					Kill(g, false);
			objects.Clear(); behaviours.Clear(); colliders.Clear(); animators.Clear(); running.Clear(); invokes.Clear();
			destroyQueue.Clear(); pendingWake.Clear(); prefabs.Clear(); prevKeys.Clear(); prevPairs.Clear();
			Errors.Clear(); reported.Clear();
			buildDepth = assetDepth = 0;
			inStep = dirty = false;
			pendingScene = CurrentScene = LastOpenedUrl = null;
			QuitRequested = false;
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
		}
		#endregion

		#region Input
		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
		public static void SetMouse(Vector3 position, bool held)
		{
			Input.mouse = position;
			Input.mouseSet = true;
			Input.mouseSetHeld = held;
		}
		#endregion

		#region Scenes and prefabs
		// From the host between frames the scene loads at once; from a script (inside a frame, or a handler the host calls) at the end of the frame.
		public static void LoadScene(string name)
		{
			if (inStep)
				pendingScene = name;
			else
				DoLoad(name);
		}

		internal static void LoadSceneFromScript(string name) { pendingScene = name; }

		static void DoLoad(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parentT == null && !g.dontDestroy)
					DestroyNow(g, true);
			Compact();
			CurrentScene = name;
			Time.levelLoadTime = Time.time;
			buildDepth++;
			try
			{
				if (SceneBuilder != null)
					SceneBuilder(name);
			}
			finally
			{
				EndBuild();
			}
		}

		public static GameObject GetPrefab(string name)
		{
			GameObject go;
			if (prefabs.TryGetValue(name, out go) && (ReferenceEquals(go, null) || !go.destroyed))
				return go;
			if (PrefabFactory == null)
				return null;
			assetDepth++;
			try
			{
				go = PrefabFactory(name);
			}
			finally
			{
				assetDepth--;
			}
			prefabs[name] = go;
			return go;
		}

		static void EndBuild()
		{
			if (--buildDepth > 0)
				return;
			while (pendingWake.Count > 0)
			{
				MonoBehaviour[] list = pendingWake.ToArray();
				pendingWake.Clear();
				foreach (MonoBehaviour mb in list)
				{
					mb.wakeQueued = false;
					Wake(mb);
				}
			}
		}
		#endregion

		#region Life cycle
		internal static void Register(GameObject g)
		{
			if (!g.isAsset)
				objects.Add(g);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.go.isAsset)
				return;
			if (c is MonoBehaviour)
				behaviours.Add((MonoBehaviour)c);
			else if (c is Collider)
				colliders.Add((Collider)c);
			else if (c is Animator)
				animators.Add((Animator)c);
			Wake(c as MonoBehaviour);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb == null || mb.destroyed || mb.go.isAsset || !mb.go.activeInHierarchy)
				return;
			if (buildDepth > 0)
			{
				if (!mb.wakeQueued)
				{
					mb.wakeQueued = true;
					pendingWake.Add(mb);
				}
				return;
			}
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, Msg(mb).Awake, null);
			}
			if (mb.isEnabled && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy)
			{
				mb.enableCalled = true;
				Call(mb, Msg(mb).OnEnable, null);
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (mb.enableCalled)
			{
				mb.enableCalled = false;
				Call(mb, Msg(mb).OnDisable, null);
			}
			mb.StopAllCoroutines();
		}

		internal static void HierarchyActiveChanged(GameObject g, bool nowActive)
		{
			if (g.isAsset || g.destroyed)
				return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour)
				{
					if (nowActive)
						Wake((MonoBehaviour)c);
					else
						Sleep((MonoBehaviour)c);
				}
			foreach (Transform t in g.transform.children.ToArray())
				if (t.go.active)
					HierarchyActiveChanged(t.go, nowActive);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.go == null || mb.go.isAsset || !mb.awoken || mb.destroyed || !mb.go.activeInHierarchy)
				return;
			if (mb.isEnabled && !mb.enableCalled)
			{
				mb.enableCalled = true;
				Call(mb, Msg(mb).OnEnable, null);
			}
			else if (!mb.isEnabled && mb.enableCalled)
			{
				mb.enableCalled = false;
				Call(mb, Msg(mb).OnDisable, null);
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			if (!ReferenceEquals(obj, null) && !obj.destroyed)
				destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroys()
		{
			for (int i = 0; i < destroyQueue.Count; i++)
				if (Time.time + 1e-4f >= destroyQueue[i].Value)
				{
					Object o = destroyQueue[i].Key;
					destroyQueue.RemoveAt(i--);
					DestroyNow(o, true);
				}
			Compact();
		}

		internal static void DestroyNow(Object o, bool messages)
		{
			if (ReferenceEquals(o, null) || o.destroyed)
				return;
			dirty = true;
			if (o is GameObject)
			{
				GameObject g = (GameObject)o;
				Transform p = g.transform.parentT;
				if (p != null)
				{
					p.children.Remove(g.transform);
					g.transform.parentT = null;
				}
				// As in Unity, OnDestroy reaches every component that woke, active or not.
				Kill(g, messages);
			}
			else if (o is Transform)
				ReportError("Destroying the Transform of " + o.name + " is not allowed");
			else if (o is Component)
			{
				Component c = (Component)o;
				KillComponent(c, messages);
				c.go.components.Remove(c);
			}
			else
				o.destroyed = true;
		}

		static void Kill(GameObject g, bool messages)
		{
			foreach (Component c in g.components.ToArray())
				KillComponent(c, messages);
			foreach (Transform t in g.transform.children.ToArray())
				Kill(t.go, messages);
			g.destroyed = true;
		}

		static void KillComponent(Component c, bool messages)
		{
			if (c.destroyed)
				return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.enableCalled)
				{
					mb.enableCalled = false;
					if (messages)
						Call(mb, Msg(mb).OnDisable, null);
				}
				if (mb.awoken && messages)
					Call(mb, Msg(mb).OnDestroy, null);
				mb.StopAllCoroutines();
			}
			c.destroyed = true;
		}

		internal static IEnumerable<Object> FindActive(Type type)
		{
			for (int i = 0; i < objects.Count; i++)
			{
				GameObject g = objects[i];
				if (g.destroyed || !g.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(g))
					yield return g;
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c) && !c.destroyed)
						yield return c;
			}
		}
		#endregion

		#region Messages
		sealed class Messages
		{
			public MethodInfo Awake, Start, Update, LateUpdate, FixedUpdate, OnEnable, OnDisable, OnDestroy, OnTriggerEnter, OnTriggerExit, OnApplicationPause;
		}
		static readonly Dictionary<Type, Messages> messageCache = new Dictionary<Type, Messages>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		static Messages Msg(MonoBehaviour mb)
		{
			Messages m;
			Type t = mb.GetType();
			if (!messageCache.TryGetValue(t, out m))
			{
				m = new Messages();
				foreach (FieldInfo f in typeof(Messages).GetFields())
					f.SetValue(m, FindMethod(t, f.Name, f.Name.StartsWith("OnTrigger") || f.Name == "OnApplicationPause" ? 1 : 0));
				messageCache[t] = m;
			}
			return m;
		}

		// A method declared on the script's class or its bases (public or private) with that name and 0 or 1 parameter (-1: either).
		static MethodInfo FindMethod(Type t, string name, int parameters)
		{
			for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					int n = m.GetParameters().Length;
					if (parameters < 0 ? n <= 1 : n == parameters)
						return m;
				}
			return null;
		}

		static MethodInfo MethodByName(MonoBehaviour mb, string name)
		{
			Dictionary<string, MethodInfo> byName;
			Type t = mb.GetType();
			if (!methodCache.TryGetValue(t, out byName))
				methodCache[t] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!byName.TryGetValue(name, out m))
				byName[name] = m = FindMethod(t, name, -1);
			return m;
		}

		static readonly Dictionary<MethodInfo, bool> takesArgument = new Dictionary<MethodInfo, bool>();

		static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
		{
			bool one;
			if (!takesArgument.TryGetValue(m, out one))
				takesArgument[m] = one = m.GetParameters().Length == 1;
			try
			{
				return m.Invoke(mb, one ? new object[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Report(mb.GetType().Name + "." + m.Name, e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Report(mb.GetType().Name + "." + m.Name, e);
			}
			return null;
		}

		// A message written as a coroutine (IEnumerator Start, or a SendMessage target) runs as one.
		static void Call(MonoBehaviour mb, MethodInfo m, object arg)
		{
			if (m == null)
				return;
			IEnumerator routine = Invoke(mb, m, arg) as IEnumerator;
			if (routine != null)
				StartCoroutine(mb, routine, m.Name);
		}

		// Calls the named method (public or private) of a script; StartCoroutine(string) and Invoke use it.
		internal static object CallByName(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = MethodByName(mb, name);
			if (m != null)
				return Invoke(mb, m, arg);
			ReportError("Method " + mb.GetType().Name + "." + name + " couldn't be called");
			return null;
		}

		// SendMessage: every script on the active object with that method gets it; true if one had it.
		internal static bool Send(GameObject g, string name, object arg)
		{
			if (g.destroyed || !g.activeInHierarchy)
				return false;
			bool found = false;
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed)
					continue;
				MethodInfo m = MethodByName(mb, name);
				if (m == null)
					continue;
				found = true;
				Call(mb, m, arg);
			}
			return found;
		}

		public static void ReportError(string message)
		{
			if (!reported.Add(message))
				return;
			Errors.Add(message);
			Console.Error.WriteLine("[engine] " + message);
		}

		static void Report(string where, Exception e)
		{
			string message = where + " threw " + e.GetType().Name + ": " + e.Message;
			if (!reported.Add(message))
				return;
			Errors.Add(message);
			string[] stack = Array.FindAll((e.StackTrace ?? "").Split('\n'), l => !l.TrimStart().StartsWith("at System."));
			Console.Error.WriteLine("[engine] " + message + "\n" + string.Join("\n", stack, 0, Math.Min(stack.Length, 4)));
		}

		public static void SendApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy)
					Call(mb, Msg(mb).OnApplicationPause, paused);
		}
		#endregion

		#region Coroutines and Invoke
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			if (routine == null)
				return null;
			if (mb.destroyed || mb.go.isAsset || !mb.go.activeInHierarchy)
			{
				ReportError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive");
				return null;
			}
			Coroutine co = new Coroutine { routine = routine, owner = mb, method = method };
			mb.coroutines.Add(co);
			running.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			co.waitFor = null;
			co.until = float.MinValue;
			co.endOfFrame = false;
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(co.owner.GetType().Name + " coroutine " + (co.method ?? co.routine.GetType().Name), e);
				more = false;
			}
			if (co.done)
				return;
			if (!more)
			{
				Finish(co);
				return;
			}
			object y = co.routine.Current;
			co.frame = Time.frameCount + 1;
			if (y is WaitForSeconds)
				co.until = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is WaitForEndOfFrame)
			{
				co.endOfFrame = true;
				co.frame = inStep && !endOfFrame ? Time.frameCount : Time.frameCount + 1;
			}
			else if (y is Coroutine)
				co.waitFor = (Coroutine)y;
			else if (y is IEnumerator)
				co.waitFor = StartCoroutine(co.owner, (IEnumerator)y, null);
		}

		internal static void Finish(Coroutine co)
		{
			co.done = true;
			co.owner.coroutines.Remove(co);
		}

		static void RunCoroutines(bool atEndOfFrame)
		{
			runList.Clear();
			runList.AddRange(running);
			foreach (Coroutine co in runList)
			{
				if (co.done || co.endOfFrame != atEndOfFrame)
					continue;
				if (co.owner.destroyed)
					Finish(co);
				else if (Time.frameCount >= co.frame && (co.waitFor == null || co.waitFor.done) && Time.time + 1e-4f >= co.until)
					Resume(co);
			}
			running.RemoveAll(c => c.done);
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = mb, method = name, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			foreach (Invocation i in invokes)
				if (i.owner == mb && (name == null || i.method == name))
					i.cancelled = true;
		}

		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			foreach (Invocation i in invokes)
				if (!i.cancelled && i.owner == mb && (name == null || i.method == name))
					return true;
			return false;
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.cancelled)
					continue;
				if (i.owner.destroyed)
					i.cancelled = true;
				else if (Time.time + 1e-4f >= i.at)
				{
					if (i.repeat > 0)
						i.at += i.repeat;
					else
						i.cancelled = true;
					CallByName(i.owner, i.method, null);
				}
			}
			invokes.RemoveAll(i => i.cancelled);
		}
		#endregion

		#region Triggers
		static Collider[] activeColliders = new Collider[64];
		static Vector3[] mins = new Vector3[64], maxs = new Vector3[64];
		static HashSet<long> prevKeys = new HashSet<long>(), curKeys = new HashSet<long>();
		static List<KeyValuePair<Collider, Collider>> prevPairs = new List<KeyValuePair<Collider, Collider>>(), curPairs = new List<KeyValuePair<Collider, Collider>>();
		static readonly List<KeyValuePair<Collider, Collider>> enters = new List<KeyValuePair<Collider, Collider>>(), exits = new List<KeyValuePair<Collider, Collider>>();

		static long Key(Collider a, Collider b)
		{
			return a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
		}

		// Axis-aligned bounds of active, enabled colliders; a pair with a trigger that starts or stops overlapping calls OnTriggerEnter/Exit on both objects.
		static void RunTriggers()
		{
			int n = 0;
			foreach (Collider c in colliders)
			{
				if (c.destroyed || !c.enabled || !c.go.activeInHierarchy)
					continue;
				if (n == activeColliders.Length)
				{
					Array.Resize(ref activeColliders, n * 2);
					Array.Resize(ref mins, n * 2);
					Array.Resize(ref maxs, n * 2);
				}
				Bounds b = c.bounds;
				mins[n] = b.min;
				maxs[n] = b.max;
				activeColliders[n++] = c;
			}
			curKeys.Clear();
			curPairs.Clear();
			enters.Clear();
			exits.Clear();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					Vector3 a0 = mins[i], a1 = maxs[i], b0 = mins[j], b1 = maxs[j];
					// The overlap test uses only world bounding boxes and needs no Rigidbody.
					// Unity tests the real collider shapes and sends trigger messages only when
					// one of the pair has a Rigidbody.
					if (a0.x > b1.x || b0.x > a1.x || a0.z > b1.z || b0.z > a1.z || a0.y > b1.y || b0.y > a1.y)
						continue;
					Collider a = activeColliders[i], b = activeColliders[j];
					if ((!a.isTrigger && !b.isTrigger) || ReferenceEquals(a.go, b.go))
						continue;
					long key = Key(a, b);
					curKeys.Add(key);
					curPairs.Add(new KeyValuePair<Collider, Collider>(a, b));
					if (!prevKeys.Contains(key))
						enters.Add(curPairs[curPairs.Count - 1]);
				}
			foreach (KeyValuePair<Collider, Collider> p in prevPairs)
				if (!curKeys.Contains(Key(p.Key, p.Value)) && !p.Key.destroyed && !p.Value.destroyed)
					exits.Add(p);
			HashSet<long> k = prevKeys; prevKeys = curKeys; curKeys = k;
			List<KeyValuePair<Collider, Collider>> l = prevPairs; prevPairs = curPairs; curPairs = l;
			foreach (KeyValuePair<Collider, Collider> p in enters)
			{
				SendTrigger(p.Key, p.Value, true);
				SendTrigger(p.Value, p.Key, true);
			}
			foreach (KeyValuePair<Collider, Collider> p in exits)
			{
				SendTrigger(p.Key, p.Value, false);
				SendTrigger(p.Value, p.Key, false);
			}
		}

		static void SendTrigger(Collider self, Collider other, bool enter)
		{
			GameObject g = self.go;
			if (g.destroyed || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
					Call(mb, enter ? Msg(mb).OnTriggerEnter : Msg(mb).OnTriggerExit, other);
			}
		}
		#endregion

		#region Instantiate
		static readonly object NotCopied = new object();
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Transform parent, bool worldStays, bool hasPosition, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (src == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, null, 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			buildDepth++;
			try
			{
				root = CloneObject(src, map);
				foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
					if (kv.Key is Component && !(kv.Key is Transform))
					{
						CopyFields(kv.Key, kv.Value, map, 0);
						if (kv.Key is Behaviour)
							((Behaviour)kv.Value).isEnabled = ((Behaviour)kv.Key).isEnabled;
						if (kv.Value is Animator)
							((Animator)kv.Value).OwnBehaviours();
					}
				root.name = src.name + "(Clone)";
				Transform t = root.transform;
				t.localPosition = src.transform.position;
				t.localRotation = src.transform.rotation;
				if (parent != null)
					t.SetParent(parent, worldStays);
				if (hasPosition)
				{
					t.position = position;
					t.rotation = rotation;
				}
			}
			finally
			{
				EndBuild();
			}
			return original is Component ? (Object)map[original] : root;
		}

		static GameObject CloneObject(GameObject s, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(s.name);
			g.tag = s.tag;
			g.layer = s.layer;
			g.active = s.active;
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.localPosition = s.transform.localPosition;
			g.transform.localRotation = s.transform.localRotation;
			g.transform.localScale = s.transform.localScale;
			foreach (Component c in s.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(copy);
				map[c] = copy;
				ComponentAdded(copy);
			}
			foreach (Transform child in s.transform.children)
			{
				GameObject cg = CloneObject(child.go, map);
				cg.transform.parentT = g.transform;
				g.transform.children.Add(cg.transform);
			}
			return g;
		}

		static FieldInfo[] Fields(Type t)
		{
			FieldInfo[] f;
			if (!fieldCache.TryGetValue(t, out f))
				fieldCache[t] = f = t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return f;
		}

		// Copies every instance field that holds data (values, strings, Object references, arrays, lists, [Serializable] classes),
		// re-pointing references found in map; other references (dictionaries, delegates, helpers) keep what the constructor made.
		internal static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
		{
			// Copies every instance field, private and non-serialized ones included. Unity's
			// Instantiate copies only serialized fields and leaves the rest as the new instance's
			// constructor and initializers set them.
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in Fields(t))
				{
					if (f.IsLiteral)
						continue;
					object v = Map(f.GetValue(from), map, depth);
					if (v != NotCopied)
						f.SetValue(to, v);
				}
		}

		static object Map(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null)
				return null;
			if (v is Object)
			{
				object m;
				return map != null && map.TryGetValue(v, out m) ? m : v;
			}
			Type t = v.GetType();
			if (t.IsValueType || v is string)
				return v;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				if (!t.GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++)
					{
						object e = Map(a.GetValue(i), map, depth);
						if (e != NotCopied)
							a.SetValue(e, i);
					}
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v, list = (IList)Activator.CreateInstance(t, src.Count);
				foreach (object e in src)
				{
					object m = Map(e, map, depth);
					list.Add(m == NotCopied ? e : m);
				}
				return list;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && (t.Namespace == null || !t.Namespace.StartsWith("System")) && depth < 8)
			{
				object copy = RuntimeHelpers.GetUninitializedObject(t);
				CopyFields(v, copy, map, depth + 1);
				return copy;
			}
			return NotCopied;
		}
		#endregion

		#region FillFields
		// Every null serialized field (public or [SerializeField], not [HideInInspector]) of an Object type on go's game components gets a blank:
		// a child of go named after the field (GameObject, Transform, or a component added to it), or a new Material/Texture/... asset.
		// Null serialized arrays, lists and strings become empty, as Unity deserializes them.
		public static void FillFields(GameObject go, IDictionary<string, int> arrayCounts = null)
		{
			Fill(go, arrayCounts, 0);
		}

		static void Fill(GameObject go, IDictionary<string, int> counts, int depth)
		{
			if (go.isAsset)
				assetDepth++;
			buildDepth++;
			try
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c.GetType().Assembly == typeof(Object).Assembly)
						continue;
					for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType)
						foreach (FieldInfo f in Fields(t))
						{
							if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || f.IsLiteral)
								continue;
							bool hidden = f.IsDefined(typeof(HideInInspector));
							Type ft = f.FieldType;
							object v = f.GetValue(c);
							int n;
							if (ft == typeof(string))
							{
								if (v == null)
									f.SetValue(c, "");
							}
							else if (ft.IsArray)
							{
								Type et = ft.GetElementType();
								if (v != null && ((Array)v).Length > 0)
									continue;
								n = !hidden && counts != null && counts.TryGetValue(f.Name, out n) && typeof(Object).IsAssignableFrom(et) ? n : 0;
								Array a = Array.CreateInstance(et, n);
								for (int i = 0; i < n; i++)
									a.SetValue(Blank(go, et, f.Name + i, depth), i);
								f.SetValue(c, a);
							}
							else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
							{
								Type et = ft.GetGenericArguments()[0];
								if (v != null && ((IList)v).Count > 0)
									continue;
								IList list = (IList)(v ?? Activator.CreateInstance(ft));
								n = !hidden && counts != null && counts.TryGetValue(f.Name, out n) && typeof(Object).IsAssignableFrom(et) ? n : 0;
								for (int i = 0; i < n; i++)
									list.Add(Blank(go, et, f.Name + i, depth));
								f.SetValue(c, list);
							}
							else if (!hidden && typeof(Object).IsAssignableFrom(ft) && ReferenceEquals(v, null))
								f.SetValue(c, Blank(go, ft, f.Name, depth));
						}
				}
			}
			finally
			{
				EndBuild();
				if (go.isAsset)
					assetDepth--;
			}
		}

		static Object Blank(GameObject owner, Type type, string name, int depth)
		{
			if (type.IsAbstract || type.IsInterface)
				return null;
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject) && type != typeof(Object))
			{
				Object asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				return asset;
			}
			GameObject child = new GameObject(name);
			child.transform.SetParent(owner.transform, false);
			if (type == typeof(GameObject) || type == typeof(Object))
				return child;
			if (type == typeof(Transform))
				return child.transform;
			Component c = child.AddComponent(type);
			if (type.Assembly != typeof(Object).Assembly && depth < 2)
				Fill(child, null, depth + 1);
			return c;
		}
		#endregion
	}

	// One state of the animator's table: Name is the full path ("BaseLayer.jump"); EnterOn a trigger, or a bool parameter set to true (or "!Param": set to false), that enters it from any state; after Length seconds (0 = stays) the animator goes to Next.
	public class AnimatorStateDef
	{
		public string Name;
		public string EnterOn;
		public float Length;
		public string Next;
	}
}
