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
	public class GUIStyle { }
	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin { get; set; }
		public static string tooltip { get; set; } = "";
		public static Color color { get; set; } = Color.white;
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, GUIContent content) { return false; }
		public static string TextField(Rect position, string text, int maxLength) { return text; }
		public static void SetNextControlName(string name) { }
	}
}
