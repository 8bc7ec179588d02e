/*
 * Draws a mode-selection screen with Unity's immediate-mode GUI: a main view with two choices, a
 * career view and a quick-race view, switched by the careerB and quickRaceB flags. Choices reach
 * later scenes only through PlayerPrefs keys (gameModeQC, modeGame, levelDif, bonusMoney), which
 * are saved before a track scene is loaded. Start reads the saved unlock flags once, Update
 * rereads bonusMoney and modeGame every frame, and OnGUI redraws the whole screen from these
 * fields on each GUI event. In career, the track 2 to 4 buttons act only when the matching unlock
 * flag read at Start equals 1.
 */
using UnityEngine;

public class gameMode : MonoBehaviour
{
	public	AudioSource click;
	/// <summary>
	/// Set to 1 for career or 2 for quick race when leaving the main view, and saved under the same
	/// PlayerPrefs key; nothing in this class reads it back.
	/// </summary>
	private int gameModeQC;
	/// <summary>
	/// Quick-race reward tier from 1 to 4, set together with a difficulty. Update reloads it from
	/// PlayerPrefs every frame, and OnGUI uses it to place the green marker beside the chosen
	/// difficulty.
	/// </summary>
	private int bonusMoney;
	/// <summary>
	/// 0 when a gate button was pressed and 1 when a flag button was pressed. Update reloads it
	/// from PlayerPrefs every frame.
	/// </summary>
	private int modeGame;
	/// <summary>
	/// Difficulty saved before a race: 1 to 8 in career, one value for each track and variant, and
	/// 2, 5, 7 or 10 in quick race.
	/// </summary>
	private int levelDif;
	/// <summary>
	/// Unlock flags, read only in Start. A value of 1 opens the same variant of the next track in
	/// career. A value of 0 draws a lock box; 0 is also what GetInt returns for a key that was
	/// never saved.
	/// </summary>
	private int openTrackGate_1;
	private int openTrackFlag_1;
	private int openTrackGate_2;
	private int openTrackFlag_2;
	private int openTrackGate_3;
	private int openTrackFlag_3;
	private int openTrackGate_4;
	private int openTrackFlag_4;
	/// <summary>
	/// Which sub-view is open; both false means the main view. Only the main view's buttons set
	/// them and the sub-view back button clears both, so at most one is true.
	/// </summary>
	private bool careerB;
	private bool quickRaceB;
	
	public GUIStyle gameModeFon;
	public GUIStyle gameModeText;
	public GUIStyle career;
	public GUIStyle quickRace;
	public GUIStyle ButtonBack;
	
	public GUIStyle block;
	public GUIStyle careerText;
	public GUIStyle gateFlag;
	public GUIStyle pointRed;
	public GUIStyle pointGreen;
	public GUIStyle track_1_gate;
	public GUIStyle track_1_flag;
	public GUIStyle track_2_gate;
	public GUIStyle track_2_flag;
	public GUIStyle track_3_gate;
	public GUIStyle track_3_flag;
	public GUIStyle track_4_gate;
	public GUIStyle track_4_flag;
	
	public GUIStyle quickRaceText;
	public GUIStyle complexityBox;
	public GUIStyle gameModeBox;
	public GUIStyle button;
	public GUIStyle flag;
	public GUIStyle gate;
	public GUIStyle QR_track_1;
	public GUIStyle QR_track_2;
	public GUIStyle QR_track_3;
	public GUIStyle QR_track_4;

