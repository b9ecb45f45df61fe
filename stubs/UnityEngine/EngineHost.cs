// Stand-in for the Unity engine's player loop (no such class in Unity): it keeps the objects, runs
// Awake/OnEnable/Start/Update/LateUpdate and the coroutines frame by frame, destroys objects at the
// end of a frame and loads scenes by asking the host to build them. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<float, Action>> scheduled = new List<KeyValuePair<float, Action>>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static string pendingScene;
		static AsyncOperation pendingLoad;
		static int order;

		/// <summary>Builds the named scene's objects; returns false when the host has no builder for it.</summary>
		public static Func<string, bool> SceneBuilder = name => false;
		/// <summary>Every exception a script threw, in order (Unity logs them and goes on).</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static string ActiveScene = "";
		public static bool QuitRequested;
		/// <summary>
		/// Each frame advances time by this fixed step, not by measured frame time as in Unity.
		/// </summary>
		public static float FrameTime = 1f / 30f;

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transformField.parentField is null) DestroyNow(go, false);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); scheduled.Clear(); touching.Clear();
			Resources.Clear();
			pendingScene = null; pendingLoad = null; ActiveScene = ""; QuitRequested = false; Errors.Clear();
			Time.Reset(); Input.Reset(); Screen.Reset();
		}

		internal static void Register(GameObject go) { go.order = order++; objects.Add(go); }
		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.isAsset && !g.destroyed); }
		/// <summary>The root objects of the scene (and the persistent ones), in creation order.</summary>
		public static IEnumerable<GameObject> Roots() { return SceneObjects().Where(g => g.transformField.parentField is null && !g.pending); }

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t is not null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		// Unity's message lookup: private methods count; an argument picks the overload that takes it.
		internal static MethodInfo FindMessage(Type type, string name, object value)
		{
			MethodInfo fallback = null;
			for (Type t = type; t is not null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (value is null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
					if (ps.Length == 0 && fallback is null) fallback = m;
				}
			}
			return fallback;
		}

		internal static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMessage(mb.GetType(), message, null);
			if (m is null || m.GetParameters().Length != 0) return;
			Guard(() =>
			{
				object r = m.Invoke(mb, null);
				if (r is IEnumerator e) mb.StartCoroutine(e);
			});
		}

		/// <summary>Sends a message with one argument to every script of every object (OnApplicationPause).</summary>
		public static void Broadcast(string message, object arg)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb || !mb.gameObjectField.activeInHierarchy) continue;
				MethodInfo m = FindMessage(mb.GetType(), message, arg);
				if (m is not null) Guard(() => m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }));
			}
		}

		static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Report(e); }
		}

		static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException is not null) e = e.InnerException;
			Errors.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				behaviours.Add(mb);
				if (c.gameObjectField.activeInHierarchy) Wake(mb);
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb && mb.enabled && mb.gameObjectField.activeInHierarchy) Call(mb, "OnEnable");
		}

		static IEnumerable<GameObject> ActiveSubtree(GameObject go)
		{
			if (!go.activeSelfField || go.destroyed) yield break;
			yield return go;
			foreach (Transform c in go.transformField.children.ToArray())
				foreach (GameObject g in ActiveSubtree(c.gameObjectField)) yield return g;
		}

		internal static void Activate(GameObject go)
		{
			foreach (GameObject g in ActiveSubtree(go).ToArray())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
					Wake(mb);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (GameObject g in ActiveSubtree(go).ToArray())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
					foreach (Coroutine c in mb.routines) c.done = true;
				}
		}

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now && !wasActive) Activate(go);
			else if (!now && wasActive) { go.activeSelfField = true; Deactivate(go); }
		}

		public static void Schedule(float time, Action action) { scheduled.Add(new KeyValuePair<float, Action>(time, action)); }

		internal static void QueueDestroy(Object obj) { if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj); }

		internal static void DestroyNow(Object obj) { DestroyNow(obj, true); }
		static void DestroyNow(Object obj, bool callbacks)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				bool active = go.activeInHierarchy;
				foreach (Transform child in go.transformField.children.ToArray()) DestroyNow(child.gameObjectField, callbacks);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, active && callbacks);
				go.destroyed = true;
				Transform p = go.transformField.parentField;
				if (p is not null) { p.children.Remove(go.transformField); p.pendingChildren.Remove(go.transformField); }
				objects.Remove(go);
			}
			else if (obj is Component comp)
			{
				DestroyComponent(comp, comp.gameObjectField.activeInHierarchy && callbacks);
				comp.gameObjectField.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool callbacks)
		{
			if (c is MonoBehaviour mb)
			{
				if (callbacks && mb.awoken)
				{
					if (mb.enabled) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				foreach (Coroutine r in mb.routines) r.done = true;
			}
			c.destroyed = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObjectField;
			// Any Object that is neither a GameObject nor a Component comes back as the same
			// instance, whereas Unity's Instantiate copies it.
			if (src is null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, map);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transformField.position = position.Value;
			if (rotation.HasValue) copy.transformField.rotation = rotation.Value;
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform)) Remap(c, map);
			foreach (Object o in map.Values.ToArray())
				if (o is MonoBehaviour mb) behaviours.Add(mb);
			if (copy.activeInHierarchy) Activate(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.layer = src.layer; go.activeSelfField = src.activeSelfField; go.placeholder = src.placeholder;
			Transform t = go.transformField, st = src.transformField;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			map[src] = go; map[st] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component k = (Component)c.ShallowCopy();
				k.gameObjectField = go;
				if (k is MonoBehaviour mb) { mb.awoken = false; mb.started = false; mb.routines = new List<Coroutine>(); }
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in st.children)
			{
				GameObject cg = CopyTree(child.gameObjectField, map);
				cg.transformField.parentField = t;
				t.children.Add(cg.transformField);
			}
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type ty = c.GetType(); ty is not null && ty != typeof(Component); ty = ty.BaseType)
				foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
					{
						Array a = (Array)arr.Clone();
						for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) a.SetValue(m, i);
						f.SetValue(c, a);
					}
					else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list) l.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
						f.SetValue(c, l);
					}
				}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, lastFrame = Time.frameCount };
			if (routine is null) { c.done = true; return c; }
			c.stack.Push(routine);
			owner.routines.Add(c);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.waitingOn = null;
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more = false;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); c.done = true; return; }
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is Coroutine inner && inner.done) continue;
				if (y is WaitForSeconds w) c.waitingOn = Time.time + w.seconds;
				else c.waitingOn = y;
				return;
			}
		}

		static bool Ready(Coroutine c)
		{
			switch (c.waitingOn)
			{
				case float until: return Time.time >= until;
				case AsyncOperation op: return op.isDone;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			Time.Advance(FrameTime);
			MonoBehaviour[] snapshot = behaviours.Where(b => !b.destroyed).ToArray();
			StartPass(snapshot);
			// Physics is stepped once per frame here, just before Update, while Unity steps it on
			// its own fixed timestep, which can run several times or not at all in one frame.
			Physics.Step(objects.Where(g => !g.isAsset && !g.destroyed && g.activeInHierarchy).ToArray(), touching);
			foreach (MonoBehaviour mb in snapshot)
				if (mb && mb.started && mb.enabled && mb.gameObjectField.activeInHierarchy) Call(mb, "Update");
			foreach (var s in scheduled.Where(s => s.Key <= Time.time).ToArray()) { scheduled.Remove(s); Guard(s.Value); }
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !c.owner || !c.owner.gameObjectField.activeInHierarchy) { c.done = true; continue; }
				if (c.lastFrame == Time.frameCount || !Ready(c)) continue;
				c.lastFrame = Time.frameCount;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour mb in snapshot)
			{
				mb.routines.RemoveAll(c => c.done);
				if (mb && mb.started && mb.enabled && mb.gameObjectField.activeInHierarchy) Call(mb, "LateUpdate");
			}
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			behaviours.RemoveAll(b => b.destroyed);
			Input.EndFrame();
			if (pendingScene is not null) FinishLoad();
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		internal static AsyncOperation RequestLoad(string name)
		{
			pendingScene = name;
			pendingLoad = new AsyncOperation();
			return pendingLoad;
		}

		/// <summary>Unloads the scene's objects (not the persistent ones) and has the host build the named scene.</summary>
		public static void LoadNow(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.isAsset && !go.persistent && go.transformField.parentField is null) DestroyNow(go);
			touching.Clear();
			ActiveScene = name;
			// A scene the host cannot build still unloads the old objects and becomes the active
			// scene, empty, whereas Unity refuses to load a scene missing from the build and keeps
			// the current one.
			if (!SceneBuilder(name)) Debug.Log("Scene " + name + " loaded (its scripts are not in this build; empty)");
		}

		static void FinishLoad()
		{
			string name = pendingScene; AsyncOperation op = pendingLoad;
			pendingScene = null; pendingLoad = null;
			LoadNow(name);
			op.isDone = true;
			// The new scene's scripts start before a player can tap.
			StartPass(behaviours.ToArray());
		}

		// Start runs once, before a script's first Update.
		static void StartPass(MonoBehaviour[] scripts)
		{
			foreach (MonoBehaviour mb in scripts)
				if (mb && mb.awoken && !mb.started && mb.enabled && mb.gameObjectField.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start");
				}
		}
	}
}
