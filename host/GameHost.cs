// The example that does Unity's part: it boots the persistent objects of the first scene, loads a
// scene through the scene builders, runs frames and turns typed commands into what a player does.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class GameHost
{
	public static TextWriter Out = Console.Out;

	/// <summary>Starts the game: save folder, random seed, the persistent objects, then the scene.</summary>
	public static void Boot(string saveDir, int? seed, string scene)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		EngineHost.Reset();
		Debug.Output = line => Out.WriteLine(line);
		Directory.CreateDirectory(saveDir);
		Application.persistentDataPath = Path.GetFullPath(saveDir);
		if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
		EngineHost.SceneBuilder = Scenes.Build;
		new GameObject("Platform_Manager").AddComponent<Platform_Manager>();
		new GameObject("XmlSaveLoad").AddComponent<XmlSaveLoad>();
		EngineHost.LoadNow(scene);
		EngineHost.Frame();
	}

	/// <summary>Runs one command line; returns false once the game has quit.</summary>
	public static bool Execute(string line)
	{
		string[] a = Split(line);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		try
		{
			switch (a[0])
			{
				case "click": Click(a[1], a[2], a.Length > 3 ? a[3] : null); break;
				case "slider":
					UIProgressBar bar = Find(a[1]).GetComponent<UIProgressBar>();
					bar.value = float.Parse(a[2]);
					EngineHost.Frame();
					break;
				case "key":
					Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
					EngineHost.Frame();
					break;
				case "point":
					Input.PointerWorld = new Vector3(float.Parse(a[1]), 0f, float.Parse(a[2]));
					EngineHost.Frame();
					break;
				case "mouse":
					Input.SetMouse(a[1] == "down");
					EngineHost.Frame();
					break;
				case "wait": EngineHost.Run(float.Parse(a[1])); break;
				case "label": Out.WriteLine(LabelText(Find(a[1]))); break;
				case "show": Show(Find(a[1]).transform, ""); break;
				case "get": Out.WriteLine(Format(Member(Component(Find(a[1]), a[2]), a[3], null))); break;
				case "set": Member(Component(Find(a[1]), a[2]), a[3], a[4]); break;
				case "add": Find(a[1], true).AddComponent(TypeOf(a[2])); break;
				case "pause":
					EngineHost.Broadcast("OnApplicationPause", true);
					EngineHost.Broadcast("OnApplicationPause", false);
					EngineHost.Frame();
					break;
				case "quit": Application.Quit(); break;
				default: Out.WriteLine("unknown command: " + a[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is MissingMemberException)
		{
			Out.WriteLine("cannot " + line + ": " + e.Message);
		}
		if (EngineHost.QuitRequested)
		{
			EngineHost.Broadcast("OnApplicationQuit", null);
			return false;
		}
		return true;
	}

	// An NGUI button: the target receives the message with the tapped button as its argument. A
	// hidden or switched-off button cannot be tapped.
	static void Click(string target, string function, string sender)
	{
		GameObject receiver = Find(target);
		GameObject button = sender == null ? receiver
			: EngineHost.Roots().Any(r => r.name == sender.Split('/')[0]) ? Find(sender, true)
			: receiver.transform.Find(sender).gameObject;
		UIButtonMessage message = button.GetComponents<UIButtonMessage>().FirstOrDefault();
		BoxCollider collider = button.GetComponents<BoxCollider>().FirstOrDefault();
		if (!button.activeInHierarchy || (message != null && !message.enabled) || (collider != null && !collider.enabled))
		{
			Out.WriteLine(PathOf(button.transform) + " cannot be tapped now");
			return;
		}
		receiver.SendMessage(function, button);
		// The button's other messages of that function reach their targets too.
		foreach (UIButtonMessage other in button.GetComponents<UIButtonMessage>())
			if (other.functionName == function && other.target != receiver) other.target.SendMessage(function, button);
		EngineHost.Frame();
	}

	/// <summary>An object by its path from a root object; the scene must hold it unless create is set.</summary>
	public static GameObject Find(string path, bool create = false)
	{
		string[] parts = path.Split('/');
		GameObject root = EngineHost.Roots().Where(g => g.name == parts[0]).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (root == null)
		{
			if (!create) throw new ArgumentException("no object " + parts[0]);
			root = new GameObject(parts[0]);
		}
		Transform t = root.transform;
		foreach (string part in parts.Skip(1))
		{
			Transform next = null;
			for (int i = 0; i < t.childCount && next == null; i++) if (t.GetChild(i).name == part) next = t.GetChild(i);
			if (next == null)
			{
				if (!create) throw new ArgumentException("no object " + part + " under " + PathOf(t));
				next = t.Find(part);
			}
			t = next;
		}
		return t.gameObject;
	}

	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	static string LabelText(GameObject go)
	{
		UILabel label = go.GetComponents<UILabel>().FirstOrDefault();
		if (label != null) return label.text;
		TextMesh mesh = go.GetComponents<TextMesh>().FirstOrDefault();
		if (mesh != null) return mesh.text;
		throw new ArgumentException(go.name + " has no label");
	}

	static void Show(Transform t, string indent)
	{
		StringBuilder sb = new StringBuilder(indent + t.name);
		if (!t.gameObject.activeSelf) sb.Append(" (inactive)");
		foreach (UILabel l in t.GetComponents<UILabel>()) sb.Append(" \"" + l.text + "\"");
		foreach (TextMesh m in t.GetComponents<TextMesh>()) sb.Append(" \"" + m.text + "\"");
		foreach (UISprite s in t.GetComponents<UISprite>()) if (s.spriteName != "") sb.Append(" [" + s.spriteName + "]");
		Out.WriteLine(sb.ToString());
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}

	static Type TypeOf(string name)
	{
		Type type = typeof(XmlSaveLoad).Assembly.GetType(name) ?? typeof(UILabel).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);
		if (type == null) throw new ArgumentException("no component type " + name);
		return type;
	}

	static object Component(GameObject go, string type)
	{
		Type t = TypeOf(type);
		object c = go.GetComponents<Component>().FirstOrDefault(t.IsInstanceOfType);
		if (c == null) throw new ArgumentException(go.name + " has no " + type);
		return c;
	}

	// Reads (value == null) or writes a field or property path such as "Game_Data.ShipInfo[0].ShipName";
	// a struct on the way (a list entry, a field) is written back, as the editor edits it in place.
	static object Member(object obj, string path, string value)
	{
		int dot = path.IndexOf('.');
		string step = dot < 0 ? path : path.Substring(0, dot);
		int index = -1;
		int b = step.IndexOf('[');
		if (b >= 0) { index = int.Parse(step.Substring(b + 1, step.Length - b - 2)); step = step.Substring(0, b); }
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
		FieldInfo f = null; PropertyInfo p = null;
		for (Type t = obj.GetType(); t != null && f == null && p == null; t = t.BaseType)
		{
			f = t.GetField(step, flags);
			if (f == null) p = t.GetProperty(step, flags);
		}
		if (f == null && p == null) throw new MissingMemberException(obj.GetType().Name + " has no " + step);
		if (dot < 0 && value != null && index < 0)
		{
			object v = Parse(value, f != null ? f.FieldType : p.PropertyType);
			if (f != null) f.SetValue(obj, v); else p.SetValue(obj, v);
			return v;
		}
		object member = f != null ? f.GetValue(obj) : p.GetValue(obj);
		object next = index >= 0 ? ((IList)member)[index] : member;
		if (dot < 0 || next == null) return next;
		object result = Member(next, path.Substring(dot + 1), value);
		if (value != null && next.GetType().IsValueType)
		{
			if (index >= 0) ((IList)member)[index] = next;
			else if (f != null) f.SetValue(obj, next);
			else p.SetValue(obj, next);
		}
		return result;
	}

	// A value typed for a field: an object or component by its path; an asset (a texture, a clip) is
	// a blank one of that name, since no art is shipped; an array or a position (x,y,z) is a comma-separated list.
	static object Parse(string value, Type type)
	{
		if (type.IsArray)
		{
			string[] items = value.Split(',');
			Array array = Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++) array.SetValue(Parse(items[i], type.GetElementType()), i);
			return array;
		}
		if (type == typeof(GameObject)) return Find(value, true);
		if (typeof(Component).IsAssignableFrom(type)) return Find(value, true).GetComponent(type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = value;
			return asset;
		}
		if (type.IsEnum) return Enum.Parse(type, value);
		if (type == typeof(Vector3))
		{
			float[] v = value.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		return type == typeof(string) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	static string Format(object v)
	{
		if (v == null) return "null";
		if (v is string s) return s;
		if (v is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		if (v is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
		return v.ToString();
	}

	// Words split by spaces; a double-quoted word may hold spaces.
	static string[] Split(string line)
	{
		return System.Text.RegularExpressions.Regex.Matches(line.Trim(), "\"([^\"]*)\"|(\\S+)")
			.Cast<System.Text.RegularExpressions.Match>()
			.Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
	}
}
