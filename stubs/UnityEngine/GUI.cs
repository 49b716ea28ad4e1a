// Stand-in for Unity's immediate-mode GUI: each call is recorded as a drawn control for the host to show,
// and GUI.Button answers the host's click for the frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>A blank placeholder of the given size: the stand-in draws no pixels.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class DrawnControl
	{
		public string kind;
		public Rect rect;
		public string text;
		public override string ToString() { return kind + " " + rect + " " + text.Replace("\n", "\\n"); }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		internal static readonly List<DrawnControl> drawn = new List<DrawnControl>();

		static void Record(string kind, Rect position, string text)
		{
			drawn.Add(new DrawnControl { kind = kind, rect = position, text = text });
		}

		public static void Box(Rect position, string text) { Record("Box", position, text); }
		public static void Box(Rect position, string text, string style) { Record("Box[" + style + "]", position, text); }
		public static void Label(Rect position, string text) { Record("Label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, image ? image.name : "null"); }

		/// <summary>True when the host's click for this frame lies in the button; the first such button takes it.</summary>
		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text);
			if (Input.click == null || !position.Contains(Input.click.Value)) return false;
			Input.click = null;
			return true;
		}
	}
}
