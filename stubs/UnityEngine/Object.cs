// Stand-in for the Unity engine (UnityEngine.Object and GameObject): plain objects with names,
// Unity's "destroyed object equals null" rule, the active flags, components and the placeholder
// rule for scene content that no scene file holds here (see DESIGN.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object, or a placeholder that nothing has used yet, compares equal to null.
		internal virtual bool IsNullLike { get { return destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsNullLike; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o is null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (t > 0f) EngineHost.Schedule(Time.time + t, () => Destroy(obj));
			else EngineHost.QueueDestroy(obj);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For a child, its root is marked persistent here, while Unity applies
			// DontDestroyOnLoad only to root objects or to components on them.
			if (go is not null) go.transform.root.gameObject.persistent = true;
		}

		public static Object Instantiate(Object original) { return EngineHost.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineHost.Clone(original, position, rotation); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform transformField;
		internal bool activeSelfField = true;
		internal bool persistent;
		internal bool isAsset;
		// Scene content that the scripts reach but no scene file holds: GetComponent adds what it asks for.
		internal bool placeholder;
		// A placeholder found by path that nothing has used yet stays out of the hierarchy and equals null.
		internal bool pending;
		internal int order;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transformField = new Transform();
			transformField.gameObjectField = this;
			components.Add(transformField);
			EngineHost.Register(this);
		}

		internal override bool IsNullLike { get { return destroyed || pending; } }

		public override string name { get { return base.name; } set { Touch(); base.name = value; } }

		internal void Touch()
		{
			if (!pending) return;
			pending = false;
			Transform parent = transformField.parentField;
			if (parent is not null)
			{
				parent.gameObjectField.Touch();
				parent.pendingChildren.Remove(this.transformField);
				parent.children.Add(transformField);
			}
		}

		public Transform transform { get { Touch(); return transformField; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfField || destroyed) return false;
				Transform p = transformField.parentField;
				return p is null ? !isAsset : p.gameObjectField.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			Touch();
			if (activeSelfField == value) return;
			bool parentActive = transformField.parentField is null ? !isAsset : transformField.parentField.gameObjectField.activeInHierarchy;
			if (!parentActive) { activeSelfField = value; return; }
			if (value) { activeSelfField = true; EngineHost.Activate(this); }
			else { EngineHost.Deactivate(this); activeSelfField = false; }
		}

		/// <summary>
		/// Here a tag that is not defined just gives false, unlike Unity, which reports an error
		/// for it.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			Touch();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			// Unity's GetComponent returns null when nothing matches, but here a placeholder gains
			// a new instance of the requested type.
			if (placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
				return AddComponent(type);
			return null;
		}
		public Component GetComponent(string type) { return GetComponent(EngineHost.FindType(type)); }
		public T[] GetComponents<T>() { Touch(); return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		}
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			Touch();
			List<Component> found = new List<Component>();
			Collect(this, type, includeInactive, found);
			return found.ToArray();
		}
		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
		{
			if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) return;
			foreach (Component c in go.components)
				if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			foreach (Transform child in go.transformField.children.ToArray())
				Collect(child.gameObjectField, type, includeInactive, found);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Touch();
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectField = this;
			components.Add(c);
			EngineHost.Added(c);
			return c;
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo m = EngineHost.FindMessage(mb.GetType(), methodName, value);
				if (m is null) continue;
				received = true;
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { value });
				if (result is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// Unity's Find returns only active objects, and null when none matches. Here an inactive
		/// root can be returned when no active root has the name, and a missing root becomes a new
		/// pending placeholder that compares equal to null until something uses it.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			GameObject root = EngineHost.SceneObjects().Where(g => g.transformField.parentField is null && g.name == parts[0])
				.OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
			if (root is null)
			{
				root = new GameObject(parts[0]);
				root.placeholder = true;
				root.pending = true;
			}
			if (parts.Length == 1) return root;
			return root.transformField.Find(string.Join("/", parts.Skip(1))).gameObjectField;
		}
	}
}
