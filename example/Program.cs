// The example host: plays Unity's part for the game on the stand-in engine. It builds the scenes,
// runs the frames at 60 a second, feeds taps and keys from standard input, and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	// Scene 0 is the menu; scenes 1 to 8 are the levels that the level map loads.
	public static void Build (int level) {
		if (level == 0) {
			Menucomplete menu = Add<Menucomplete> ("Menu", 0, 0, 0);
			menu.guiSkin = Skin ();
			menu.play = new GUIStyle { name = "play" };
			return;
		}
		GameManager game = Add<GameManager> ("GameManager", 0, 0, 0);
		game.guiSkin = Skin ();
		game.player = new GameObject ("player");
		game.DeathCam = new GameObject ("DeathCam");
		Transform player = game.player.transform;
		// The levels with a health bar have a moose that charges the player; the others one on
		// waypoints and one that charges a point beside the player.
		if (level == 2 || level == 4 || level == 6) {
			Moose (Add<MooseAttack> ("moose", 0, 0, 60), player, player);
			return;
		}
		MooseRun run = Add<MooseRun> ("moose", 40, 0, 40);
		run.RunTarget = Point ("waypoint1", 40, 0, 10);
		run.RunTarget2 = Point ("waypoint2", 10, 0, 10);
		run.RunTarget3 = Point ("waypoint3", 10, 0, 40);
		run.RunTarget4 = Point ("waypoint4", -20, 0, 40);
		run.speed = 10;
		run.Run = new AnimationClip { name = "Run" };
		Animate (run);
		Moose (Add<MooseAttack2> ("moose2", -30, 0, 60), Point ("Attacktarget", -5, 0, 5), player);
	}

	static void Moose (dynamic moose, Transform attack, Transform player) {
		moose.RunTarget = Point ("RunTarget", 10, 0, 40);
		moose.Attacktarget = attack;
		moose.Escapetarget = Point ("Escapetarget", -40, 0, -10);
		moose.Player = player;
		moose.speed = 10;
		moose.Run = new AnimationClip { name = "Run" };
		moose.Attack = new AnimationClip { name = "Attack" };
		Animate (moose);
	}

	// Each moose plays its clips on an Animation of its own; its model is its own transform.
	static void Animate (dynamic moose) {
		((MonoBehaviour)moose).gameObject.AddComponent<Animation> ();
		moose.model = moose.transform;
	}

	static Transform Point (string name, float x, float y, float z) {
		Transform point = new GameObject (name).transform;
		point.position = new Vector3 (x, y, z);
		return point;
	}

	// Every Texture field gets a blank placeholder named after the field.
	static T Add<T> (string name, float x, float y, float z) where T : MonoBehaviour, new() {
		T behaviour = Point (name, x, y, z).gameObject.AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields ().Where (f => f.FieldType == typeof (Texture))) {
			field.SetValue (behaviour, new Texture { name = field.Name });
		}
		return behaviour;
	}

	static GUISkin Skin () {
		return new GUISkin { customStyles = Enumerable.Range (0, 46).Select (i => new GUIStyle { name = i.ToString () }).ToArray () };
	}
}

public static class Program {

	public static void Main () {
		Engine.Start (Scenes.Build);
		Engine.Frame (1f / 60);
		Console.WriteLine (Show ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string error = Run (line);
			Console.WriteLine (error ?? Show ());
		}
		PlayerPrefs.Save ();
	}

	// Runs one command and its frames; returns a one-line complaint for a command it doesn't know.
	public static string Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = words.Skip (1).Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray ();
		string command = string.Join (" ", words);
		int frames = 1;
		if (command == "key Escape") {
			Engine.Press (KeyCode.Escape);
		} else if (command == "kill") {
			GameManager.enemylengthh++;
		} else if (command == "attack on" || command == "attack off") {
			FPSInputController.Mooseattack = command == "attack on";
		} else if (words.Length > 0 && (words[0] == "click" || words[0] == "wait")) {
			if (numbers.Length < (words[0] == "click" ? 2 : 1) || numbers.Any (float.IsNaN)) {
				return "missing number: " + line;
			}
			if (words[0] == "click") {
				Engine.Tap (numbers[0], numbers[1]);
			} else {
				frames = (int)Math.Round (numbers[0] * 60);
			}
		} else {
			return "unknown command: " + line;
		}
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame (1f / 60);
		}
		return null;
	}

	// The last frame's screen: the scene, each widget, each active object, the volume and the device.
	public static string Show () {
		string screen = "scene " + Application.loadedLevel;
		foreach (Widget w in Engine.widgets) {
			screen += string.Format (CultureInfo.InvariantCulture, "\n{0} {1} ({2:0},{3:0},{4:0},{5:0})", w.kind, w.label, w.rect.x, w.rect.y, w.rect.width, w.rect.height);
		}
		foreach (GameObject o in Engine.objects.Where (o => o.activeSelf)) {
			Vector3 p = o.transform.position;
			Animation animation = o.GetComponent<Animation> ();
			screen += string.Format (CultureInfo.InvariantCulture, "\nobject {0} ({1:0.0}, {2:0.0}, {3:0.0}) {4}", o.name, p.x, p.y, p.z, animation ? animation.playing : "");
		}
		screen += "\nvolume " + AudioListener.volume.ToString (CultureInfo.InvariantCulture);
		if (Engine.openedURL != null) {
			screen += "\nopened " + Engine.openedURL;
			Engine.openedURL = null;
		}
		if (Engine.indicator != null) {
			screen += "\nactivity indicator " + Engine.indicator;
		}
		return screen;
	}
}
