// Stand-in for UnityEngine's Object, Component, Behaviour and ScriptableObject (the engine is not here): a destroyed object compares equal to null; Instantiate deep-copies through EngineHost.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		public virtual string name
		{
			get { return objName; }
			set { objName = value; }
		}
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object x, Object y)
		{
			if (ReferenceEquals(x, null))
				return !Alive(y);
			if (ReferenceEquals(y, null))
				return !Alive(x);
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return Alive(o); }

		public static Object Instantiate(Object original) { return EngineHost.Clone(original, null, false, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent) { return EngineHost.Clone(original, parent, false, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return EngineHost.Clone(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineHost.Clone(original, null, true, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return EngineHost.Clone(original, parent, true, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object { return (T)Instantiate((Object)original, parent, instantiateInWorldSpace); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		public static void Destroy(Object obj) { EngineHost.QueueDestroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { EngineHost.QueueDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj, true); }
		/// <summary>
		/// allowDestroyingAssets is ignored here, unlike Unity, which refuses to destroy assets
		/// unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineHost.DestroyNow(obj, true); }
		public static void DontDestroyOnLoad(Object target)
		{
			// A child object marks its root here, whereas Unity applies DontDestroyOnLoad only to
			// root GameObjects and warns for any other.
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null)
				go.transform.root.gameObject.dontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EngineHost.FindActive(type))
				return o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in EngineHost.FindActive(typeof(T)))
				list.Add((T)o);
			return list.ToArray();
		}
		public static Object[] FindObjectsOfType(Type type) { return new List<Object>(EngineHost.FindActive(type)).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name
		{
			get { return go != null ? go.name : base.name; }
			set { if (go != null) go.name = value; else base.name = value; }
		}
		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}
		public bool CompareTag(string tag) { return go.tag == tag; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { go.BroadcastMessage(methodName, value); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { go.BroadcastMessage(methodName, value, options); }
	}

	// Enabling or disabling a MonoBehaviour on an active object calls OnEnable/OnDisable; disabled ones get no Update.
	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				EngineHost.EnabledChanged(this);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && go != null && go.activeInHierarchy; } }
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Only runs the constructor here, unlike Unity, which also calls Awake and OnEnable on the
		/// new instance.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}
}
