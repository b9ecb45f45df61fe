// Stand-in for the Unity engine: Resources and the asset types. Data files come from Resources/
// beside the assemblies as TextAssets; any other path gives a blank placeholder GameObject (a
// prefab stand-in), because no art, sound or prefab is shipped.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetFloat(string property, float value) { floats[property] = value; }
		public void SetColor(string property, Color value) { colors[property] = value; }
	}

	public static class Resources
	{
		/// <summary>The folder that holds the data files (Resources/ beside the assemblies).</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object o) && o) return o;
			string file = Path.Combine(Root, path + ".xml");
			if (File.Exists(file)) o = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			else
			{
				GameObject prefab = new GameObject(Path.GetFileName(path));
				prefab.isAsset = true;
				prefab.placeholder = true;
				o = prefab;
			}
			loaded[path] = o;
			return o;
		}
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
		internal static void Clear() { loaded.Clear(); }
	}
}
