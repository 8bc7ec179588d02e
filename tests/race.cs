/*
 * Drives the race scenes by teleporting cars and bots onto gate positions, then checks scores and
 * the finish flag in contPoint's static fields, unlock keys in PlayerPrefs, rigidbody states and
 * drawn labels. drive puts gate i at z = 50 * i, and every move runs two frames, so triggers fire
 * before the asserts. Timed checks bracket a threshold: wait steps in frame-sized increments, so
 * it is called just short of the limit and then just past it.
 */
using UnityEngine;
using Xunit;

public class race : host
{
	/// <summary>
	/// Sets modeGame (0 gate race, 1 flag race) and gameModeQC (1 career, 2 quick race) before
	/// load, so the scene starts in that mode.
	/// </summary>
	static void career (int modeGame, int gameModeQC)
	{
		PlayerPrefs.SetInt ("modeGame", modeGame);
		PlayerPrefs.SetInt ("gameModeQC", gameModeQC);
	}

	[Fact]
	public void cars_are_held_for_the_countdown_and_slowed_at_the_finish ()
	{
		PlayerPrefs.SetInt ("indexCar", 2);
		load ("track_1");
		Assert.True (obj ("car_2").activeSelf);
		Assert.False (obj ("car_0").activeSelf || obj ("car_1").activeSelf || obj ("car_3").activeSelf || obj ("car_4").activeSelf);
		// At 4.9 s the countdown shows 0 and every body is still kinematic; the next 0.2 s crosses
		// 5 s and releases them.
		wait (4.9f);
		Assert.NotNull (drawn ("0"));
		Assert.True (obj ("car_2").rigidbody.isKinematic && obj ("bot_1").rigidbody.isKinematic && obj ("bot_3").rigidbody.isKinematic);
		wait (0.2f);
		Assert.False (obj ("car_2").rigidbody.isKinematic || obj ("bot_1").rigidbody.isKinematic || obj ("bot_3").rigidbody.isKinematic);
		Assert.Equal (0, obj ("bot_2").rigidbody.drag);
		drive ("car_2", 1, 5);
		// The extra frame lets the finish apply drag 5 to the player and to a bot that has not
		// crossed a gate.
		Engine.Frame ();
		Assert.Equal (5, obj ("car_2").rigidbody.drag);
		Assert.Equal (5, obj ("bot_2").rigidbody.drag);
	}

