// Stand-in for the engine's immediate-mode GUI: not the engine. Nothing is rendered; each pass
// records what was drawn (kind, text or texture name, absolute rect, colour) for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft }

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		/// <summary>One thing drawn in a GUI pass.</summary>
		public struct Drawn
		{
			public string kind, text;
			public Rect rect;
			public Color color;
			public override string ToString() => kind + " \"" + text + "\" " + rect + " " + color;
		}

		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static int depth;

		internal static List<Drawn> pass = new List<Drawn>();
		internal static string press, typed;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		internal static void BeginPass()
		{
			pass = new List<Drawn>();
			color = Color.white;
			groups.Clear();
			offset = Vector2.zero;
		}

		internal static void EndPass()
		{
			press = null;
			typed = null;
		}

		static void Record(string kind, string text, Rect r) =>
			pass.Add(new Drawn { kind = kind, text = text ?? "", rect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height), color = color });

		public static void Label(Rect position, string text) => Record("Label", text, position);
		public static void Box(Rect position, string text) => Record("Box", text, position);
		public static void DrawTexture(Rect position, Texture image) => Record("Texture", image ? image.name : "", position);

		/// <summary>True in the pass after the host pressed a button with this caption.</summary>
		public static bool Button(Rect position, string text)
		{
			Record("Button", text, position);
			if (press == null || press != (text ?? "")) return false;
			press = null;
			return true;
		}

		public static bool Button(Rect position, Texture image) => Button(position, image ? image.name : "");

		/// <summary>The text with the host's typed characters added, cut to maxLength.</summary>
		public static string TextField(Rect position, string text, int maxLength)
		{
			text = (text ?? "") + (typed ?? "");
			typed = null;
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			Record("TextField", text, position);
			return text;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() => offset = groups.Count > 0 ? groups.Pop() : Vector2.zero;
	}
}
