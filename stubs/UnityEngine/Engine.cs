// Stand-in for the Unity engine: time, scenes, saved settings, animation, audio, the device, and the frame loop.
// Which objects each scene holds is the host's part: it hands Engine.Start a builder for scene n.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// Switches scenes at the end of the frame.
		public static void LoadLevel (int index) {
			Engine.nextLevel = index;
		}

		// There is no browser here: the address is recorded.
		public static void OpenURL (string url) {
			Engine.openedURL = url;
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	// Kept as key, tab, value lines in Engine.prefsFile; read when the engine starts.
	public static class PlayerPrefs {
		internal static Dictionary<string, string> values = new Dictionary<string, string> ();

		public static int GetInt (string key) {
			int value;
			return values.ContainsKey (key) && int.TryParse (values[key], out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value.ToString ();
		}

		public static string GetString (string key) {
			return values.ContainsKey (key) ? values[key] : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static void Save () {
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (Engine.prefsFile)));
			File.WriteAllLines (Engine.prefsFile, values.Select (v => v.Key + "\t" + v.Value));
		}
	}

	public enum WrapMode {
		Default = 0,
		Loop = 2
	}

	public class AnimationClip : Object {
	}

	public class AnimationState {
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		// The name of the clip that is playing, or null.
		public string playing;

		public AnimationState this[string clip] {
			get {
				if (!states.ContainsKey (clip)) {
					states[clip] = new AnimationState ();
				}
				return states[clip];
			}
		}

		public void Play (string clip) {
			playing = clip;
		}

		public void Stop (string clip) {
			if (playing == clip) {
				playing = null;
			}
		}
	}

	public class AudioSource : Behaviour {
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public enum AndroidActivityIndicatorStyle {
		Large = 0
	}

	// There is no device here: the indicator's style is recorded when it starts.
	public static class Handheld {
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle value) {
			style = value;
		}

		public static void StartActivityIndicator () {
			Engine.indicator = style.ToString ();
		}
	}

	public class Widget {
		public string kind, label;
		public Rect rect;
	}

	// What the host drives and reads: the loaded scene's objects, the frame loop, taps and keys, and what was drawn.
	public static class Engine {
		public static string prefsFile = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt");
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<Widget> widgets = new List<Widget> ();
		public static string openedURL, indicator;
		public static bool quit;
		internal static int? nextLevel;
		static Action<int> build;
		static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		static KeyCode nextKey;
		static bool nextTap;
		static float nextX, nextY;

		// Reads the saved settings and loads scene 0, as the game starts on a phone.
		public static void Start (Action<int> scenes) {
			build = scenes;
			PlayerPrefs.values = File.Exists (prefsFile) ? File.ReadAllLines (prefsFile).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
			openedURL = indicator = null;
			quit = false;
			nextTap = false;
			nextKey = KeyCode.None;
			Load (0);
		}

		// A tap at pixel x, y (origin top left), delivered on the next frame.
		public static void Tap (float x, float y) {
			nextTap = true;
			nextX = x;
			nextY = y;
		}

		public static void Press (KeyCode key) {
			nextKey = key;
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.key = nextKey;
			Input.tapped = nextTap;
			Input.tapX = nextX;
			Input.tapY = nextY;
			nextKey = KeyCode.None;
			nextTap = false;
			widgets.Clear ();
			foreach (MonoBehaviour b in Active ()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Active ()) {
				Call (b, "Update");
			}
			var due = invokes.Where (i => i.time <= Time.time).OrderBy (i => i.time).ToList ();
			invokes.RemoveAll (i => i.time <= Time.time);
			foreach (var i in due) {
				Call (i.target, i.method);
			}
			foreach (MonoBehaviour b in Active ()) {
				Call (b, "OnGUI");
			}
			Input.key = KeyCode.None;
			Input.tapped = false;
			if (nextLevel.HasValue) {
				Load (nextLevel.Value);
			}
		}

		internal static void Queue (MonoBehaviour target, string method, float time) {
			invokes.Add ((target, method, Time.time + time));
		}

		internal static void Draw (string kind, Rect rect, string label) {
			widgets.Add (new Widget { kind = kind, rect = rect, label = label });
		}

		// The old scene's objects and their pending Invokes go; scene n is built and woken.
		static void Load (int level) {
			nextLevel = null;
			objects.Clear ();
			invokes.Clear ();
			Application.loadedLevel = level;
			build (level);
			foreach (MonoBehaviour b in objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ()) {
				Call (b, "Awake");
			}
		}

		static List<MonoBehaviour> Active () {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		static void Call (MonoBehaviour target, string method) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) {
				m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}

namespace UnityEngine.UI {
}
