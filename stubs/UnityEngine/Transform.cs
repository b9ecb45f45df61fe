// Stand-in for the Unity engine: Transform, the object hierarchy with paths ("a/b/c") and simple
// position, rotation and scale math. A path that the built scene lacks is created as a placeholder.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		internal readonly List<Transform> pendingChildren = new List<Transform>();
		Vector3 localPositionField = Vector3.zero;
		Quaternion localRotationField = Quaternion.identity;
		Vector3 localScaleField = Vector3.one;

		public Transform parent
		{
			get { return parentField; }
			set { SetParent(value); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			gameObjectField.Touch();
			if (p is not null) p.gameObjectField.Touch();
			Vector3 pos = position; Quaternion rot = rotation;
			bool wasActive = gameObjectField.activeInHierarchy;
			if (parentField is not null) parentField.children.Remove(this);
			parentField = p;
			if (p is not null) p.children.Add(this);
			// Only the world position and rotation are put back here; in Unity, SetParent with
			// worldPositionStays also changes the local scale so that the world scale stays the
			// same.
			if (worldPositionStays) { position = pos; rotation = rot; }
			EngineHost.HierarchyChanged(gameObjectField, wasActive);
		}

		public Transform root { get { Transform t = this; while (t.parentField is not null) t = t.parentField; return t; } }
		public int childCount { get { return children.Count; } }
		// A placeholder's children exist in the real scene or prefab, so asking for one makes it (named by its index).
		public Transform GetChild(int index)
		{
			while (index >= children.Count && gameObjectField.placeholder && index >= 0)
				NewPlaceholder(children.Count.ToString()).gameObjectField.Touch();
			return children[index];
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObjectField.name == part && !c.destroyed) { next = c; break; }
				if (next is null)
					foreach (Transform c in t.pendingChildren) if (c.gameObjectField.name == part) { next = c; break; }
				// If no live or pending child has the name, this stub creates a placeholder child
				// and returns it; Unity's Find returns null when no child matches.
				t = next ?? t.NewPlaceholder(part);
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		Transform NewPlaceholder(string childName)
		{
			GameObject go = new GameObject(childName);
			go.placeholder = true;
			go.pending = true;
			go.isAsset = gameObjectField.isAsset;
			go.transformField.parentField = this;
			pendingChildren.Add(go.transformField);
			return go.transformField;
		}

		public Vector3 localPosition { get { return localPositionField; } set { gameObjectField.Touch(); localPositionField = value; } }
		public Quaternion localRotation { get { return localRotationField; } set { gameObjectField.Touch(); localRotationField = value; } }
		public Vector3 localScale { get { return localScaleField; } set { gameObjectField.Touch(); localScaleField = value; } }
		public Vector3 localEulerAngles { get { return localRotationField.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentField is null ? localScaleField : Vector3.Scale(parentField.lossyScale, localScaleField); } }

		public Vector3 position
		{
			get { return parentField is null ? localPositionField : parentField.TransformPoint(localPositionField); }
			set { localPosition = parentField is null ? value : parentField.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentField is null ? localRotationField : parentField.rotation * localRotationField; }
			set { localRotation = parentField is null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
		}
	}
}