	void Start () 
	{
		// Loads an interstitial here so that the main view's back button can later call
		// ShowInterstitialAd.
		AdmobAd.Instance().LoadInterstitialAd (true);
		
		// Integer division scales font size with screen width, e.g. a 1200 px wide screen gives 24
		// for the back button and 20 for the quick-race buttons.
		ButtonBack.fontSize = Screen.width / 50;
		button.fontSize = Screen.width / 60;
		
		// On a fresh install every key reads 0, so every career track past the first starts locked
		// and shows a lock box.
		openTrackGate_1 = PlayerPrefs.GetInt ("openTrackGate_1");
		openTrackFlag_1 = PlayerPrefs.GetInt ("openTrackFlag_1");
		openTrackGate_2 = PlayerPrefs.GetInt ("openTrackGate_2");
		openTrackFlag_2 = PlayerPrefs.GetInt ("openTrackFlag_2");
		openTrackGate_3 = PlayerPrefs.GetInt ("openTrackGate_3");
		openTrackFlag_3 = PlayerPrefs.GetInt ("openTrackFlag_3");
		openTrackGate_4 = PlayerPrefs.GetInt ("openTrackGate_4");
		openTrackFlag_4 = PlayerPrefs.GetInt ("openTrackFlag_4");
	}
	
	void Update () 
	{
		// Reloading every frame keeps the markers in step with PlayerPrefs. A value written by a
		// click in OnGUI is the same value read back on the next frame.
		bonusMoney = PlayerPrefs.GetInt ("bonusMoney");
		modeGame = PlayerPrefs.GetInt ("modeGame");
	}
	
