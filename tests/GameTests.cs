// Drives the game as the example host joins it: its scenes, the stand-in's frames, its commands and taps on the buttons drawn.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh menu scene: the constructor points saved settings at a deleted temp
/// file, resets the game's statics and starts the engine before any frame runs. Steps go through
/// Program.Run, so waits run frames at 60 a second, and checks read the last frame's widgets, the
/// game's statics or saved settings. Tests run one at a time because that state is static.
/// </summary>
public class GameTests {

	public GameTests () {
		Engine.prefsFile = Path.Combine (Path.GetTempPath (), "game-tests-prefs.txt");
		File.Delete (Engine.prefsFile);
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Menucomplete.isQuit1 = false;
		Menucomplete.level = false;
		FPSInputController.Mooseattack = false;
		Engine.Start (Scenes.Build);
	}

	/// <summary>
	/// Run returns null unless a command is unknown or lacks a number.
	/// </summary>
	static void Do (params string[] commands) {
		foreach (string command in commands) {
			Assert.Null (Program.Run (command));
		}
	}

	/// <summary>
	/// A button with empty text is recorded under its style name, so labels such as "3" are custom
	/// style indexes from Scenes.Skin.
	/// </summary>
	static Widget[] Buttons (string label) {
		return Engine.widgets.Where (w => w.kind == "button" && w.label == label).ToArray ();
	}

