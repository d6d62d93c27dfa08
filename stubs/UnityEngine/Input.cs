// Stand-in for the Unity engine (UnityEngine): Input with key, button, axis, mouse and touch state that the start
// program or a test sets through the stand-in-only setters (SetKey, SetMouseButton, SetButton, SetAxis, ...);
// the pads connected are the names given to SetJoystickNames (none until then), as GetJoystickNames lists them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Period = 46,
		Delete = 127,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		PageUp = 280,
		PageDown = 281,
		Numlock = 300,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		RightCommand = 309,
		RightApple = 309,
		LeftCommand = 310,
		LeftApple = 310,
		LeftWindows = 311,
		RightWindows = 312,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
		Mouse3 = 326,
		Mouse4 = 327,
		Mouse5 = 328,
		Mouse6 = 329
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public class Input
	{
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_PrevKeys = new HashSet<KeyCode>();
		static readonly HashSet<string> s_Buttons = new HashSet<string>();
		static readonly HashSet<string> s_PrevButtons = new HashSet<string>();
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static readonly List<Touch> s_Touches = new List<Touch>();
		static string[] s_JoystickNames = new string[0];

		public static Vector3 mousePosition { get; set; }
		public static Vector2 mouseScrollDelta { get; set; }
		public static string inputString { get; set; } = "";

		// ---- set by the start program or a test ----

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) s_Keys.Add(key); else s_Keys.Remove(key);
		}
		public static void SetMouseButton(int button, bool down) { SetKey(KeyCode.Mouse0 + button, down); }
		public static void SetButton(string buttonName, bool down)
		{
			if (down) s_Buttons.Add(buttonName); else s_Buttons.Remove(buttonName);
		}
		public static void SetAxis(string axisName, float value) { s_Axes[axisName] = Mathf.Clamp(value, -1f, 1f); }
		/// <summary>The pads connected, one name a slot (an empty name is a slot whose pad was unplugged).</summary>
		public static void SetJoystickNames(params string[] names) { s_JoystickNames = names ?? new string[0]; }
		public static void SetTouches(Touch[] touches)
		{
			s_Touches.Clear();
			if (touches != null) s_Touches.AddRange(touches);
		}

		// ---- read by the game ----

		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) && !s_PrevKeys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !s_Keys.Contains(key) && s_PrevKeys.Contains(key); }
		public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }

		static KeyCode KeyFromName(string name)
		{
			switch (name)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "space": return KeyCode.Space;
				case "return": case "enter": return KeyCode.Return;
				case "escape": return KeyCode.Escape;
				case "left shift": return KeyCode.LeftShift;
				case "right shift": return KeyCode.RightShift;
				case "left ctrl": return KeyCode.LeftControl;
				case "right ctrl": return KeyCode.RightControl;
				case "delete": return KeyCode.Delete;
				case "backspace": return KeyCode.Backspace;
				case "tab": return KeyCode.Tab;
			}
			KeyCode k;
			if (Enum.TryParse(name, true, out k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		public static bool GetButton(string buttonName) { return s_Buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return s_Buttons.Contains(buttonName) && !s_PrevButtons.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return !s_Buttons.Contains(buttonName) && s_PrevButtons.Contains(buttonName); }

		public static float GetAxis(string axisName)
		{
			float v;
			return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
		}
		public static float GetAxisRaw(string axisName)
		{
			float v = GetAxis(axisName);
			return v > 0f ? 1f : (v < 0f ? -1f : 0f);
		}

		public static bool anyKey { get { return s_Keys.Count > 0 || s_Buttons.Count > 0; } }
		public static bool anyKeyDown
		{
			get
			{
				foreach (KeyCode k in s_Keys) if (!s_PrevKeys.Contains(k)) return true;
				foreach (string b in s_Buttons) if (!s_PrevButtons.Contains(b)) return true;
				return false;
			}
		}

		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch[] touches { get { return s_Touches.ToArray(); } }
		public static string[] GetJoystickNames() { return (string[])s_JoystickNames.Clone(); }

		public static void ResetInputAxes()
		{
			s_Keys.Clear();
			s_Buttons.Clear();
			s_Axes.Clear();
		}

		internal static void EndFrame()
		{
			s_PrevKeys.Clear();
			s_PrevKeys.UnionWith(s_Keys);
			s_PrevButtons.Clear();
			s_PrevButtons.UnionWith(s_Buttons);
		}

		internal static void Reset()
		{
			ResetInputAxes();
			s_PrevKeys.Clear();
			s_PrevButtons.Clear();
			s_Touches.Clear();
			s_JoystickNames = new string[0];
			mousePosition = Vector3.zero;
			mouseScrollDelta = Vector2.zero;
			inputString = "";
		}
	}
}
