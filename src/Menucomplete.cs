/*
 * Runs the main menu through Unity's immediate-mode GUI in OnGUI. It draws a title screen with
 * play, settings and web-link buttons, a settings panel that flips the MusicOn and SoundOn keys in
 * PlayerPrefs, an Escape-key quit dialog and a level-select map. Which screen shows is held in
 * flags: isQuit1 overrides everything and returns early, first gates the title screen, and level
 * switches to the map and clears first. On the map, each button sets one of start to start7 and
 * clears the rest, which picks the objective texture and play button shown. Play schedules a
 * LoadLevelN call two seconds later through Invoke. Start fixes both audio keys before any OnGUI
 * pass reads them.
 */
using UnityEngine;

public class Menucomplete : MonoBehaviour {

	public AudioSource music;
	/// <summary>
	/// Compared with zero to gate the map buttons; at its default of 0 they are drawn.
	/// </summary>
	int i;

	public bool sound_disable = true;
	public bool music_disable = true;
	public Texture sound;
	public Texture music1;
	public Texture TextureButton ;
	public Texture TextureButton1 ;
	public GUISkin guiSkin;
	public Texture p;
	public GUIStyle play;
	public Texture settings;
	public bool issetting ;
	/// <summary>
	/// Static, so its value outlives this instance and carries across scene loads; while true,
	/// OnGUI draws the level map.
	/// </summary>
	public static bool level ;
	public Texture soundDialogue;
	public Texture BG;
	public Texture BG1;
	public Texture BG2;
	public Texture Quit;
	/// <summary>
	/// Gates the title screen; the map clears it and the map's back button sets it again.
	/// </summary>
	public bool first= true;
	public Texture helpimage;
	public Texture blur;
	public bool help;
	public Texture objective;
	public Texture objectivee;
	public Texture objective1;
	public Texture objective2;
	public Texture objective3;
	public Texture objective4;
	public Texture objective5;
	public Texture objective6;
	public Texture objective7;
	public Texture objective8;
	public bool start;
	public bool start1;
	public bool start2;
	public bool start3;
	public bool start4;
	public bool start5;
	public bool start6;
	public bool start7;
	public bool start8;
	public bool start9;
	/// <summary>
	/// While true, a message texture shows on the map until timer runs down, which then clears it.
	/// </summary>
	public bool Locked;
	public float timer = 4;


