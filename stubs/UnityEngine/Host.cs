// Stand-in for the Unity engine (UnityEngine), not Unity's code: time, input, screen, application
// and log, and the enums and attribute that the scripts name.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		//the engine's fixed frame time, in seconds
		public static float deltaTime = 0.02f;
	}

	public static class Input {
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>
		/// an axis never set gives 0 here; Unity throws for one that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		//the host's part: an axis held for the frames to come, a key pressed in the next one
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void Press(KeyCode key) { down.Add(key); }
		public static void Release() {
			axes.Clear();
			down.Clear();
		}
	}

	public static class Screen {
		public static bool showCursor = true;
	}

	public static class Application {
		//ends the run: the engine steps no more frames
		public static void Quit() { Engine.Quitted = true; }
	}

	public static class Debug {
		public static void LogWarning(object message) { System.Console.WriteLine("Warning: " + message); }
	}

	public enum KeyCode {
		Escape = 27
	}

	public enum Space {
		World,
		Self
	}

	public class HideInInspector : System.Attribute {
	}
}
