// Stand-in for UnityEngine's Transform (the engine is not here): the hierarchy, local and world position, rotation (quaternion, Euler angles in Unity's order) and scale. lossyScale multiplies the scales along the parent chain and ignores skew from rotated parents.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;

		#region Local and world values
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Scales by lossyScale and then rotates, so under rotated parents with non-uniform scale
		/// the point differs from Unity's full matrix transform.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		public void LookAt(Transform target) { LookAt(target.position); }
		#endregion

		#region Hierarchy
		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value, true); }
		}
		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentT != null)
					t = t.parentT;
				return t;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentT)
				return;
			Vector3 pos = position, scl = lossyScale;
			Quaternion rot = rotation;
			bool was = go.activeInHierarchy;
			if (parentT != null)
				parentT.children.Remove(this);
			parentT = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScl = new Vector3(ps.x == 0 ? scl.x : scl.x / ps.x, ps.y == 0 ? scl.y : scl.y / ps.y, ps.z == 0 ? scl.z : scl.z / ps.z);
			}
			if (was != go.activeInHierarchy && go.active)
				EngineHost.HierarchyActiveChanged(go, !was);
		}
		public void DetachChildren()
		{
			foreach (Transform c in children.ToArray())
				c.SetParent(null, true);
		}
		/// <summary>
		/// A transform without a parent gets 0 here and SetSiblingIndex leaves it in place, whereas
		/// Unity gives and changes its index among the scene's root objects.
		/// </summary>
		public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if (parentT == null)
				return;
			parentT.children.Remove(this);
			parentT.children.Insert(Math.Max(0, Math.Min(index, parentT.children.Count)), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.parentT)
				if (t == p)
					return true;
			return false;
		}
		// A direct child by name, or a path "a/b/c" below this transform; inactive children are found too.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.go.name == part)
					{
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		#endregion
	}
}
