/*
 * Tests the game-mode scene by clicking its buttons by text or style name and then checking the
 * saved PlayerPrefs, which panel's label is drawn and which level is loaded. The host constructor
 * empties PlayerPrefs before each test, so the only unlock keys present are the ones a test sets
 * itself, and any key no click has written reads 0.
 */
using UnityEngine;
using Xunit;

public class mode : host
{
	[Fact]
	public void career_and_quick_race_open_their_panels_and_back_returns ()
	{
		// The ad counter is read before the clicks, so the final check counts only the one ad
		// shown when the second back leaves for the menu.
		int shown = AdmobAd.Instance ().shown;
		load ("gameMode");
		click ("career");
		Assert.Equal (1, PlayerPrefs.GetInt ("gameModeQC"));
		Assert.NotNull (drawn ("careerText"));
		click ("back");
		Assert.NotNull (drawn ("gameModeText"));
		click ("quickRace");
		Assert.Equal (2, PlayerPrefs.GetInt ("gameModeQC"));
		Assert.NotNull (drawn ("quickRaceText"));
		click ("back");
		click ("back");
		Assert.Equal (shown + 1, AdmobAd.Instance ().shown);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void career_tracks_save_the_race_and_load_the_track ()
	{
		// This is the only unlock key present, so the five block markers and the single green
		// point drawn below follow from it alone.
		PlayerPrefs.SetInt ("openTrackGate_3", 1);
		load ("gameMode");
		click ("career");
		Assert.Equal (5, Engine.drawn.FindAll (d => d.style.name == "block").Count);
		Assert.Single (Engine.drawn, d => d.style.name == "pointGreen");
		click ("track_4_gate");
		Assert.Equal ("track_4", Application.loadedLevelName);
		// Clicking a gate icon saves modeGame 0, and clicking a flag icon saves modeGame 1; the
		// difficulty saved depends on the track, 7 here and 2 for track 1.
		Assert.Equal (0, PlayerPrefs.GetInt ("modeGame"));
		Assert.Equal (7, PlayerPrefs.GetInt ("levelDif"));
		load ("gameMode");
		click ("career");
		click ("track_1_flag");
		Assert.Equal ("track_1", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("modeGame"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levelDif"));
	}

	[Fact]
	public void a_locked_career_track_loads_nothing ()
	{
		PlayerPrefs.SetInt ("openTrackGate_1", 1);
		load ("gameMode");
		click ("career");
		// Neither of these is unlocked by openTrackGate_1, so both clicks find their buttons but
		// leave the scene and levelDif unchanged.
		click ("track_2_flag");
		click ("track_3_gate");
		Assert.Equal ("gameMode", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("levelDif"));
	}

	[Fact]
	public void quick_race_saves_difficulty_and_mode_and_loads_any_track ()
	{
		load ("gameMode");
		click ("quickRace");
		// Each difficulty saves a pair: very hard gives levelDif 10 and bonusMoney 4, and easy
		// gives 2 and 1.
		click ("very hard");
		Assert.Equal (10, PlayerPrefs.GetInt ("levelDif"));
		Assert.Equal (4, PlayerPrefs.GetInt ("bonusMoney"));
		click ("flag");
		Assert.Equal (1, PlayerPrefs.GetInt ("modeGame"));
		Assert.Equal (2, Engine.drawn.FindAll (d => d.style.name == "pointGreen").Count);
		Assert.Contains (Engine.drawn, d => d.style.name == "pointGreen" && d.rect.y == Screen.height / 1.65f);
		click ("easy");
		Assert.Equal (2, PlayerPrefs.GetInt ("levelDif"));
		Assert.Equal (1, PlayerPrefs.GetInt ("bonusMoney"));
		click ("QR_track_4");
		Assert.Equal ("track_4", Application.loadedLevelName);
	}
}
