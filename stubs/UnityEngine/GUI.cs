// Stand-in for the Unity engine: immediate-mode GUI, screen and input. Each draw is recorded for the frame.
namespace UnityEngine {

	public class Texture : Object {
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle ();
		public GUIStyle[] customStyles;
	}

	public static class Screen {
		public static int width {
			get { return 1280; }
		}

		public static int height {
			get { return 720; }
		}
	}

	public enum KeyCode {
		None = 0,
		Escape = 27
	}

	public static class Input {
		internal static KeyCode key;
		internal static bool tapped;
		internal static float tapX, tapY;

		public static bool anyKey {
			get { return key != KeyCode.None || tapped; }
		}

		public static bool GetKeyDown (KeyCode code) {
			return code != KeyCode.None && key == code;
		}
	}

	public enum EventType {
		Repaint = 7
	}

	// The stand-in calls OnGUI once a frame, as its Repaint pass.
	public class Event {
		public static Event current = new Event { type = EventType.Repaint };
		public EventType type;
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin ();

		// True on the frame a tap falls inside the rect; the first button drawn that holds the tap takes it.
		public static bool Button (Rect position, string text, GUIStyle style) {
			Engine.Draw ("button", position, text == "" ? style.name : text);
			if (!Input.tapped || !position.Contains (Input.tapX, Input.tapY)) {
				return false;
			}
			Input.tapped = false;
			return true;
		}

		public static void Box (Rect position, string text, GUIStyle style) {
			Engine.Draw ("box", position, text == "" ? style.name : text);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Engine.Draw ("label", position, text);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Engine.Draw ("texture", position, image.name);
		}
	}

	public static class GUILayout {
		// The first element of an automatic layout sits at the top left; a blank image takes no room.
		public static bool Button (Texture image) {
			return GUI.Button (new Rect (0, 0, 0, 0), image.name, GUI.skin.button);
		}
	}
}