	[Fact]
	public void gate_race_scores_gates_in_order_and_a_career_win_opens_the_next_track ()
	{
		career (0, 1);
		load ("track_2");
		Assert.NotNull (drawn ("0/5"));
		Assert.NotNull (drawn ("50m"));
		drive ("car_0", 1, 1);
		Assert.NotNull (drawn ("1/5"));
		Assert.NotNull (drawn ("100m"));
		Assert.Equal (Color.white, obj ("strelka").renderer.material.color);
		// The distance label is measured from the arrow object: placed at z 90, it shows 10 m to
		// gate 2 at z 100, and its material's red channel drops below 0.2.
		move ("arrow", 0, 1, 90);
		Assert.NotNull (drawn ("10m"));
		Assert.True (obj ("strelka").renderer.material.color.r < 0.2f);
		// bot_1 at gate 1 gets one centred 1/5 label 30 high; moving the camera 250 further away
		// hides every such label.
		move ("bot_1", 0, 1, 50);
		Assert.Single (Engine.drawn, d => d.text == "1/5" && d.rect.x == Screen.width / 2 - 25 && d.rect.height == 30);
		move ("camera", 0, 5, 300);
		Assert.DoesNotContain (Engine.drawn, d => d.rect.height == 30);
		drive ("car_0", 2, 5);
		Assert.True (contPoint.finish);
		Assert.Equal (1, PlayerPrefs.GetInt ("openTrackGate_2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("openTrackFlag_2"));
	}

	[Fact]
	public void gates_out_of_order_or_after_the_finish_score_nothing_and_a_bot_win_opens_nothing ()
	{
		career (0, 1);
		load ("track_1");
		// Gate 2 reached before gate 1 scores nothing, and once bot_3 has finished, even the
		// correct gate 1 scores nothing and no unlock is saved.
		drive ("car_0", 2, 2);
		Assert.Equal (0, contPoint.pointPlayer);
		drive ("bot_3", 1, 5);
		Assert.Equal (5, contPoint.pointBot_3);
		Assert.True (contPoint.finish);
		drive ("car_0", 1, 1);
		Assert.Equal (0, contPoint.pointPlayer);
		Assert.Equal (0, PlayerPrefs.GetInt ("openTrackGate_1"));
	}

	[Fact]
	public void a_quick_race_win_opens_nothing ()
	{
		career (0, 2);
		load ("track_1");
		drive ("car_0", 1, 5);
		Assert.True (contPoint.finish);
		Assert.Equal (0, PlayerPrefs.GetInt ("openTrackGate_1"));
	}

	[Fact]
	public void flag_race_scores_only_the_carrier ()
	{
		career (1, 1);
		load ("track_3");
		Assert.NotNull (drawn ("25m"));
		drive ("car_0", 1, 1);
		Assert.Equal (0, contPoint.pointPlayer);
		// The flag starts 25 m away; picking it up sets idCar 0, the flag then travels with the
		// carrier, and gates score only while it is carried.
		move ("car_0", 0, 1, 25);
		Assert.Equal (0, flag.idCar);
		Assert.NotNull (drawn ("50m"));
		drive ("car_0", 1, 1);
		Assert.Equal (1, contPoint.pointPlayer);
		Assert.Equal (50, obj ("flag").transform.position.z);
		move ("bot_2", 0, 1, 50);
		Assert.Equal (2, flag.idCar);
		// bot_2 has taken the flag, so gate 2 adds nothing until car_0 returns to z 50 to recover
		// it.
		drive ("car_0", 2, 2);
		Assert.Equal (1, contPoint.pointPlayer);
		move ("car_0", 0, 1, 50);
		drive ("car_0", 2, 5);
		Assert.True (contPoint.finish);
		Assert.Equal (1, PlayerPrefs.GetInt ("openTrackFlag_3"));
		Assert.Equal (0, PlayerPrefs.GetInt ("openTrackGate_3"));
	}

	[Fact]
	public void a_car_on_its_roof_for_5_s_is_set_upright_above ()
	{
		load ("track_1");
		// Start height 0.5 and z 10; after 5 s on the roof the car is set upright at y 3.5 with
		// the same z, and the respawn label disappears.
		move ("car_0", 0, 0.5f, 10);
		obj ("car_0").transform.rotation = Quaternion.Euler (0, 0, 180);
		wait (4.9f);
		Assert.NotNull (drawn ("respawn  0"));
		Assert.Equal (10, obj ("car_0").transform.position.z);
		wait (0.2f);
		Assert.Equal (0, obj ("car_0").transform.rotation.eulerAngles.z);
		Assert.Equal (3.5f, obj ("car_0").transform.position.y);
		Assert.Null (drawn ("resp"));
	}

	[Fact]
	public void a_car_righted_before_5_s_is_not_moved ()
	{
		load ("track_1");
		obj ("car_0").transform.rotation = Quaternion.Euler (0, 0, 160);
		// Six seconds pass, but never five of them tipped over, so the car keeps its height of
		// 0.5.
		wait (3);
		obj ("car_0").transform.rotation = Quaternion.identity;
		wait (3);
		Assert.Equal (0.5f, obj ("car_0").transform.position.y);
	}

	[Fact]
	public void a_bot_5_s_in_a_limit_goes_back_and_one_leaving_early_stays ()
	{
		load ("track_1");
		// x -30 lies inside a limit and sends the bot back to x 6 after 5 s; a bot that moves out
		// to -50 after 2 s is left where it is.
		move ("bot_1", -30, 1, 0);
		wait (5.1f);
		Assert.Equal (6, obj ("bot_1").transform.position.x);
		move ("bot_2", -30, 1, 0);
		wait (2);
		move ("bot_2", -50, 1, 0);
		wait (4);
		Assert.Equal (-50, obj ("bot_2").transform.position.x);
	}

	[Fact]
	public void vegetation_is_placed_on_the_terrain_until_each_count_is_spent ()
	{
		load ("track_1");
		wait (1);
		foreach (string plant in new string[] { "tree(Clone)", "grass(Clone)", "bush(Clone)" })
		{
			Assert.Equal (3, Engine.objects.FindAll (o => o.name == plant).Count);
			Assert.All (Engine.objects.FindAll (o => o.name == plant), o => Assert.Equal (-0.5f, o.transform.position.y));
		}
		Assert.Equal (0, obj ("generContent").GetComponent<generContent> ().Kol_bush);
	}

	[Fact]
	public void rays_that_hit_no_terrain_place_nothing ()
	{
		// Only one frame runs before the terrain loses its tag, so every placement ray finds no
		// terrain and the tree count stays at 3.
		Application.LoadLevel ("track_1");
		Engine.Frame ();
		obj ("terrain").tag = "Untagged";
		wait (1);
		Assert.Null (obj ("tree(Clone)"));
		Assert.Equal (3, obj ("generContent").GetComponent<generContent> ().Kol_tree);
	}

	[Fact]
	public void the_sky_follows_the_camera_pitch_and_the_garage_camera_sways ()
	{
		load ("track_1");
		obj ("camera").transform.rotation = Quaternion.Euler (20, 45, 10);
		Engine.Frame ();
		Vector3 sky = obj ("sky").transform.rotation.eulerAngles;
		// The sky copies only the camera's pitch, 20, and drops its yaw and roll.
		Assert.Equal (20, sky.x, 2);
		Assert.Equal (0, sky.y, 2);
		Assert.Equal (0, sky.z, 2);
		load ("menu");
		wait (4);
		// The menu camera sways in yaw: 2 degrees after 4 s, then 358 (minus 2) after another 8 s.
		Assert.Equal (2, obj ("camera").transform.rotation.eulerAngles.y, 1);
		wait (8);
		Assert.Equal (358, obj ("camera").transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void one_music_track_plays_and_a_tagged_touch_clashes ()
	{
		load ("track_1");
		Assert.NotEqual (obj ("music_1").GetComponent<AudioSource> ().isPlaying, obj ("music_2").GetComponent<AudioSource> ().isPlaying);
		drive ("car_0", 1, 1);
		// Passing a gate alone makes no sound; bot_1 placed at the same spot touches the car and
		// starts its audio.
		Assert.False (obj ("car_0").GetComponent<AudioSource> ().isPlaying);
		move ("bot_1", 0, 1, 50);
		Assert.True (obj ("car_0").GetComponent<AudioSource> ().isPlaying);
	}
}
