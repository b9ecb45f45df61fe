// Stand-in for the Unity engine: Time, Input, Application, Screen, QualitySettings, Debug, the
// scene manager and Social (achievements are printed, no platform service is reached).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset() { timeScale = 1f; deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f; frameCount = 0; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static bool mouseHeld, mouseDown, mouseUp;
		/// <summary>The floor point the pointer is aimed at (set by the host).</summary>
		public static Vector3 PointerWorld;

		/// <summary>
		/// This gives the aimed floor point's x and z, not a screen pixel position as in Unity.
		/// </summary>
		public static Vector3 mousePosition { get { return new Vector3(PointerWorld.x, PointerWorld.z, 0f); } }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked here, so any other button reads false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		/// <summary>Presses a key for the next frame.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); }
		/// <summary>Presses or releases the pointer button for the next frame.</summary>
		public static void SetMouse(bool pressed)
		{
			if (pressed && !mouseHeld) mouseDown = true;
			if (!pressed && mouseHeld) mouseUp = true;
			mouseHeld = pressed;
		}
		internal static void EndFrame() { down.Clear(); mouseDown = mouseUp = false; }
		internal static void Reset() { EndFrame(); mouseHeld = false; PointerWorld = Vector3.zero; }
	}

	public enum SystemLanguage { Korean, English, German, Russian, Ukrainian, Unknown }
	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static string persistentDataPath = "save";
		/// <summary>
		/// The language and platform are fixed here and never read from the device, unlike Unity.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get { return EngineHost.ActiveScene; } }

		public static void Quit() { EngineHost.QuitRequested = true; }
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.RequestLoad(name); }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
		public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		/// <summary>
		/// The fullscreen argument is ignored.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
		internal static void Reset() { width = 1920; height = 1080; }
	}

	public static class QualitySettings
	{
		static int level = 2;
		/// <summary>
		/// These names are fixed, whereas Unity gives those of the project's quality settings.
		/// </summary>
		public static string[] names { get { return new[] { "LOW", "MID", "HIGH" }; } }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class Debug
	{
		/// <summary>Where Debug output goes (the host prints it).</summary>
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output(message?.ToString()); }
		public static void LogError(object message) { Output("Error: " + message); }
	}

	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
			// Here the callback always gets false, while in Unity the result comes from the active
			// social platform.
			if (callback is not null) callback(false);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get { return EngineHost.ActiveScene; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(); }
		public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineHost.RequestLoad(sceneName); }
	}
}

// Imported by some scripts, nothing of them used.
namespace UnityEngine.UI { internal static class Imported { } }
namespace UnityEngine.EventSystems { internal static class Imported { } }
