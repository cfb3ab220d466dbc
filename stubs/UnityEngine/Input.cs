// Stand-in for the Unity 4 engine's Input: the host feeds the mouse, touches, keys and axes; the
// down and up edges hold for the one frame in which the state changed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool[] buttons = new bool[3], lastButtons = new bool[3];
		static HashSet<string> keys = new HashSet<string>(), lastKeys = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] touches = new Touch[0];

		// Host side: the state for the coming frames.
		public static void SetMouseButton(int button, bool down) { buttons[button] = down; }
		public static void SetKey(string name, bool down) { if (down) keys.Add(name); else keys.Remove(name); }
		public static void SetKey(KeyCode key, bool down) { SetKey(Name(key), down); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetTouches(params Touch[] current) { touches = current; }

		internal static void EndFrame()
		{
			lastButtons = (bool[])buttons.Clone();
			lastKeys = new HashSet<string>(keys);
		}

		internal static void Reset()
		{
			buttons = new bool[3];
			keys.Clear();
			axes.Clear();
			touches = new Touch[0];
			EndFrame();
		}

		static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }

		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttons[button] && !lastButtons[button]; }
		public static bool GetMouseButtonUp(int button) { return !buttons[button] && lastButtons[button]; }

		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(Name(key)) && !lastKeys.Contains(Name(key)); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(Name(key)) && lastKeys.Contains(Name(key)); }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
