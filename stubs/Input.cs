// Stand-in for Unity's Input: the host sets tilt, mouse, axes, keys and touches; the frame works out presses and releases.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, B = 98 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool[] held = new bool[3], before = new bool[3], down = new bool[3], up = new bool[3];
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static void SetMouseButton(int button, bool pressed) { held[button] = pressed; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetKey(KeyCode key, bool pressed) { if (pressed) keys.Add(key); else keys.Remove(key); }

		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		/// <summary>
		/// An axis that was never set gives 0 here; Unity throws for an axis not set up in its
		/// Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void NextFrame()
		{
			for (int i = 0; i < held.Length; i++)
			{
				down[i] = held[i] && !before[i];
				up[i] = !held[i] && before[i];
				before[i] = held[i];
			}
		}

		internal static void Clear()
		{
			held = new bool[3]; before = new bool[3]; down = new bool[3]; up = new bool[3];
			axes.Clear();
			keys.Clear();
			acceleration = mousePosition = Vector3.zero;
			touches = new Touch[0];
		}
	}
}
