// Stand-in for Unity's immediate-mode GUI: draws nothing and reports no clicks.
namespace UnityEngine
{
	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}
	public class GUIStyle
	{
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}
	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin { get; set; }
		public static string tooltip { get; set; } = "";
		public static Color color { get; set; } = Color.white;
		// the host's view: the text of the last label drawn
		public static string lastLabel { get; private set; }
		public static void Label(Rect position, string text) { lastLabel = text; }
		public static void Label(Rect position, string text, GUIStyle style) { lastLabel = text; }
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, GUIContent content) { return false; }
		/// <summary>
		/// Returns the text unchanged and ignores maxLength, whereas Unity returns what the user
		/// typed, cut to maxLength.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength) { return text; }
		public static void SetNextControlName(string name) { }
	}
}
