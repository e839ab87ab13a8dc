// A stand-in for the Unity engine: time, input, saved settings, logging, levels, resources, screen,
// cursor and GUI, the coroutine yields and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public enum KeyCode
	{
		None, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Mouse0, Mouse1
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }
	}

	// Kept in memory; a missing key, or one saved as the other type, reads 0.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : 0f;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { }
	}

	public sealed class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void LoadLevel(int index) { Host.RequestLevel(index); }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Host.RequestLevel(index);
			Host.loading = new AsyncOperation();
			return Host.loading;
		}

		public static void Quit() { Host.QuitCalled = true; }
		public static void OpenURL(string url) { Host.OpenedUrl = url; }
	}

	public static class Resources
	{
		// Art and sound are not here: each name gives a blank clip of that name.
		public static Object Load(string path)
		{
			AudioClip clip = new AudioClip();
			clip.name = path;
			return clip;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		// Nothing is drawn: the host only keeps the texture in use.
		internal static Texture2D texture;

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { Cursor.texture = texture; }
	}

	// Nothing is drawn: a button is pressed only when the host clicks its label (Host.Click), once.
	public static class GUI
	{
		internal static string clicked;

		public static bool Button(Rect position, string text)
		{
			if (text != clicked) return false;
			clicked = null;
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public abstract class PropertyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : PropertyAttribute
	{
		public TooltipAttribute(string tooltip) { }
	}
}
