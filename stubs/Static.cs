// Stand-in for Unity 4's UnityEngine input, time, screen, preferences, level loading and immediate
// GUI, written for this project from the game's calls. The host (Host.cs) sets input and time each
// frame, records what the GUI draws, and carries out level loads.
using System.Collections.Generic;
using EngineHost;

namespace UnityEngine
{
	public enum KeyCode { P = 112 }

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
		public static bool GetKeyDown(string name) => down.Contains(name);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key.ToString().ToLowerInvariant());
	}

	public static class Time
	{
		public static float time, deltaTime, fixedDeltaTime = Host.FrameTime, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool showCursor = true;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		// Both take effect at the end of the frame.
		public static void LoadLevel(int index) => Host.pendingLevel = Host.SceneAt(index);
		public static void LoadLevel(string name) => Host.pendingLevel = name;
	}

	public static class GUI
	{
		static Vector2 origin;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static void BeginGroup(Rect position)
		{
			groups.Push(origin);
			origin = new Vector2(origin.x + position.x, origin.y + position.y);
		}

		public static void EndGroup() => origin = groups.Pop();

		public static void Box(Rect position, string text) => Drew("Box", position, "\"" + text + "\"");

		// True in the frame after the host was told to click the button with this label.
		public static bool Button(Rect position, string text)
		{
			Drew("Button", position, "\"" + text + "\"");
			if (Host.buttonClick != text) return false;
			Host.buttonClick = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) => Drew("DrawTexture", position, Host.Show(image));

		static void Drew(string what, Rect position, string content) =>
			Host.gui.Add(what + " " + new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height) + " " + content);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
