// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUIStyle, GUISkin). Each OnGUI call records
// what it draws; a button returns true once for a click that the host queued on a control showing
// that text or texture name, a repeat button while the host holds it, a text field returns typed text.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = string.Empty;
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		/// <summary>One drawn control: kind, text or texture name, rect on screen, content colour, skin.</summary>
		public sealed class Control
		{
			public string kind, text, skin;
			public Rect rect;
			public Color color;
		}

		sealed class Click { public string text; public int nth; public bool done; }

		public static GUISkin skin;
		public static Color contentColor = Color.white;
		public static Color backgroundColor = Color.white;

		static List<Control> drawing = new List<Control>();
		/// <summary>What the last frame drew.</summary>
		public static List<Control> Drawn = new List<Control>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		static Click click;
		static string heldText;
		static float heldUntil;
		static string typed;

		/// <summary>Host side: a click on the nth control (from 1) that shows text; false when none was there.</summary>
		public static void QueueClick(string text, int nth) { click = new Click { text = text, nth = nth }; }

		/// <summary>True when the last frame drew no control for the queued click.</summary>
		public static bool ClickMissed { get; private set; }

		public static void Hold(string text, float seconds) { heldText = text; heldUntil = Engine.time + seconds; }

		public static void Type(string text) { typed = text; }

		internal static void Reset()
		{
			Restart();
			ClickMissed = false;
			drawing = new List<Control>();
			Drawn = new List<Control>();
			click = null;
			heldText = typed = null;
		}

		/// <summary>Each OnGUI call starts with the default skin and white colours.</summary>
		internal static void Restart()
		{
			skin = null;
			contentColor = backgroundColor = Color.white;
		}

		internal static void BeginFrame()
		{
			drawing = new List<Control>();
			groups.Clear();
			offset = Vector2.zero;
		}

		internal static void EndFrame()
		{
			Drawn = drawing;
			ClickMissed = click != null && !click.done;
			click = null;
		}

		static Control Record(string kind, Rect r, string text)
		{
			Control c = new Control { kind = kind, text = text ?? string.Empty, color = contentColor, skin = skin == null ? string.Empty : skin.name };
			c.rect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			drawing.Add(c);
			return c;
		}

		static string Name(Texture t) { return t == null ? string.Empty : t.name; }

		static bool Pressed(string kind, Rect r, string text)
		{
			Record(kind, r, text);
			if (click == null || click.done || !Matches(click.text, text)) return false;
			if (--click.nth > 0) return false;
			click.done = true;
			return true;
		}

		/// <summary>Same text, spaces at the ends aside; a trailing '*' matches any text that starts so.</summary>
		static bool Matches(string wanted, string text)
		{
			wanted = wanted.Trim();
			return wanted.EndsWith("*") ? text.StartsWith(wanted.TrimEnd('*')) : wanted == text.Trim();
		}

		/// <summary>True while held, or once for a click.</summary>
		static bool Held(string kind, Rect r, string text)
		{
			if (Pressed(kind, r, text)) return true;
			return heldText != null && Matches(heldText, text) && Engine.time < heldUntil - 1e-4f;
		}

		public static bool Button(Rect r, string text) { return Pressed("button", r, text); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Pressed("button", r, text); }
		public static bool Button(Rect r, Texture image) { return Pressed("button", r, Name(image)); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { return Pressed("button", r, Name(image)); }
		public static bool RepeatButton(Rect r, Texture image, GUIStyle style) { return Held("repeat", r, Name(image)); }

		public static void Box(Rect r, string text) { Record("box", r, text); }
		public static void Box(Rect r, string text, GUIStyle style) { Record("box", r, text); }
		public static void Box(Rect r, Texture image, GUIStyle style) { Record("box", r, Name(image)); }
		public static void Label(Rect r, string text) { Record("label", r, text); }
		public static void Label(Rect r, string text, GUIStyle style) { Record("label", r, text); }
		public static void DrawTexture(Rect r, Texture image) { Record("texture", r, Name(image)); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode) { Record("texture", r, Name(image)); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) { Record("texture", r, Name(image)); }

		/// <summary>Returns the typed text, cut to maxLength, once; otherwise the text it was given.</summary>
		public static string TextField(Rect r, string text, int maxLength)
		{
			if (typed != null)
			{
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
			}
			Record("textfield", r, text);
			return text;
		}

		public static void BeginGroup(Rect r)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + r.x, offset.y + r.y);
		}

		public static void EndGroup() { offset = groups.Pop(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			BeginGroup(new Rect(position.x - scrollPosition.x, position.y - scrollPosition.y, 0, 0));
			return scrollPosition;
		}

		public static void EndScrollView() { EndGroup(); }
	}
}
