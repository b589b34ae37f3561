// Stand-in for the game engine (not the engine itself): input, screen, time, levels, saved values, the log,
// resources and the immediate-mode GUI. The host (a scene loader, a player, a test) feeds input and reads
// what the GUI was asked to draw; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> touches = new List<Touch>();
		static bool button, buttonDown, buttonUp;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return touches.Count; } }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && buttonDown; }
		public static bool GetMouseButton(int b) { return b == 0 && button; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && buttonUp; }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>Host: a key goes down or comes up this frame.</summary>
		public static void SetKey(KeyCode key, bool pressed) { (pressed ? keysDown : keysUp).Add(key); }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>Host: the mouse moves there, with the left button held or not.</summary>
		public static void SetMouse(Vector3 position, bool pressed)
		{
			mousePosition = position;
			buttonDown |= pressed && !button;
			buttonUp |= !pressed && button;
			button = pressed;
		}

		/// <summary>Host: the fingers on the screen from this frame on.</summary>
		public static void SetTouches(params Touch[] now)
		{
			touches.Clear();
			touches.AddRange(now);
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			keysUp.Clear();
			buttonDown = buttonUp = false;
		}

		internal static void Reset()
		{
			EndFrame();
			axes.Clear();
			touches.Clear();
			button = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled seconds since the host started or was reset.</summary>
		public static float time { get { return (float)now; } }
		internal static double now;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0)
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel(index);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>The log: kept for the host to read; errors also go to standard error.</summary>
	public static class Debug
	{
		public static readonly List<string> messages = new List<string>();

		public static void Log(object message) { messages.Add(Convert.ToString(message)); }

		public static void LogError(object message)
		{
			Log(message);
			Console.Error.WriteLine("error: " + message);
		}
	}

	public static class Resources
	{
		/// <summary>Reads Resources/PATH.png beside the program as a texture of its size; null when missing.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			return new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = path };
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;

		/// <summary>What OnGUI asked to draw this frame, and the angle it was turned by.</summary>
		public static readonly List<(Texture2D texture, Rect position, float angle)> drawn = new List<(Texture2D, Rect, float)>();

		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add((image, position, GUIUtility.angle)); }
	}

	public static class GUIUtility
	{
		internal static float angle;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUIUtility.angle += angle; }
	}
}