	void OnGUI () 
	{	
		// The background is drawn first, so every later box and button appears on top of it.
		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "", gameModeFon);
			
			
		//main
		if (!careerB && !quickRaceB)
		{
			GUI.Box (new Rect (Screen.width / 4, Screen.height / 10, Screen.width / 2, Screen.height / 9), "", gameModeText);
			// careerB is tested again further down in the same OnGUI call, so the career view is
			// drawn straight after the click. The main back button is skipped because its
			// condition is checked again at the end.
			if (GUI.Button (new Rect (Screen.width / 3.7f, Screen.height / 3, Screen.width / 5, Screen.height / 3.2f), "", career)) 
			{ 
				click.Play ();
				careerB = true;
				gameModeQC = 1;
				PlayerPrefs.SetInt ("gameModeQC", gameModeQC);
			}
			if (GUI.Button (new Rect (Screen.width / 1.9f, Screen.height / 3, Screen.width / 5, Screen.height / 3.2f), "", quickRace)) 
			{ 
				click.Play ();
				quickRaceB = true;
				gameModeQC = 2;
				PlayerPrefs.SetInt ("gameModeQC", gameModeQC);
			}
		}
			
			
		//career
		if (careerB)
		{
			GUI.Box (new Rect (Screen.width / 3.3f, Screen.height / 10, Screen.width / 3, Screen.height / 10), "", careerText);
			GUI.Box (new Rect (20, Screen.height / 3, Screen.width / 6.5f, Screen.height / 3.5f), "", gateFlag); //gateFlag
				
			// Every career button saves modeGame and its own levelDif before loading its track.
			// Track 1 has no unlock check, e.g. its flag button always saves modeGame 1 and
			// levelDif 2.
			if (GUI.Button (new Rect (Screen.width / 5, Screen.height / 3.6f, Screen.width / 6, Screen.height / 5), "", track_1_gate)) 
			{ 
				click.Play ();
				modeGame = 0;
				PlayerPrefs.SetInt ("modeGame", modeGame);
				levelDif = 1;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				Application.LoadLevel ("track_1");
				// Every track launch, in career and in quick race, also destroys the banner ad.
				AdmobAd.Instance().DestroyBannerAd ();
			}
				
			if (GUI.Button (new Rect (Screen.width / 5, Screen.height / 2, Screen.width / 6, Screen.height / 5), "", track_1_flag)) 
			{ 
				click.Play ();
				modeGame = 1;
				PlayerPrefs.SetInt ("modeGame", modeGame);
				levelDif = 2;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				Application.LoadLevel ("track_1");
				AdmobAd.Instance().DestroyBannerAd ();
			}
				
			// Track 2 gate needs openTrackGate_1 == 1, otherwise the click does nothing, not even
			// the sound. Every later button follows the same rule: a variant of track N+1 needs
			// track N's flag for that same variant.
			if (GUI.Button (new Rect (Screen.width / 2.65f, Screen.height / 3.6f, Screen.width / 6, Screen.height / 5), "", track_2_gate)) 
			{	if (openTrackGate_1 == 1)
				{
				click.Play ();
				modeGame = 0;
				PlayerPrefs.SetInt ("modeGame", modeGame);
				levelDif = 3;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				Application.LoadLevel ("track_2");
				AdmobAd.Instance().DestroyBannerAd ();
				}
			}
				
			if (GUI.Button (new Rect (Screen.width / 2.65f, Screen.height / 2, Screen.width / 6, Screen.height / 5), "", track_2_flag)) 
			{	if (openTrackFlag_1 == 1)
				{
				click.Play ();
				modeGame = 1;
				PlayerPrefs.SetInt ("modeGame", modeGame);
				levelDif = 4;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				Application.LoadLevel ("track_2");
				AdmobAd.Instance().DestroyBannerAd ();
				}
			}
				
			if (GUI.Button (new Rect (Screen.width / 1.8f, Screen.height / 3.6f, Screen.width / 6, Screen.height / 5), "", track_3_gate)) 
			{ 	if (openTrackGate_2 == 1)
				{
				click.Play ();
				modeGame = 0;
				PlayerPrefs.SetInt ("modeGame", modeGame);
				levelDif = 5;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				Application.LoadLevel ("track_3");
				AdmobAd.Instance().DestroyBannerAd ();
				} 
			}
				
			if (GUI.Button (new Rect (Screen.width / 1.8f, Screen.height / 2, Screen.width / 6, Screen.height / 5), "", track_3_flag)) 
			{ 	if (openTrackFlag_2 == 1)
				{
				click.Play ();
				modeGame = 1;
				PlayerPrefs.SetInt ("modeGame", modeGame);
				levelDif = 6;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				Application.LoadLevel ("track_3");
				AdmobAd.Instance().DestroyBannerAd ();
				}
			} 
				
			if (GUI.Button (new Rect (Screen.width / 1.362f, Screen.height / 3.6f, Screen.width / 6, Screen.height / 5), "", track_4_gate)) 
			{ 	if (openTrackGate_3 == 1)
				{
				click.Play ();
				modeGame = 0;
				PlayerPrefs.SetInt ("modeGame", modeGame);
				levelDif = 7;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				Application.LoadLevel ("track_4");
				AdmobAd.Instance().DestroyBannerAd ();
				}
			}
				
			if (GUI.Button (new Rect (Screen.width / 1.362f, Screen.height / 2, Screen.width / 6, Screen.height / 5), "", track_4_flag)) 
			{ 	if (openTrackFlag_3 == 1)
				{
				click.Play ();
				modeGame = 1;
				PlayerPrefs.SetInt ("modeGame", modeGame);
				levelDif = 8;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				Application.LoadLevel ("track_4");
				AdmobAd.Instance().DestroyBannerAd ();
				}
			}
				
				
				
			//checkPoint
			if (openTrackGate_1 == 0)		{GUI.Box (new Rect (Screen.width / 2.35f, Screen.height / 3.1f, Screen.width / 15, Screen.height / 10), "", block);}
			// A flag of 0 draws a lock box over the track button it opens, and a flag of 1 draws a
			// green mark on the previous track's button. A value other than 0 or 1 draws neither.
			if (openTrackGate_1 == 1)		{GUI.Box (new Rect (Screen.width / 3.1f, Screen.height / 3.5f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
			
			if (openTrackFlag_1 == 0)		{GUI.Box (new Rect (Screen.width / 2.35f, Screen.height / 1.83f, Screen.width / 15, Screen.height / 10), "", block);}
			if (openTrackFlag_1 == 1)		{GUI.Box (new Rect (Screen.width / 3.1f, Screen.height / 1.97f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
			
			if (openTrackGate_2 == 0)		{GUI.Box (new Rect (Screen.width / 1.66f, Screen.height / 3.1f, Screen.width / 15, Screen.height / 10), "", block);}
			if (openTrackGate_2 == 1)		{GUI.Box (new Rect (Screen.width / 2, Screen.height / 3.5f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
				
			if (openTrackFlag_2 == 0)		{GUI.Box (new Rect (Screen.width / 1.66f, Screen.height / 1.83f, Screen.width / 15, Screen.height / 10), "", block);}
			if (openTrackFlag_2 == 1)		{GUI.Box (new Rect (Screen.width / 2, Screen.height / 1.97f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
				
			if (openTrackGate_3 == 0)		{GUI.Box (new Rect (Screen.width / 1.28f, Screen.height / 3.1f, Screen.width / 15, Screen.height / 10), "", block);}
			if (openTrackGate_3 == 1)		{GUI.Box (new Rect (Screen.width / 1.475f, Screen.height / 3.5f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
				
			if (openTrackFlag_3 == 0)		{GUI.Box (new Rect (Screen.width / 1.28f, Screen.height / 1.83f, Screen.width / 15, Screen.height / 10), "", block);}
			if (openTrackFlag_3 == 1)		{GUI.Box (new Rect (Screen.width / 1.475f, Screen.height / 1.97f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
				
			// Track 4's flags unlock no button here, so they only draw a green mark and have no
			// lock box.
			if (openTrackGate_4 == 1)		{GUI.Box (new Rect (Screen.width / 1.169f, Screen.height / 3.5f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
				
			if (openTrackFlag_4 == 1)		{GUI.Box (new Rect (Screen.width / 1.169f, Screen.height / 1.97f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
		}
			
			
			
		//quickRace
		if (quickRaceB)
		{
			GUI.Box (new Rect (Screen.width / 3.5f, Screen.height / 10, Screen.width / 2.5f, Screen.height / 10), "", quickRaceText);
			
			GUI.Box (new Rect (Screen.width / 20, Screen.height / 3.8f, Screen.width / 4.6f, Screen.height / 2), "", complexityBox); //фон complexity
			GUI.Box (new Rect (Screen.width / 3.3f, Screen.height / 3.8f, Screen.width / 4.6f, Screen.height / 2), "", gameModeBox); //фон gameMode
			
			// Each difficulty button saves a levelDif and a bonusMoney pair: easy 2/1, normal 5/2,
			// hard 7/3, very hard 10/4. No scene is loaded until a track is chosen.
			if (GUI.Button (new Rect (Screen.width / 17, Screen.height / 2.8f, Screen.width / 6, Screen.height / 15), "easy", button)) 
			{ 
				click.Play ();
				levelDif = 2;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				bonusMoney = 1;
				PlayerPrefs.SetInt ("bonusMoney", bonusMoney);
			}
			if (GUI.Button (new Rect (Screen.width / 17, Screen.height / 2.3f, Screen.width / 6, Screen.height / 15), "normal", button)) 
			{ 
				click.Play ();
				levelDif = 5;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				bonusMoney = 2;
				PlayerPrefs.SetInt ("bonusMoney", bonusMoney);
			}
			if (GUI.Button (new Rect (Screen.width / 17, Screen.height / 1.95f, Screen.width / 6, Screen.height / 15), "hard", button)) 
			{ 
				click.Play ();
				levelDif = 7;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				bonusMoney = 3;
				PlayerPrefs.SetInt ("bonusMoney", bonusMoney);
			}
			if (GUI.Button (new Rect (Screen.width / 17, Screen.height / 1.68f, Screen.width / 6, Screen.height / 15), "very hard", button)) 
			{ 
				click.Play ();
				levelDif = 10;
				PlayerPrefs.SetInt ("levelDif", levelDif);
				bonusMoney = 4;
				PlayerPrefs.SetInt ("bonusMoney", bonusMoney);
			}
			
			//checkPointQR
			if (bonusMoney == 1) {GUI.Box (new Rect (Screen.width / 4.5f, Screen.height / 2.81f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
			// The markers follow bonusMoney as reloaded from PlayerPrefs, so a tier saved on an
			// earlier visit shows again. With no tier saved (0), no marker appears.
			if (bonusMoney == 2) {GUI.Box (new Rect (Screen.width / 4.5f, Screen.height / 2.3f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
			if (bonusMoney == 3) {GUI.Box (new Rect (Screen.width / 4.5f, Screen.height / 1.95f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
			if (bonusMoney == 4) {GUI.Box (new Rect (Screen.width / 4.5f, Screen.height / 1.677f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
			
			// The gate and flag buttons save only modeGame and leave levelDif and bonusMoney
			// unchanged.
			if (GUI.Button (new Rect (Screen.width / 2.9f, Screen.height / 2.7f, Screen.width / 12, Screen.height / 8), "", gate)) 
			{ 
				click.Play ();
				modeGame = 0;
				PlayerPrefs.SetInt ("modeGame", modeGame);
			}
			if (GUI.Button (new Rect (Screen.width / 2.9f, Screen.height / 1.8f, Screen.width / 15, Screen.height / 7), "", flag)) 
			{ 
				click.Play ();
				modeGame = 1;
				PlayerPrefs.SetInt ("modeGame", modeGame);
			}
			
			
			//checkPointQR
			if (modeGame == 0) {GUI.Box (new Rect (Screen.width / 2.2f, Screen.height / 2.6f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
			// The key defaults to 0, so the gate marker shows when no variant has been saved yet.
			if (modeGame == 1) {GUI.Box (new Rect (Screen.width / 2.2f, Screen.height / 1.65f, Screen.width / 25, Screen.height / 17), "", pointGreen);}
			
			// Quick-race track buttons load the scene with no unlock check and no click sound. The
			// race uses whatever levelDif, bonusMoney and modeGame are saved at that moment, which
			// may come from career or from an earlier visit.
			if (GUI.Button (new Rect (Screen.width / 1.8f, Screen.height / 3.6f, Screen.width / 6, Screen.height / 5), "", QR_track_1)) 
			{ 
				Application.LoadLevel ("track_1");
				AdmobAd.Instance().DestroyBannerAd ();
			}
			if (GUI.Button (new Rect (Screen.width / 1.8f, Screen.height / 1.9f, Screen.width / 6, Screen.height / 5), "", QR_track_2)) 
			{ 
				Application.LoadLevel ("track_2");
				AdmobAd.Instance().DestroyBannerAd ();
			}
			if (GUI.Button (new Rect (Screen.width / 1.35f, Screen.height / 3.6f, Screen.width / 6, Screen.height / 5), "", QR_track_3)) 
			{ 
				Application.LoadLevel ("track_3");
				AdmobAd.Instance().DestroyBannerAd ();
			}
			if (GUI.Button (new Rect (Screen.width / 1.35f, Screen.height / 1.9f, Screen.width / 6, Screen.height / 5), "", QR_track_4)) 
			{ 
				Application.LoadLevel ("track_4");
				AdmobAd.Instance().DestroyBannerAd ();
			}
				
		}
			
			
				
				
		//common
		if (!careerB && !quickRaceB)
		{							
			// On the main view, back shows the interstitial loaded in Start and then loads the
			// menu scene.
			if (GUI.Button (new Rect (Screen.width / 40, Screen.height / 1.1f, Screen.width / 7, Screen.height / 18), "back", ButtonBack)) 
			{
				click.Play ();
				AdmobAd.Instance().ShowInterstitialAd ();
				Application.LoadLevel ("menu");
			}
		}
		if (careerB || quickRaceB)
		{	
			// In a sub-view, back clears both flags and returns to the main view without changing
			// any saved key.
			if (GUI.Button (new Rect (Screen.width / 40, Screen.height / 1.1f, Screen.width / 7, Screen.height / 18), "back", ButtonBack)) 
			{
				click.Play ();
				careerB = false;
				quickRaceB = false;
			}
		}
	}
}