	/// <summary>
	/// Copies the inspector's sound and music textures into the button texture fields before Start
	/// runs.
	/// </summary>
	void Awake(){
		TextureButton = sound;
		TextureButton1 = music1;
		
	}
	/// <summary>
	/// Normalises both flags: anything other than "False", including a missing key, is stored as
	/// "True", so audio defaults to on until the player turns it off. A stored "False" mutes the
	/// listener at start.
	/// </summary>
	void Start () {
		first = true;
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
			AudioListener.volume = 0;
		} else {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
			

		}
		if(PlayerPrefs.GetString ("SoundOn") == "False"){
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
		}
		else{
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		
		}
	}
	
	// Update is called once per frame
	void Update () { 
		if(timer<=0)
		{
			timer = 4 ; 
		}
	} 
	/// <summary>
	/// Static; set by Escape, and while true only the quit dialog is drawn.
	/// </summary>
	public static bool isQuit1 = false;
	void OnGUI (){
		// GetKeyDown stays true for the whole frame, so each OnGUI pass in that frame sees it;
		// setting the flag again changes nothing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isQuit1 = true;
			
		}
		if (!isQuit1) {
			// The background is drawn first so that every later control on this pass layers over
			// it.
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width , Screen.height ), BG);
			if(first)
			{

				// Swaps the skin's button style for play and draws p as an auto-layout button; its
				// click result is ignored.
				GUI.skin.button=play;
				GUILayout.Button (p);
				// Every rect is a fraction of the screen so the layout scales: on 1920x1080 this
				// play button sits at x 1152, y 594, size 576 by 140.4.
				if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.13f),string.Empty,guiSkin.customStyles[1])) {
					level = true ;
				}
				if(GUI.Button (new Rect (Screen.width * 0.6f,Screen.height*0.7f,Screen.width*0.3f,Screen.height*0.13f),string.Empty,guiSkin.customStyles[3]))
				{
					issetting = true ;
				}
				if(GUI.Button(new Rect(Screen.width*0.05f,Screen.height*0.63f,Screen.width*0.34f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[0]))
				{
					// Opens an external web page through Application.OpenURL.
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en") ;
				}
				// The panel draws over the title screen. Each pass re-reads PlayerPrefs, so after
				// a click the opposite toggle style appears on the next pass.
				if(issetting)
				{
					GUI.DrawTexture(new Rect (Screen.width * 0.15f, Screen.height * 0.15f, Screen.width*0.7f,Screen.height*0.7f), settings);
					// Turning music off stores "False" and sets AudioListener.volume to 0. That
					// mutes everything heard through the listener, not only music. Start applies
					// the same setting at launch.
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						if (GUI.Button (new Rect (Screen.width * 0.46f, Screen.height * 0.04f, Screen.width * 0.08f, Screen.height * 0.115f),string.Empty,guiSkin.customStyles[6])) {
							music_disable=false;
							sound_disable=true;
							PlayerPrefs.SetString ("MusicOn", "False");
							PlayerPrefs.Save ();
							AudioListener.volume = 0;

						}
					}else{
						if (GUI.Button (new Rect (Screen.width * 0.46f, Screen.height * 0.04f, Screen.width * 0.08f, Screen.height * 0.115f),string.Empty,guiSkin.customStyles[7])) {
							AudioListener.volume = 1;
							PlayerPrefs.SetString("MusicOn","True");
							PlayerPrefs.Save();
							music_disable=true;
							sound_disable=true;
						}
						
					}
					// SoundOn is only stored here; this file does not change any audio level from
					// it.
					if(PlayerPrefs.GetString("SoundOn")=="True"){
					
						if(GUI.Button (new Rect (Screen.width * 0.55f, Screen.height *0.04f, Screen.width*0.08f, Screen.height*0.11f),string.Empty,guiSkin.customStyles[4] )){
							
							PlayerPrefs.SetString("SoundOn","False");
							PlayerPrefs.Save();
							sound_disable=true;
						
						}
					}else {
						if(GUI.Button (new Rect (Screen.width * 0.55f, Screen.height *0.04f, Screen.width*0.08f, Screen.height*0.11f),string.Empty,guiSkin.customStyles[5] )){
							PlayerPrefs.SetString("SoundOn","True");
							PlayerPrefs.Save();
							sound_disable=true;
						}
					}
					// Closes the settings panel; the title screen stays underneath.
					if(GUI.Button (new Rect (Screen.width * 0.66f, Screen.height *0.22f, Screen.width*0.08f, Screen.height*0.07f),string.Empty,guiSkin.customStyles[5] ))
					{
						issetting=false;
					}
						
				}
				// Full-screen help image, dismissed as soon as any key or button is held.
				if(help)
				{

					GUI.DrawTexture (new Rect (0, 0, Screen.width , Screen.height),helpimage);
					if(Input.anyKey)
					{
						help = false;

					}
				}
					
			}
			
			// Drawn again outside the title block so the layout button also shows on the map.
			GUI.skin.button=play;
			GUILayout.Button (p);
			
		}
		// Blur, then the dialog image, cover whatever this pass already drew. The first button
		// quits the application, and the second clears the flag so normal screens return on the
		// next pass.
		if (isQuit1) {
			
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width , Screen.height ), blur);
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width , Screen.height ), Quit);
			
			if (GUI.Button (new Rect (Screen.width * 0.37f, Screen.height * 0.4f, Screen.width * 0.26f, Screen.height * 0.11f),string.Empty,guiSkin.customStyles[13])) {
				Application.Quit ();
				
			}
			if (GUI.Button (new Rect (Screen.width * 0.37f, Screen.height * 0.55f, Screen.width * 0.26f, Screen.height * 0.11f),string.Empty,guiSkin.customStyles[12])) {
				isQuit1 = false;
			}
			print ("Yes button clicked");
			GUI.skin.button=play;
			GUILayout.Button (p);	
			// Returning here keeps the map from drawing beneath the dialog.
			return;
		}
		if (level) {
			// Clearing first hides the title screen from the next pass on; the back button below
			// restores it.
			first = false;
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width , Screen.height ), BG2);
			// GetInt returns 0 for a missing key. The three outer map nodes therefore stay hidden
			// until the stored value equals exactly 6, 7 or 8.
			int level6 = PlayerPrefs.GetInt ("LevelSel6");
			int level7 = PlayerPrefs.GetInt ("LevelSel7");
			int level8 = PlayerPrefs.GetInt ("LevelSel8");
			if (Locked) {
				GUI.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.07f), objectivee);
				// OnGUI runs more than once per frame, so timer loses deltaTime on the one Repaint
				// pass alone. Update puts it back to 4 once it reaches zero, ready for the next
				// message.
				if (Event.current.type == EventType.Repaint) {
					timer -= Time.deltaTime;
				}
				if (timer <= 0) {
					Locked = false;
				}
			}
			// Each map button sets its own start flag and clears the other seven, so at most one
			// objective panel and play button show. startK leads to scene K+1, so start3 loads
			// scene 4.
			if (i == 0) {
				if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.15f, Screen.width * 0.14f, Screen.height * 0.3f),string.Empty,guiSkin.customStyles[19])) {
					start = true;
					start1 = false;
					start2 = false;
					start3 = false;
					start4 = false;
					start5 = false;
					start6 = false;
					start7 = false;
				}
				if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.height * 0.22f),string.Empty,guiSkin.customStyles[34])) {
					start = false;
					start1 = true;
					start2 = false;
					start3 = false;
					start4 = false;
					start5 = false;
					start6 = false;
					start7 = false;
				}
				if (GUI.Button (new Rect (Screen.width * 0.15f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.height * 0.3f),string.Empty,guiSkin.customStyles[35])) {
					start2 = true;
					start = false;
					start1 = false;
					start3 = false;
					start4 = false;
					start5 = false;
					start6 = false;
					start7 = false;
				}
				if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.2f, Screen.width * 0.13f, Screen.height * 0.25f),string.Empty,guiSkin.customStyles[36])) {
					start3 = true;
					start = false;
					start1 = false;
					start2 = false;
					start4 = false;
					start5 = false;
					start6 = false;
					start7 = false;
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.14f, Screen.height * 0.3f),string.Empty,guiSkin.customStyles[37])) {
					start4 = true;
					start = false;
					start1 = false;
					start3 = false;
					start2 = false;
					start5 = false;
					start6 = false;
					start7 = false;
				}
				// The && short-circuits. While level6 is not 6, GUI.Button is never called, so the
				// node is neither drawn nor clickable.
				if (level6 == 6 && GUI.Button (new Rect (Screen.width * 0.875f, Screen.height * 0.425f, Screen.width * 0.07f, Screen.height * 0.18f),string.Empty,guiSkin.customStyles[19])) {
					start5 = true;
					start = false;
					start1 = false;
					start3 = false;
					start4 = false;
					start2 = false;
					start6 = false;
					start7 = false;
				}
				if (level7 == 7 && GUI.Button (new Rect (Screen.width * 0.72f, Screen.height * 0.315f, Screen.width * 0.07f, Screen.height * 0.18f),string.Empty,guiSkin.customStyles[19])) {
					start6 = true;
					start = false;
					start1 = false;
					start3 = false;
					start4 = false;
					start5 = false;
					start2 = false;
					start7 = false;
				}
				if (level8 == 8 && GUI.Button (new Rect (Screen.width * 0.612f, Screen.height * 0.165f, Screen.width * 0.07f, Screen.height * 0.18f),string.Empty,guiSkin.customStyles[19])) {
					start7 = true;
					start = false;
					start1 = false;
					start3 = false;
					start4 = false;
					start5 = false;
					start6 = false;
					start2 = false;
				}
				// Back to the title screen: drops level, restores first and clears every selection
				// so the map reopens empty.
				if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.007f, Screen.width * 0.05f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[20])) {
					level = false;
					first = true;
					start7 = false;
					start = false;
					start1 = false;
					start3 = false;
					start4 = false;
					start5 = false;
					start6 = false;
					start2 = false;
				}
			}
			// The first node's objective uses a larger panel on the right; the other nodes share
			// one strip along the bottom.
			if (start) {
				GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.15f, Screen.width * 0.35f, Screen.height * 0.65f), objective1);
				if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[8])) {
					// Invoke calls LoadLevel1 by name after two seconds, during which the map and
					// objective keep drawing.
					Invoke ("LoadLevel1", 2f);
				}
			}
			if (start1) {
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), objective2);
				if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[8])) {
					Invoke ("LoadLevel2", 2f);
				}
			}
			if (start2) {
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), objective3);
				if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[8])) {
					Invoke ("LoadLevel3", 2f);
				}
			}
			if (start3) {
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), objective4);
				if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[8])) {
					Invoke ("LoadLevel4", 2f);
				}
			}
			if (start4) {
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), objective5);
				if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[8])) {
					Invoke ("LoadLevel5", 2f);
				}
			}
			if (start5) {
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), objective6);
				if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[8])) {
					Invoke ("LoadLevel6", 2f);
				}
			}
			if (start6) {
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), objective7);
				if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[8])) {
					Invoke ("LoadLevel7", 2f);
				}
			}
			if (start7) {
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), objective8);
				if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[8])) {
					Invoke ("LoadLevel8", 2f);
				}
			}
		}
		
		
	}
		
		
	

	/// <summary>
	/// Scene build indices: each LoadLevelN shows the loading indicator and loads scene N.
	/// </summary>
	void LoadLevel1(){
		Load ();
		Application.LoadLevel(1);
	}
	void LoadLevel2(){
		Load ();
		Application.LoadLevel (2);
	}
	void LoadLevel3(){
		Load ();
		Application.LoadLevel (3);
	}
	void LoadLevel4(){
		Load ();
		Application.LoadLevel (4);
	}
	void LoadLevel5(){
		Load ();
		Application.LoadLevel (5);
	}
	void LoadLevel6(){
		Load ();
		Application.LoadLevel (6);
	}
	void LoadLevel7(){
		Load ();
		Application.LoadLevel (7);
	}
	void LoadLevel8(){
		Load ();
		Application.LoadLevel (8);
	}
	void LoadLevel9(){
		Load ();
		Application.LoadLevel (9);
	}
	void LoadLevel10(){
		Load ();
		Application.LoadLevel (10);
	}
	/// <summary>
	/// Shows the large Android activity indicator before the synchronous scene load that each
	/// LoadLevelN then starts.
	/// </summary>
	void Load(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	
	}
}