	/// <summary>
	/// Clicks the truncated centre, e.g. rect (100, 200, 50, 30) gives click 125 215; the click's
	/// frame takes the tap and the wait redraws after it.
	/// </summary>
	static void Tap (string label, int nth = 0) {
		Rect r = Buttons (label)[nth].rect;
		Do ("click " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2), "wait 0.01");
	}

	static bool Shows (string label) {
		return Engine.widgets.Any (w => w.label == label);
	}

	/// <summary>
	/// Object's implicit bool skips objects without a T; First throws if none has one.
	/// </summary>
	static T Find<T> () where T : Component {
		return Engine.objects.Select (o => o.GetComponent<T> ()).First (c => c);
	}

	/// <summary>
	/// LoadLevel only marks the scene for the end of a frame; wait 0.05 runs three frames, loading
	/// it and letting it start and draw.
	/// </summary>
	static void Play (int level) {
		Application.LoadLevel (level);
		Do ("wait 0.05");
	}

	static void Until (Func<bool> done) {
		for (int i = 0; i < 1200 && !done (); i++) {
			Do ("wait 0.01");
		}
		Assert.True (done ());
	}

	[Fact]
	public void MenuStartTurnsAudioOnUnlessItIsOff () {
		PlayerPrefs.SetString ("MusicOn", "False");
		// An empty SoundOn is expected to become True, while a saved False for music stays and
		// mutes the listener.
		PlayerPrefs.SetString ("SoundOn", "");
		Do ("wait 0.01");
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
	}

	[Fact]
	public void SettingsPanelFlipsMusicAndSoundAndCloses () {
		Do ("wait 0.01");
		Tap ("3");
		Assert.True (Shows ("settings"));
		Tap ("6");
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal (0f, AudioListener.volume);
		Tap ("7");
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal (1f, AudioListener.volume);
		Tap ("4");
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		Tap ("5");
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
		Tap ("5");
		Assert.False (Shows ("settings"));
	}

	[Fact]
	public void MoreGamesOpensTheStore () {
		Do ("wait 0.01");
		Tap ("0");
		Assert.StartsWith ("https://play.google.com/store/apps/developer", Engine.openedURL);
	}

	[Fact]
	public void BackKeyOpensTheQuitDialog () {
		Do ("key Escape");
		Assert.True (Shows ("Quit"));
		Assert.Empty (Buttons ("1"));
		Tap ("12");
		Assert.False (Shows ("Quit"));
		Assert.Single (Buttons ("1"));
		Do ("key Escape");
		Tap ("13");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LevelMapShowsObjectivesAndUnlockedStages () {
		PlayerPrefs.SetInt ("LevelSel6", 6);
		PlayerPrefs.SetInt ("LevelSel7", 0);
		PlayerPrefs.SetInt ("LevelSel8", 7);
		Do ("wait 0.01");
		Tap ("1");
		Assert.Equal (2, Buttons ("19").Length);
		Tap ("35");
		Assert.True (Shows ("objective3"));
		Tap ("20");
		Assert.False (Menucomplete.level);
		Assert.False (Shows ("objective3"));
		Assert.Single (Buttons ("1"));
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (3, 8)]
	public void StagePlayButtonLoadsItsSceneAfterTwoSeconds (int stage, int scene) {
		PlayerPrefs.SetInt ("LevelSel6", 6);
		PlayerPrefs.SetInt ("LevelSel7", 7);
		PlayerPrefs.SetInt ("LevelSel8", 8);
		Do ("wait 0.01");
		Tap ("1");
		// nth picks among equal labels: stage 0 loads scene 1, stage 3 scene 8.
		Tap ("19", stage);
		Tap ("8");
		// Wait 1.9 is 114 frames, still before the two-second load; 12 more pass it.
		Do ("wait 1.9");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Null (Engine.indicator);
		Do ("wait 0.2");
		Assert.Equal ("Large", Engine.indicator);
		Assert.Equal (scene, Application.loadedLevel);
	}

	[Theory]
	[InlineData (1, 2, "LevelSel2", 2)]
	[InlineData (2, 3, "LevelSel3", 3)]
	[InlineData (4, 4, "LevelSel5", 5)]
	[InlineData (5, 10, "LevelSel6", 6)]
	[InlineData (6, 4, "LevelSel7", 7)]
	[InlineData (7, 3, "LevelSel8", 8)]
	public void KillsClearTheLevelTwoSecondsLater (int level, int kills, string key, int stage) {
		PlayerPrefs.SetInt (key, 0);
		Play (level);
		Do ("attack on");
		// All kills but the last; e.g. level 5 takes 9 here and the tenth below.
		for (int i = 1; i < kills; i++) {
			Do ("kill");
		}
		Do ("wait 2.5");
		Assert.False (Shows ("Level Clear"));
		Do ("kill", "wait 1.9");
		Assert.False (Shows ("Level Clear"));
		Do ("wait 0.2");
		Assert.True (Shows ("Level Clear"));
		Assert.Equal (stage, PlayerPrefs.GetInt (key));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (5)]
	[InlineData (7)]
	public void ClockRunningOutEndsInGameOver (int level) {
		Play (level);
		Do ("attack on");
		// A half-second clock: still running after 24 frames, over after 36.
		Find<GameManager> ().myTimer = 0.5f;
		Do ("wait 0.4");
		Assert.False (Shows ("GameOver"));
		Do ("wait 0.2");
		Assert.True (Shows ("GameOver"));
	}

	[Theory]
	[InlineData (4, true)]
	[InlineData (6, false)]
	public void HealthAtZeroEndsInGameOver (int level, bool delayed) {
		Play (level);
		GameManager.PlayerHealth = 0;
		Do ("wait 1.9");
		// Level 4 shows game over only after about two seconds, level 6 at once.
		Assert.Equal (!delayed, Shows ("GameOver"));
		Do ("wait 0.2");
		Assert.True (Shows ("GameOver"));
	}

	[Fact]
	public void LevelOneClockRunsOnlyDuringTheAttack () {
		Play (1);
		Do ("wait 1");
		// Without the attack flag the clock holds at 25 and no time text is drawn.
		Assert.Equal (25f, Find<GameManager> ().myTimer);
		Assert.DoesNotContain (Engine.widgets, w => w.label.Contains (":"));
		Do ("attack on", "wait 1");
		Assert.InRange (Find<GameManager> ().myTimer, 23.9f, 24.1f);
		Assert.Contains (Engine.widgets, w => w.label.StartsWith ("00:2"));
	}

	[Theory]
	[InlineData (60)]
	[InlineData (30)]
	public void LevelTwoMooseTakesHealthOnlyWhileItAttacks (int fps) {
		Play (2);
		Do ("attack on", "wait 5");
		Assert.Equal (100f, GameManager.PlayerHealth);
		// The same health range at 30 and 60 frames a second requires the drain to follow elapsed
		// time, not frame count.
		for (int i = 0; i < 15 * fps; i++) {
			Engine.Frame (1f / fps);
		}
		Assert.InRange (GameManager.PlayerHealth, 5f, 20f);
		Assert.False (Shows ("GameOver"));
	}

	[Fact]
	public void LevelThreeLosesAtThreeKillsAndClearsWhenTheClockRunsOut () {
		Play (3);
		Do ("kill", "kill", "kill", "wait 0.05");
		Assert.True (Shows ("GameOver"));
		PlayerPrefs.SetInt ("LevelSel4", 0);
		Play (3);
		Do ("kill", "kill");
		Find<GameManager> ().myTimer = 0.5f;
		// Clear comes about two seconds after the half-second clock runs out: not at 2.4, yes at
		// 2.6.
		Do ("wait 2.4");
		Assert.False (Shows ("Level Clear"));
		Do ("wait 0.2");
		Assert.True (Shows ("Level Clear"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelSel4"));
	}

	[Fact]
	public void HudShowsClockKillsAndHealth () {
		Play (3);
		Find<GameManager> ().myTimer = 65.37f;
		Do ("wait 0.01");
		// 65.37 seconds shows as minutes, seconds and hundredths.
		Assert.True (Shows ("01:05:37"));
		Play (5);
		Do ("kill", "kill");
		Assert.True (Shows ("Kills ="));
		Assert.True (Shows ("2"));
		Play (2);
		GameManager.PlayerHealth = 65;
		Do ("wait 0.01");
		// At health 65, four boxes of style 2 at distinct x positions.
		Assert.Equal (4, Engine.widgets.Where (w => w.kind == "box" && w.label == "2").Select (w => w.rect.x).Distinct ().Count ());
	}

	[Fact]
	public void PauseMenuFreezesResumesRestartsAndLeaves () {
		Play (1);
		Do ("attack on", "kill", "kill");
		Tap ("31");
		float clock = Find<GameManager> ().myTimer;
		// The clock must not move during 3 seconds of paused frames; resuming with 14 lets the two
		// kills clear the level.
		Do ("wait 3");
		Assert.True (Shows ("Game Paused"));
		Assert.Equal (clock, Find<GameManager> ().myTimer);
		Tap ("14");
		Do ("wait 2.1");
		Assert.True (Shows ("Level Clear"));
		Play (1);
		Do ("kill", "wait 1");
		Tap ("31");
		// Button 10 restarts with kills at 0 and the clock near 25; 9 leaves for the menu with
		// time scale back to 1.
		Tap ("10");
		Assert.Equal (0, GameManager.enemylengthh);
		Assert.Equal (25f, Find<GameManager> ().myTimer, 1);
		Tap ("31");
		Tap ("9");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void EndMenusLoadTheMenuOrReloadTheLevel () {
		Play (1);
		Do ("kill", "kill", "wait 2.1");
		// On the clear screen 11 returns to the menu, seen by its BG2 widget; on game over 10
		// retries level 3 and 9 leaves.
		Tap ("11");
		Assert.True (Shows ("BG2"));
		Play (3);
		Do ("kill", "kill", "kill", "wait 0.05");
		Tap ("10");
		Do ("wait 0.05");
		Assert.Equal (3, Application.loadedLevel);
		Assert.False (Shows ("GameOver"));
		Do ("kill", "kill", "kill", "wait 0.05");
		Tap ("9");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void MooseRunFollowsItsWaypointsAndStops () {
		Play (1);
		MooseRun moose = Find<MooseRun> ();
		foreach (Transform point in new[] { moose.RunTarget, moose.RunTarget2, moose.RunTarget3, moose.RunTarget4 }) {
			// Exact equality works because MoveTowards lands on the target once within one step;
			// the waypoints must be reached in order.
			Until (() => moose.transform.position == point.position);
		}
		Do ("wait 1");
		Assert.True (moose.transform.position == moose.RunTarget4.position);
	}

	[Theory]
	[InlineData (2, true)]
	[InlineData (1, false)]
	public void AttackingMooseRunsChargesAttacksAndFlees (int level, bool drains) {
		Play (level);
		// A long clock keeps the level from ending mid-run; health is reset after the run phase so
		// only the attack can lower it.
		Find<GameManager> ().myTimer = 1000;
		dynamic moose = level == 2 ? Find<MooseAttack> () : Find<MooseAttack2> ();
		Transform me = moose.transform, attack = moose.Attacktarget, escape = moose.Escapetarget;
		Animation clips = me.GetComponent<Animation> ();
		Do ("wait 1");
		Assert.Equal ("Run", clips.playing);
		GameManager.PlayerHealth = 100;
		Until (() => clips.playing == "Attack");
		Assert.InRange (Dist (me.position, attack.position), 0f, 0.2f);
		Do ("wait 0.7");
		Assert.Equal ("Attack", clips.playing);
		// Only the level 2 moose, aimed at the player, drains health; level 1's charges a point
		// beside the player.
		Assert.Equal (drains, GameManager.PlayerHealth < 100);
		Do ("wait 0.2");
		Assert.Equal ("Run", clips.playing);
		// 0.9 seconds into the attack, the moose must be over 5 units nearer the escape point than
		// the attack point is.
		Assert.True (Dist (me.position, escape.position) < Dist (attack.position, escape.position) - 5);
	}

	static float Dist (Vector3 a, Vector3 b) {
		Vector3 d = a - b;
		return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
	}

	[Fact]
	public void HelpClosesOnATapAndLockedGoesAfterFourSeconds () {
		Menucomplete menu = Find<Menucomplete> ();
		menu.help = true;
		Do ("wait 0.01");
		Assert.True (Shows ("helpimage"));
		Do ("click 640 20", "wait 0.01");
		Assert.False (Shows ("helpimage"));
		Tap ("1");
		// Locked shows objectivee for about four seconds: drawn at 3.9, gone by 4.1.
		menu.Locked = true;
		Do ("wait 3.9");
		Assert.True (Shows ("objectivee"));
		Do ("wait 0.2");
		Assert.False (Shows ("objectivee"));
	}
}
