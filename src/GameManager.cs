/*
 * Runs the per-scene game rules for scenes 1 to 7, chosen by build index. Start sets each scene's
 * countdown and health and resets the shared counter. Update then runs that scene's timer and its
 * win or lose checks, which end in LevelClearBool or LevelFailedBool. OnGUI reads the same state
 * to draw the HUD, the pause menu and the result panels. The counter, health and pause flag are
 * public statics, so code outside this class can change them between frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public GUISkin guiSkin;

	/// <summary>
	/// Shared counter that the HUD labels "Kills". Start resets it, and Update compares it to a
	/// target with ==, so a clear condition holds only while the count equals that exact number.
	/// </summary>
	public static int enemylengthh;

	/// <summary>
	/// Set only by LevelClearBool. It stops every timer in Update and switches OnGUI from the HUD
	/// to the clear panel; nothing in this class resets it, so it lasts until the scene reloads.
	/// </summary>
	private bool next;

	public GameObject player;
	public GameObject DeathCam;
	public Texture missioncomplete;
	/// <summary>
	/// Seconds remaining. Start sets it per scene; scene 6 sets no value and never reads it, so
	/// there it keeps its Inspector value.
	/// </summary>
	public float myTimer;
	/// <summary>
	/// Display parts of myTimer, only computed in scenes 1, 3 and 5. For 65.5 s, (int)65.5/60 = 1,
	/// 65 % 60 = 5 and 6550 % 100 = 50, so OnGUI shows "01:05:50".
	/// </summary>
	private int minutes, seconds, fraction;
	public string textTime;
	/// <summary>
	/// Becomes true on the first frame the countdown runs, so the timer box stays hidden until
	/// counting actually starts.
	/// </summary>
	private bool isInMyTimer;

	private bool failed;

	/// <summary>
	/// Static, so its value survives scene loads; Start only sets it for scenes 2, 4 and 6, and
	/// other scenes keep whatever value it last had.
	/// </summary>
	public static float PlayerHealth;
	/// <summary>
	/// One-shot guards. The result methods run again on every frame while their condition holds,
	/// and these flags make the "LevelClear" preference write happen only on the first call.
	/// </summary>
	private bool LevelClearAd=true;
	private bool MissionFailedAd=true;

	/// <summary>
	/// While true, Update skips every rule and OnGUI draws the pause panel; the pause button also
	/// sets Time.timeScale to 0.
	/// </summary>
	public static bool isPause;


	void Start () {

		// Time.timeScale persists across scene loads, and the Restart button reloads the scene
		// while paused without restoring it, so the scale has to be put back to 1 here.
		Time.timeScale = 1f;
		// Cleared on every scene start; LevelClearBool sets it back to 1.
		PlayerPrefs.SetInt ("Clear", 0);
		print (GameManager.enemylengthh);

		isPause = false;

		// Reset after printing, so the printed value is whatever the previous scene left behind.
		enemylengthh = 0;

		minutes = 0;
		seconds = 0;
		fraction = 0;

		player.SetActive (true);
		DeathCam.SetActive (false);
		// Each scene gets its own countdown; health is only set where Update or OnGUI uses it
		// (scenes 2, 4, 6).
		if (Application.loadedLevel == 1) {
						myTimer = 25f;
		}
		if (Application.loadedLevel == 2) {
						PlayerHealth = 100f;
						myTimer = 15f;
		}
		if (Application.loadedLevel == 3) {
						myTimer = 70f;
		}
		if (Application.loadedLevel == 4) {
						PlayerHealth = 1000f;
						myTimer = 55f;
		
		}
		if (Application.loadedLevel == 5) {
						myTimer = 90f;
		}
		if (Application.loadedLevel == 6) {
						PlayerHealth = 1000f;
		}
		if (Application.loadedLevel == 7) {
						myTimer = 35f;
		}
	}
	

	/// <summary>
	/// Every rule below runs once per frame. Because Invoke is called again on each frame that a
	/// target is met, many delayed LevelClearBool or LevelFailedBool calls can be queued before the
	/// first one fires.
	/// </summary>
	void Update () {

		print (GameManager.enemylengthh);

		if (isPause == false) {

				if (Application.loadedLevel == 1) {
		
						// Scene 1 counts down only while FPSInputController.Mooseattack is true
						// and the level is not yet cleared.
						if (FPSInputController.Mooseattack == true && next != true) {
								myTimer -= Time.deltaTime;
								isInMyTimer = true;
								minutes = ((int)myTimer / 60);
								seconds = ((int)myTimer % 60);
								fraction = ((int)(myTimer * 100) % 100);
						}
		
						// Clearing waits 2 s. If the timer reaches zero during that delay, both
						// next and failed end up true, and OnGUI then shows the clear panel
						// because the game-over panel requires next to be false.
						if (GameManager.enemylengthh == 2) {
								Invoke ("LevelClearBool", 2f);
								PlayerPrefs.SetInt ("LevelSel2", 2);
						}
		
						// Clamped to 0 so the HUD never shows negative values; LevelFailedBool is
						// still called again on every later frame.
						if (myTimer <= 0) {
								myTimer = 0;
								LevelFailedBool ();
						}
				}

				else if (Application.loadedLevel == 2) {
		
						// Scene 2 counts down while Mooseattack is false, the opposite of scene 1;
						// it computes no display fields and OnGUI shows no timer here.
						if (FPSInputController.Mooseattack == false && next != true) {
								myTimer -= Time.deltaTime;
						}
		
						if (GameManager.enemylengthh == 3) {
								Invoke ("LevelClearBool", 2f);
								PlayerPrefs.SetInt ("LevelSel3", 3);
						}

						if (myTimer <= 0) {
								myTimer = 0;
								LevelFailedBool ();
						}

						// Scene 2 fails at once on zero health, while scene 4 waits 2 s.
						if (GameManager.PlayerHealth <= 0) {
								LevelFailedBool ();
						}
				}

				else if (Application.loadedLevel == 3) {

						// Scene 3 reverses the goal: reaching a count of 3 fails, and outlasting
						// the timer with fewer than 3 clears.
						if (GameManager.enemylengthh == 3) {
								LevelFailedBool();
						}
		
						// The display fields are computed before the decrement, so the HUD shows
						// the previous frame's time.
						if (next != true) {
								isInMyTimer = true;
								minutes = ((int)myTimer / 60);
								seconds = ((int)myTimer % 60);
								fraction = ((int)(myTimer * 100) % 100);
								myTimer -= Time.deltaTime;
						}
		
						// Clamping to 0 keeps this condition true, so Invoke is repeated each
						// frame until the delayed LevelClearBool sets next.
						if (myTimer <= 0 && GameManager.enemylengthh < 3) {
								Invoke ("LevelClearBool", 2f);
								PlayerPrefs.SetInt ("LevelSel4", 4);
								myTimer = 0;
						}
				}

				else if (Application.loadedLevel == 4) {
		
						if (myTimer <= 0) {
								myTimer = 0;
								LevelFailedBool ();
						}
		
						// Delayed by 2 s, so other checks keep running on this scene during the
						// delay.
						if (GameManager.PlayerHealth <= 0) {
								Invoke ("LevelFailedBool", 2f);
						}
		
						// The timer only runs while the count is below the target of 4 and
						// Mooseattack is true; once the count reaches 4 the countdown stops.
						if (GameManager.enemylengthh == 4) {
								Invoke ("LevelClearBool", 2f);
								PlayerPrefs.SetInt ("LevelSel5", 5);
						} else if (GameManager.enemylengthh < 4 && FPSInputController.Mooseattack == true && next != true) {
								myTimer -= Time.deltaTime;
						}
				}

				else if (Application.loadedLevel == 5) {
		
						// Scene 5 needs 10, compared with ==, and fails when its always-running
						// countdown reaches zero.
						if (GameManager.enemylengthh == 10) {
								Invoke ("LevelClearBool", 2f);
								PlayerPrefs.SetInt ("LevelSel6", 6);
						}
						if (next != true) {
								isInMyTimer = true;
								minutes = ((int)myTimer / 60);
								seconds = ((int)myTimer % 60);
								fraction = ((int)(myTimer * 100) % 100);
								myTimer -= Time.deltaTime;
						}

						if (myTimer <= 0) {
								myTimer = 0;
								LevelFailedBool ();
						}
				}

				else if (Application.loadedLevel == 6) {
		
						// Scene 6 has no countdown; it ends only on a count of 4 or on zero
						// health.
						if (GameManager.enemylengthh == 4) {
								Invoke ("LevelClearBool", 2f);
								PlayerPrefs.SetInt ("LevelSel7", 7);
						
						}
						if (GameManager.PlayerHealth <= 0) {
								LevelFailedBool ();
						}
				}

				else if (Application.loadedLevel == 7) {
		
						// Scene 7 counts down without display fields; OnGUI shows only its kill
						// count.
						if (next != true) {
								myTimer -= Time.deltaTime;
						}
		
		
						if (GameManager.enemylengthh == 3) {
								Invoke ("LevelClearBool", 2f);
								PlayerPrefs.SetInt ("LevelSel8", 8);
						}

						if (myTimer <= 0) {
								myTimer = 0;
								LevelFailedBool ();
						}
				}
		}
	}
	    

	/// <summary>
	/// Immediate-mode GUI, so this runs at least once per frame and everything is redrawn each
	/// time. Sizes and rects are fractions of the screen, so the layout scales with resolution.
	/// </summary>
	void OnGUI () {

		// Integer division. On a 1920-wide screen the three sizes are 120, 87 and 66.
		guiSkin.customStyles [45].fontSize = Screen.width/16;
		guiSkin.customStyles [4].fontSize = Screen.width / 22;
		guiSkin.customStyles [6].fontSize = Screen.width / 29;

		// HUD and pause button only while play is running; the panels further down take over when
		// paused, cleared or failed.
		if (next != true && failed != true && isPause != true) {


						if (Application.loadedLevel == 1 || Application.loadedLevel == 3 || Application.loadedLevel == 5) {
				
								if (isInMyTimer) {
										// Only scenes 1, 3 and 5 fill minutes, seconds and
										// fraction, so only they get a timer box.
										GUI.Box (new Rect (Screen.width * 0.74f, Screen.height * 0.02f, Screen.width * 0.25f, Screen.height * 0.08f), string.Empty, guiSkin.customStyles [1]);
										textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
										GUI.Label (new Rect (Screen.width * 0.77f, Screen.height * 0.026f, Screen.width * 3.0f, Screen.height * 3.0f), textTime, guiSkin.customStyles [4]);
								}
						}
			
			if (Application.loadedLevel == 1 || Application.loadedLevel == 5 || Application.loadedLevel == 7) {
								GUI.Label (new Rect (Screen.width * 0.03f, Screen.height * 0.14f, Screen.width * 3.0f, Screen.height * 3.0f), "Kills =", guiSkin.customStyles [6]);
								GUI.Label (new Rect (Screen.width * 0.13f, Screen.height * 0.14f, Screen.width * 3.0f, Screen.height * 3.0f), "" + enemylengthh, guiSkin.customStyles [6]);
						}
						
			// Draws one box for each count still allowed before failing: 0 gives 3 boxes, 1 gives
			// 2, 2 gives 1 and 3 gives none.
			if (Application.loadedLevel == 3) {
				
								if (GameManager.enemylengthh == 0) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [5]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [5]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [5]);
								}
				
								if (GameManager.enemylengthh == 1) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [5]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [5]);
								}
				
								if (GameManager.enemylengthh == 2) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [5]);
								}
				
								if (GameManager.enemylengthh == 3) {
								}
						}
			
			if (Application.loadedLevel == 2) {
				
								GUI.Box (new Rect (Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.25f, Screen.height * 0.06f), string.Empty, guiSkin.customStyles [3]);
				
								// The tiers are separate ifs drawn at the same positions, so lower
								// tiers draw over boxes already drawn. The visible count is that
								// of the highest tier met: health 85 shows 5 boxes, 15 shows 1,
								// and below 10 shows none.
								if (GameManager.PlayerHealth >= 90) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.228f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.268f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.308f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
				
								if (GameManager.PlayerHealth >= 80) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.228f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.268f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
								if (GameManager.PlayerHealth >= 60) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.228f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
								if (GameManager.PlayerHealth >= 40) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
								if (GameManager.PlayerHealth >= 20) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
				
				
								if (GameManager.PlayerHealth >= 10) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
								if (GameManager.PlayerHealth <= 0) {
								}
						}
			
			// Same six-box bar for scenes 4 and 6, with thresholds ten times higher to match their
			// starting health of 1000.
			if (Application.loadedLevel == 4 || Application.loadedLevel == 6) {
				
								GUI.Box (new Rect (Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.25f, Screen.height * 0.06f), string.Empty, guiSkin.customStyles [3]);
				
								if (GameManager.PlayerHealth >= 900) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.228f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.268f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.308f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
				
								if (GameManager.PlayerHealth >= 800) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.228f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.268f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
								if (GameManager.PlayerHealth >= 600) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.228f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
								if (GameManager.PlayerHealth >= 400) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.188f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
								if (GameManager.PlayerHealth >= 200) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
										GUI.Box (new Rect (Screen.width * 0.148f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
				
				
								if (GameManager.PlayerHealth >= 100) {
										GUI.Box (new Rect (Screen.width * 0.108f, Screen.height * 0.046f, Screen.width * 0.035f, Screen.height * 0.048f), string.Empty, guiSkin.customStyles [2]);
								}
				
								if (GameManager.PlayerHealth <= 0) {
								}
						}

						// Pause button. It also writes the "LevelClear" preference and freezes
						// time; Update then skips the rules until Resume.
						if (GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.02f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [31])) {
								PlayerPrefs.SetInt ("LevelClear", 1);
								isPause = true;
								Time.timeScale = 0f;
						}

				}

		// Drawn whenever paused, even if next or failed is also set, so panels can overlap.
		if (isPause == true) {

				    GUI.DrawTexture (new Rect (Screen.width*0.28f,Screen.height*0.1f, Screen.width*0.42f, Screen.height*0.8f), missioncomplete);
				    GUI.Label (new Rect (Screen.width * 0.3f, Screen.height * 0.205f, Screen.width * 0.2f, Screen.height * 0.2f), "Game Paused", guiSkin.customStyles [45]);

				   
		       	    // Resume restores both the flag and normal time.
		       	    if(GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.38f, Screen.width * 0.22f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [14])){
					isPause=false;
					Time.timeScale=1f; 
				}


					   // Reloads the current scene while time is still frozen; Start then restores
					   // Time.timeScale.
					   if(GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.54f, Screen.width * 0.22f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [10])){
					            Application.LoadLevel(Application.loadedLevel);
				               
				            }

				           // Restores time before loading scene 0, since the scale would otherwise
				           // stay at 0 there.
				           if( GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.7f, Screen.width * 0.22f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [9])){
							     Time.timeScale = 1f;			
								 Application.LoadLevel (0);
					         }
		                }

						// Both clear-panel buttons load scene 0; only their styles differ.
						if (next == true) {

								GUI.DrawTexture (new Rect (Screen.width * 0.28f, Screen.height * 0.1f, Screen.width * 0.42f, Screen.height * 0.8f), missioncomplete);
				     			GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.205f, Screen.width * 0.2f, Screen.height * 0.2f), "Level Clear", guiSkin.customStyles [45]);
				   
		                           if(GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.38f, Screen.width * 0.22f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [11])){
												Application.LoadLevel(0);
				               
				                           }

				           if( GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.54f, Screen.width * 0.22f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [9])){
							     
										Application.LoadLevel (0);
					         }
		                    
						}
						// Game over is shown only when the level was not also cleared, so a clear
						// wins when both flags are set.
						if (next != true && failed == true) {


								GUI.DrawTexture (new Rect (Screen.width * 0.28f, Screen.height * 0.1f, Screen.width * 0.42f, Screen.height * 0.8f), missioncomplete);
				     			GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.205f, Screen.width * 0.2f, Screen.height * 0.2f), "GameOver", guiSkin.customStyles [45]);

				                if(GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.38f, Screen.width * 0.22f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [10])){
									Application.LoadLevel(Application.loadedLevel);
				               
				                }

				          if( GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.54f, Screen.width * 0.22f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [9])){
									Application.LoadLevel (0);
					      }
		                     
						}

       }

	/// <summary>
	/// Called by name through Invoke, so renaming it breaks those calls silently. It may run many
	/// times, once per queued Invoke; repeats only rewrite the same values.
	/// </summary>
	void LevelClearBool () {
	
		if(LevelClearAd == true) {
			PlayerPrefs.SetInt("LevelClear", 1);
			LevelClearAd=false;

		}
		PlayerPrefs.SetInt ("Clear", 1);
		next = true;
		// Static flag on Menucomplete, set on every clear.
		Menucomplete.level = true;
		// Disables the player object and enables DeathCam, so the view switches to that camera for
		// the result panel.
		player.SetActive (false);
		DeathCam.SetActive (true);
	}

	/// <summary>
	/// Called directly every frame while a fail condition holds, and in scene 4 also through
	/// Invoke. Scene 1 never writes the "LevelClear" preference here.
	/// </summary>
	void LevelFailedBool () {
		
		if(MissionFailedAd == true) {

			if(Application.loadedLevel!=1) {
				PlayerPrefs.SetInt ("LevelClear", 1);
			}
			MissionFailedAd=false;
			
		}
		failed = true;
		player.SetActive (false);
		DeathCam.SetActive (true);
	}
	void ReloadLevel() {
		Application.LoadLevel (Application.loadedLevel);
	}
}
