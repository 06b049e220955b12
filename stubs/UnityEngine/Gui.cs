// Stand-in for the Unity engine (not the engine itself): the immediate-mode GUI and the screen size.
namespace UnityEngine {

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle ();
		public GUIStyle button = new GUIStyle ();
		public GUIStyle textField = new GUIStyle ();
	}

	/// <summary>Draws onto the screen list; a button answers the pending click on its caption once.</summary>
	public static class GUI {
		public static GUISkin skin = new GUISkin ();

		public static bool Button (Rect position, string text) {
			Engine.drawn.Add ("[" + text + "]");
			if (Engine.pendingClick == text) {
				Engine.pendingClick = null;
				return true;
			}
			return false;
		}

		public static void Label (Rect position, string text) {
			GUILayout.Label (text);
		}
	}

	/// <summary>Areas, groups and spaces only arrange what is drawn, so they draw nothing here.</summary>
	public static class GUILayout {
		public static void BeginArea (Rect screenRect) {
		}

		public static void EndArea () {
		}

		public static void BeginVertical () {
		}

		public static void EndVertical () {
		}

		public static void BeginHorizontal () {
		}

		public static void EndHorizontal () {
		}

		public static void Space (float pixels) {
		}

		public static void Label (string text) {
			if (!string.IsNullOrWhiteSpace (text)) {
				Engine.drawn.Add (text);
			}
		}

		public static bool Button (string text) {
			return GUI.Button (new Rect (), text);
		}

		/// <summary>Returns the text typed into this field (the n-th drawn this frame), cut to maxLength.</summary>
		public static string TextField (string text, int maxLength) {
			Engine.fieldsDrawn++;
			if (Engine.pendingText != null && Engine.pendingField == Engine.fieldsDrawn) {
				text = Engine.pendingText.Length > maxLength ? Engine.pendingText.Substring (0, maxLength) : Engine.pendingText;
				Engine.pendingText = null;
			}
			Engine.drawn.Add ("field " + Engine.fieldsDrawn + ": " + text);
			return text;
		}
	}
}
