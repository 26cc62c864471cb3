// Stands in for Unity: input set by the host, and GUI drawn as text.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { Escape }

	public static class Input {
		/// <summary>
		/// Always zero in this stub, unlike Unity, which gives the pointer's position.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static float GetAxis (string name) {
			float value;
			return Host.axes.TryGetValue(name, out value) ? value : 0f;
		}

		public static bool GetButton (string name) {
			return Host.held.Contains(name);
		}

		public static bool GetKey (KeyCode key) {
			return Host.held.Contains(key.ToString());
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public static class GUI {
		public static void Label (Rect position, string text) {
			Host.drawn.Add(text);
		}

		// A button shows where to click it; it is pressed when the host's click falls inside it
		public static bool Button (Rect r, string text) {
			Host.drawn.Add("[" + text + "] click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
			Vector2? c = Host.click;
			if (c != null && c.Value.x >= r.x && c.Value.x <= r.x + r.width && c.Value.y >= r.y && c.Value.y <= r.y + r.height) {
				Host.click = null;
				return true;
			}
			return false;
		}
	}

	public class GUILayoutOption {
	}

	public static class GUILayout {
		/// <summary>
		/// Gives the position back unchanged, unlike Unity, where scrolling moves it.
		/// </summary>
		public static Vector2 BeginScrollView (Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView () { }
		public static GUILayoutOption Width (float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height (float height) { return new GUILayoutOption(); }

		public static void Label (string text) {
			Host.drawn.Add(text);
		}
	}
}
