// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI types (GUI, GUIStyle, GUIContent, Event) hold
// their values; nothing is drawn.
using System;

namespace UnityEngine
{
	public enum TextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2
	}

	public enum TextClipping
	{
		Overflow = 0,
		Clip = 1
	}

	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		MouseMove = 2,
		MouseDrag = 3,
		KeyDown = 4,
		KeyUp = 5,
		ScrollWheel = 6,
		Repaint = 7,
		Layout = 8,
		DragUpdated = 9,
		DragPerform = 10,
		Ignore = 11,
		Used = 12,
		ValidateCommand = 13,
		ExecuteCommand = 14,
		DragExited = 15,
		ContextClick = 16,
		MouseEnterWindow = 20,
		MouseLeaveWindow = 21
	}

	[Flags]
	public enum EventModifiers
	{
		None = 0,
		Shift = 1,
		Control = 2,
		Alt = 4,
		Command = 8,
		Numeric = 16,
		CapsLock = 32,
		FunctionKey = 64
	}

	public sealed class Event
	{
		public Event() { }
		public Event(Event other)
		{
			type = other.type; keyCode = other.keyCode; character = other.character; modifiers = other.modifiers;
			mousePosition = other.mousePosition; delta = other.delta; button = other.button; clickCount = other.clickCount; commandName = other.commandName;
		}

		public static Event current { get; set; }

		public EventType type { get; set; }
		public KeyCode keyCode { get; set; }
		public char character { get; set; }
		public EventModifiers modifiers { get; set; }
		public Vector2 mousePosition { get; set; }
		public Vector2 delta { get; set; }
		public int button { get; set; }
		public int clickCount { get; set; }
		public string commandName { get; set; } = "";

		public bool shift { get { return (modifiers & EventModifiers.Shift) != 0; } set { Mod(EventModifiers.Shift, value); } }
		public bool control { get { return (modifiers & EventModifiers.Control) != 0; } set { Mod(EventModifiers.Control, value); } }
		public bool command { get { return (modifiers & EventModifiers.Command) != 0; } set { Mod(EventModifiers.Command, value); } }

		void Mod(EventModifiers m, bool on) { modifiers = on ? modifiers | m : modifiers & ~m; }

		public void Use() { type = EventType.Used; }

		public override string ToString() { return "Event:" + type + "   Character:" + (int)character + "   Modifiers:" + modifiers + "   KeyCode:" + keyCode; }
	}

	[Serializable]
	public sealed class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; } = Color.black;
	}

	[Serializable]
	public sealed class RectOffset
	{
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }
		public Rect Add(Rect rect) { return new Rect(rect.x - left, rect.y - top, rect.width + horizontal, rect.height + vertical); }
		public Rect Remove(Rect rect) { return new Rect(rect.x + left, rect.y + top, rect.width - horizontal, rect.height - vertical); }
	}

	[Serializable]
	public sealed class GUIStyle
	{
		public GUIStyle() { }
		/// <summary>
		/// Unlike Unity's copy constructor, padding is not copied, so the copy starts with zero
		/// offsets. The four GUIStyleState objects are shared with the source rather than
		/// duplicated, so setting copy.normal.textColor also changes the source.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			name = other.name; fontSize = other.fontSize; alignment = other.alignment; wordWrap = other.wordWrap;
			richText = other.richText; clipping = other.clipping; font = other.font;
			normal = other.normal; hover = other.hover; active = other.active; focused = other.focused;
		}

		public static GUIStyle none { get { return new GUIStyle(); } }

		public string name { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public bool richText { get; set; } = true;
		public TextClipping clipping { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState hover { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();
		public GUIStyleState focused { get; set; } = new GUIStyleState();
		public RectOffset padding { get; set; } = new RectOffset();

		/// <summary>
		/// Makes a fresh, empty style that carries only the name. Unity instead looks the name up
		/// among the current skin's styles.
		/// </summary>
		public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }
	}

	[Serializable]
	public class GUIContent
	{
		public static readonly GUIContent none = new GUIContent("");
		public GUIContent() { text = ""; }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; text = ""; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public GUIContent(GUIContent src) { text = src.text; image = src.image; tooltip = src.tooltip; }
		public string text { get; set; }
		public Texture image { get; set; }
		public string tooltip { get; set; } = "";
	}

	public class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static bool changed { get; set; }
		public static int depth { get; set; }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Label(Rect position, GUIContent content) { }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { }
		public static void Label(Rect position, Texture image) { }
		public static void Box(Rect position, string text) { }
		public static void Box(Rect position, string text, GUIStyle style) { }
		/// <summary>
		/// Every Button overload returns false. Unity returns true on the click, so code guarded by
		/// a Button call never runs against this stub.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static bool Button(Rect position, Texture image) { return false; }
		/// <summary>
		/// Gives back the value it was passed. Unity flips it when the toggle is clicked.
		/// </summary>
		public static bool Toggle(Rect position, bool value, string text) { return value; }
	}
}
