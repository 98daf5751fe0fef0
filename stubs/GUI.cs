// Stand-in for Unity's immediate-mode GUI: it draws nothing and lists in GUI.drawn what a frame's OnGUI showed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture { }

	public static class GUI
	{
		static GUISkin defaultSkin = new GUISkin(), current = defaultSkin;

		public static List<string> drawn = new List<string>();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static GUISkin skin { get { return current; } set { current = value ? value : defaultSkin; } }

		public static void Label(Rect position, string text) { drawn.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { if (image) drawn.Add(image.name); }

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			drawn.AddRange(texts);
			// Only the scale and translation of matrix map the pointer here; its rotation is
			// ignored, while Unity applies the whole GUI.matrix.
			var m = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			var r = new Rect(position.x * matrix.scale.x + matrix.translation.x, position.y * matrix.scale.y + matrix.translation.y,
				position.width * matrix.scale.x, position.height * matrix.scale.y);
			if (!Input.GetMouseButtonDown(0) || !r.Contains(m) || texts.Length == 0) return selected;
			int rows = (texts.Length + xCount - 1) / xCount;
			int cell = (int)((m.y - r.y) / (r.height / rows)) * xCount + (int)((m.x - r.x) / (r.width / xCount));
			return cell < texts.Length ? cell : selected;
		}
	}
}
