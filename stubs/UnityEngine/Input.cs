// Stand-in for Unity's Input: what the host presses (mouse buttons, keys, touches), held for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
		public float deltaTime { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<int> s_buttonsDown = new HashSet<int>(), s_buttonsHeld = new HashSet<int>(), s_buttonsUp = new HashSet<int>();
		static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>(), s_keysHeld = new HashSet<KeyCode>(), s_keysUp = new HashSet<KeyCode>();
		static readonly List<Touch> s_touches = new List<Touch>();
		static readonly HashSet<int> s_buttonsKept = new HashSet<int>();
		static readonly Dictionary<int, Touch> s_touchesKept = new Dictionary<int, Touch>();

		public static Vector3 mousePosition { get; set; } = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		public static Touch[] touches { get { return s_touches.ToArray(); } }
		public static int touchCount { get { return s_touches.Count; } }
		public static Touch GetTouch(int index) { return s_touches[index]; }

		public static bool GetMouseButton(int button) { return s_buttonsHeld.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return s_buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return s_buttonsUp.Contains(button); }
		// the mouse buttons are keys too (KeyCode.Mouse0…)
		static int MouseButton(KeyCode key) { return key >= KeyCode.Mouse0 && key <= KeyCode.Mouse2 ? key - KeyCode.Mouse0 : -1; }
		public static bool GetKey(KeyCode key) { return s_keysHeld.Contains(key) || s_buttonsHeld.Contains(MouseButton(key)); }
		public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key) || s_buttonsDown.Contains(MouseButton(key)); }
		public static bool GetKeyUp(KeyCode key) { return s_keysUp.Contains(key) || s_buttonsUp.Contains(MouseButton(key)); }

		// ---- the host's side ----
		/// <summary>Presses a mouse button for the next frame; it is released the frame after.</summary>
		public static void PressMouseButton(int button) { s_buttonsDown.Add(button); s_buttonsHeld.Add(button); }
		/// <summary>Presses a key for the next frame; it is released the frame after.</summary>
		public static void PressKey(KeyCode key) { s_keysDown.Add(key); s_keysHeld.Add(key); }
		/// <summary>Adds a touch for the next frame.</summary>
		public static void AddTouch(Touch touch) { s_touches.Add(touch); }
		/// <summary>Holds a mouse button down from the next frame on, until ReleaseMouseButton.</summary>
		public static void HoldMouseButton(int button) { PressMouseButton(button); s_buttonsKept.Add(button); }
		/// <summary>Lets a held mouse button go: it is up for the next frame.</summary>
		public static void ReleaseMouseButton(int button) { if (s_buttonsKept.Remove(button) && s_buttonsHeld.Remove(button)) s_buttonsUp.Add(button); }
		/// <summary>Puts a finger down at a position (Began) or moves a held one there (Moved), held until LiftTouch.</summary>
		public static void HoldTouch(int fingerId, Vector2 position)
		{
			int i = s_touches.FindIndex(x => x.fingerId == fingerId);
			Touch t;
			bool held = s_touchesKept.TryGetValue(fingerId, out t);
			bool began = !held || (i >= 0 && s_touches[i].phase == TouchPhase.Began);
			t = new Touch { fingerId = fingerId, position = position, deltaPosition = began ? Vector2.zero : position - t.position, phase = began ? TouchPhase.Began : TouchPhase.Moved, tapCount = 1 };
			s_touchesKept[fingerId] = t;
			if (i >= 0) s_touches[i] = t; else s_touches.Add(t);
		}
		/// <summary>Lifts a held finger: Ended for the next frame.</summary>
		public static void LiftTouch(int fingerId)
		{
			Touch t;
			if (!s_touchesKept.TryGetValue(fingerId, out t)) return;
			s_touchesKept.Remove(fingerId);
			t.phase = TouchPhase.Ended; t.deltaPosition = Vector2.zero;
			s_touches.RemoveAll(x => x.fingerId == fingerId);
			s_touches.Add(t);
		}

		internal static void EndFrame()
		{
			s_buttonsUp.Clear(); s_keysUp.Clear();
			foreach (int b in s_buttonsHeld) if (!s_buttonsKept.Contains(b)) s_buttonsUp.Add(b);
			foreach (KeyCode k in s_keysHeld) s_keysUp.Add(k);
			s_buttonsHeld.IntersectWith(s_buttonsKept); s_buttonsDown.Clear(); s_keysHeld.Clear(); s_keysDown.Clear();
			s_touches.Clear();
			foreach (Touch k in s_touchesKept.Values) { Touch t = k; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; s_touches.Add(t); }
		}
		internal static void Reset() { s_buttonsKept.Clear(); s_touchesKept.Clear(); EndFrame(); s_buttonsUp.Clear(); s_keysUp.Clear(); }
	}
	public enum TouchScreenKeyboardType { Default }
	public sealed class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool active { get; set; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert)
		{
			return new TouchScreenKeyboard { text = text, active = true };
		}
	}
}
