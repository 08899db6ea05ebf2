// Stand-in for UnityEngine's GameObject (the engine is not here): name, tag, layer, active state, components, Find and SendMessage by method name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, isAsset, dontDestroy;
		Transform trans;
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
		/// in the project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			isAsset = EngineHost.assetDepth > 0;
			trans = new Transform();
			Attach(trans);
			EngineHost.Register(this);
			foreach (Type t in components)
				AddComponent(t);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = trans; t != null; t = t.parentT)
					if (!t.go.active)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				EngineHost.HierarchyActiveChanged(this, !was);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		#region Components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			// Unity also adds the components named by a RequireComponent attribute on the type.
			// This stub adds only the requested one.
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			EngineHost.ComponentAdded(c);
			return c;
		}
		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type)
					return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T)
					list.Add((T)(object)c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(trans, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.go.activeInHierarchy)
				return;
			foreach (Component c in t.go.components)
				if (c is T)
					list.Add((T)(object)c);
			foreach (Transform child in t.children)
				Collect(child, includeInactive, list);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = trans; t != null; t = t.parentT)
			{
				T c = t.go.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}
		#endregion

		#region Messages
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!EngineHost.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				EngineHost.ReportError("SendMessage " + methodName + " has no receiver on " + name);
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (Transform t in trans.GetComponentsInChildren<Transform>())
				any |= EngineHost.Send(t.go, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver)
				EngineHost.ReportError("BroadcastMessage " + methodName + " has no receiver on " + name);
		}
		#endregion

		#region Find
		// Active scene objects only, as in Unity; a name with '/' is a path from a root object.
		public static GameObject Find(string name)
		{
			int slash = name.IndexOf('/');
			foreach (GameObject g in EngineHost.objects)
			{
				if (g.destroyed || !g.activeInHierarchy)
					continue;
				if (slash < 0)
				{
					if (g.name == name)
						return g;
				}
				else if (g.trans.parentT == null && g.name == name.Substring(0, slash))
				{
					Transform t = g.trans.Find(name.Substring(slash + 1));
					if (t != null && t.go.activeInHierarchy)
						return t.go;
				}
			}
			return null;
		}
		/// <summary>
		/// An undefined tag just finds nothing and returns null here. In Unity, FindWithTag and
		/// FindGameObjectsWithTag throw for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject g in EngineHost.objects)
				if (!g.destroyed && g.tag == tag && g.activeInHierarchy)
					return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in EngineHost.objects)
				if (!g.destroyed && g.tag == tag && g.activeInHierarchy)
					list.Add(g);
			return list.ToArray();
		}
		#endregion
	}
}
