// Stand-in for the Unity engine, which is not rebuilt here: time, input, screen, device storage and the application.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 0.02f;
	}

	// This frame's tap and keys, set by the host for one frame.
	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode keyDown, keyUp;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	// The device's storage, in memory.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// Done at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = Engine.scenes.FindIndex(s => s.name == name); }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Print("quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("vibrate"); }
	}
}
