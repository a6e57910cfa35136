// Stand-in for the rest of the Unity API that the scripts call, not Unity itself: time, log, input,
// application requests (the host acts on them after the frame), assets and inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message?.ToString() ?? "Null"); }
	}

	public static class Application
	{
		public static bool quitRequested;
		public static string levelToLoad;

		public static void Quit() { quitRequested = true; }
		public static void LoadLevel(string name) { levelToLoad = name; }
	}

	public enum KeyCode { None, Escape }

	/// <summary>A key that the host presses is down for the next frame and up the one after.</summary>
	public static class Input
	{
		private static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static void Press(KeyCode key) { pressed.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		internal static void NextFrame()
		{
			up = down;
			down = pressed;
			pressed = new HashSet<KeyCode>();
		}
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class BoxCollider : Component { }

	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
