/*
 * Runs a garage screen with a Play button and an options panel, drawn with Unity's immediate-mode
 * GUI. Update reloads the sound, control and complexity settings from PlayerPrefs every frame and
 * quits the app while Escape is down. OnGUI draws toggle buttons whose label depends on the
 * current value, and a click writes the flipped value straight back to PlayerPrefs. Play opens the
 * gameMode scene only when upgrades.BuyCar equals 1.
 */
using UnityEngine;

public class garaj : MonoBehaviour 
{
	public	AudioSource click;
	public GUIStyle OptionsCar;
	public GUIStyle Play;
	public GUIStyle optionsBox;
	public GUIStyle audio;
	public GUIStyle back;
	public GUIStyle controls;
	public GUIStyle complexit;

	private int complexity;
	private int modeGame;
	private int control;
	private int sound;
	private bool OptionsCarB;

	void Start () 
	{
		AdmobAd.Instance().LoadInterstitialAd (true);
		
		// Integer division scales font size with screen width, e.g. a 1200 px wide screen gives
		// 20.
		audio.fontSize = Screen.width / 60;
		controls.fontSize = Screen.width / 60;
		complexit.fontSize = Screen.width / 60;
	}
	
	void Update()
	{
		complexity = PlayerPrefs.GetInt ("complexity");
		modeGame = PlayerPrefs.GetInt ("modeGame");
		control = PlayerPrefs.GetInt ("control");
		sound = PlayerPrefs.GetInt ("sound");
		
		//exit android
		if (Input.GetKey (KeyCode.Escape)) {Application.Quit();}
	}
	
	void OnGUI () 
	{
		// If upgrades.BuyCar is not 1, the click does nothing, not even the sound.
		if (GUI.Button (new Rect (Screen.width / 1.22f, Screen.height / 1.33f, Screen.width / 6, Screen.height / 4.2f), "", Play))
		{
			if (upgrades.BuyCar == 1)
			{
				click.Play ();
				Application.LoadLevel ("gameMode");
			}
		}
	
	
		if (GUI.Button (new Rect (10, 10, Screen.width / 15, Screen.height / 9.5f), "", OptionsCar)) 
		{
			OptionsCarB = true;
			click.Play ();
		}
		
		if (OptionsCarB)
		{
			GUI.Box (new Rect (Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 2.5f), "", optionsBox);
			
			// Each setting has two buttons in the same spot, and only the one matching the current
			// value is drawn; a click flips the value between 0 and 1. A stored value other than 0
			// or 1 shows no button for that setting.
			if (sound == 0) { if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 2.5f, Screen.width / 3, Screen.height / 18), "sound - on", audio)) { click.Play (); sound = 1; PlayerPrefs.SetInt ("sound", sound); } }
			if (sound == 1) { if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 2.5f, Screen.width / 3, Screen.height / 18), "sound - off", audio)) { click.Play (); sound = 0; PlayerPrefs.SetInt ("sound", sound); } }
			
			if (control == 1) {if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 2.1f, Screen.width / 3, Screen.height / 18), "controls - button", controls)) { click.Play (); control = 0; PlayerPrefs.SetInt ("control", control); } }
			if (control == 0) {if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 2.1f, Screen.width / 3, Screen.height / 18), "controls - axel.", controls)) { click.Play (); control = 1; PlayerPrefs.SetInt ("control", control); } }

			if (complexity == 0) {if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.815f, Screen.width / 3, Screen.height / 18), "normal game", complexit)) { click.Play (); complexity = 1; PlayerPrefs.SetInt("complexity", complexity); } }
			if (complexity == 1) {if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.815f, Screen.width / 3, Screen.height / 18), "hard game", complexit)) { click.Play (); complexity = 0; PlayerPrefs.SetInt("complexity", complexity); } }
			
			if (OptionsCarB)
			{
				// Back only hides the panel; every setting was already saved when its button was
				// clicked.
				if (GUI.Button (new Rect (Screen.width / 2.35f, Screen.height / 1.57f, Screen.width / 7, Screen.height / 18), "back", back)) 
				{
					click.Play ();
					OptionsCarB = false;
				}
			}
		}
	}
}
