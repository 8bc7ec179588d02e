/*
 * Drives the menu scene through its buttons and checks the stored prefs and the drawn labels. The
 * tests cover car selection wrapping at both ends, buying and upgrading taking money, the hourly
 * ad reward needing a reachable server, options being saved, and Play opening the mode menu only
 * for an owned car. Any prefs a test depends on are set before the scene is loaded.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class garage : host
{
	[Fact]
	public void arrows_step_through_the_cars_and_wrap_at_both_ends ()
	{
		load ("menu");
		// Left from the first car wraps to car 4, the last of the five menu cars, and only the
		// selected car stays active.
		click ("selectCarL");
		Assert.Equal (4, PlayerPrefs.GetInt ("indexCar"));
		Assert.True (obj ("car_4").activeSelf);
		Assert.False (obj ("car_0").activeSelf);
		Assert.NotNull (drawn ("max speed  -  130 km"));
		Assert.NotNull (drawn ("max power  -  280"));
		Assert.NotNull (drawn ("max brake  -  2.2"));
		// Right twice from car 4 goes 4 to 0 to 1, so the wrap works at the upper end too.
		click ("selectCarR");
		click ("selectCarR");
		Assert.Equal (1, PlayerPrefs.GetInt ("indexCar"));
		Assert.NotNull (drawn ("max speed  -  84 km"));
		Assert.NotNull (drawn ("max brake  -  1.3"));
		Assert.False (obj ("car_4").activeSelf);
	}

	/// <summary>
	/// Car 1's price of 1000 comes from priceCar in the menu scene. Car 0 is owned without buying,
	/// so no buy button is drawn for it.
	/// </summary>
	[Fact]
	public void buying_a_car_owns_it_and_takes_its_price ()
	{
		PlayerPrefs.SetInt ("money", 1500);
		load ("menu");
		Assert.Equal (1, PlayerPrefs.GetInt ("BuyCar_0"));
		Assert.Null (drawn ("buy"));
		click ("selectCarR");
		Assert.NotNull (drawn ("1000 $"));
		click ("buy");
		Assert.NotNull (drawn ("Buy car for 1000 $ ?"));
		click ("yes");
		Assert.Equal (1, PlayerPrefs.GetInt ("BuyCar_1"));
		// 1500 minus the 1000 price leaves 500.
		Assert.Equal (500, PlayerPrefs.GetInt ("money"));
		Assert.Null (drawn ("Buy car for 1000 $ ?"));
		Assert.Null (drawn ("buy"));
	}

	[Fact]
	public void too_little_money_keeps_the_dialog_and_no_closes_it ()
	{
		// 999 is one short of the price, so yes leaves the dialog open and changes no pref.
		PlayerPrefs.SetInt ("money", 999);
		PlayerPrefs.SetInt ("indexCar", 1);
		load ("menu");
		click ("buy");
		click ("yes");
		Assert.NotNull (drawn ("Buy car for 1000 $ ?"));
		Assert.Equal (0, PlayerPrefs.GetInt ("BuyCar_1"));
		Assert.Equal (999, PlayerPrefs.GetInt ("money"));
		click ("no");
		Assert.Null (drawn ("Buy car for 1000 $ ?"));
	}

	[Fact]
	public void upgrades_raise_the_level_for_their_price ()
	{
		// Speed at level 1 costs 250, while power and brake at level 0 cost 100 each. 1000 - 250 -
		// 100 - 100 leaves the 550 checked below.
		PlayerPrefs.SetInt ("money", 1000);
		PlayerPrefs.SetFloat ("maxSpeed_0", 1);
		load ("menu");
		click ("speed");
		Assert.NotNull (drawn ("Buy upgrades for 250 $ ?"));
		click ("yes");
		Assert.Equal (2, PlayerPrefs.GetFloat ("maxSpeed_0"));
		click ("power");
		Assert.NotNull (drawn ("Buy upgrades for 100 $ ?"));
		click ("yes");
		click ("brake");
		click ("yes");
		Assert.Equal (1, PlayerPrefs.GetFloat ("maxTorque_0"));
		Assert.Equal (1, PlayerPrefs.GetFloat ("maxBreak_0"));
		Assert.Equal (550, PlayerPrefs.GetInt ("money"));
	}

	[Fact]
	public void no_upgrade_at_level_3_or_on_an_unowned_car ()
	{
		PlayerPrefs.SetInt ("money", 1000);
		// At level 3 the speed upgrade offers no purchase. Car 1 is not owned, so its power
		// upgrade offers none either, and the money stays untouched.
		PlayerPrefs.SetFloat ("maxSpeed_0", 3);
		load ("menu");
		click ("speed");
		Assert.Null (drawn ("purchase"));
		click ("selectCarR");
		click ("power");
		Assert.Null (drawn ("purchase"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("money"));
	}

	[Fact]
	public void the_ad_pays_300_once_an_hour_while_online ()
	{
		// A one-shot HTTP server on a free loopback port. It reads request lines up to the blank
		// one and answers 200. UNITY_WWW_HOST sends the scene's WWW request there, so the online
		// check succeeds.
		TcpListener server = new TcpListener (IPAddress.Loopback, 0);
		server.Start ();
		Task.Run (() =>
		{
			using (TcpClient c = server.AcceptTcpClient ())
			{
				StreamReader r = new StreamReader (c.GetStream ());
				while (r.ReadLine () != "") { }
				StreamWriter w = new StreamWriter (c.GetStream ());
				w.Write ("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
				w.Flush ();
			}
		});
		Environment.SetEnvironmentVariable ("UNITY_WWW_HOST", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		int shown = AdmobAd.Instance ().shown;
		load ("menu");
		click ("freebuy");
		until (() => drawn ("reklama") != null);
		server.Stop ();
		click ("reklama");
		Assert.Equal (shown + 1, AdmobAd.Instance ().shown);
		// Frames advance in steps of Time.deltaTime, 0.02 s. The reward lands after 3.9 s but
		// within 4.1 s of the click.
		wait (3.9f);
		Assert.Equal (0, PlayerPrefs.GetInt ("money"));
		wait (0.2f);
		Assert.Equal (300, PlayerPrefs.GetInt ("money"));
		Assert.Equal (1, PlayerPrefs.GetInt ("advertising"));
		Assert.Equal (DateTime.Now.Hour, PlayerPrefs.GetInt ("adverTime"));
		// With the hour's reward taken, the ad button is gone, and five more seconds add no money.
		click ("freebuy");
		Assert.Null (drawn ("reklama"));
		wait (5);
		Assert.Equal (300, PlayerPrefs.GetInt ("money"));
		click ("close");
		Assert.Null (drawn ("earn each hour free play money"));
	}

	[Fact]
	public void offline_there_is_no_ad_button ()
	{
		load ("menu");
		// Runs frames until every coroutine has finished, so the reachability check has its
		// outcome before the panel opens.
		until (() => Engine.routines.Count == 0);
		Assert.Empty (Engine.routines);
		click ("freebuy");
		Assert.NotNull (drawn ("earn each hour free play money"));
		Assert.Null (drawn ("reklama"));
	}

	[Fact]
	public void a_stored_ad_hour_other_than_this_one_clears_the_count ()
	{
		PlayerPrefs.SetInt ("advertising", 1);
		PlayerPrefs.SetInt ("adverB", 1);
		PlayerPrefs.SetInt ("adverTime", DateTime.Now.Hour);
		load ("menu");
		Assert.Equal (1, PlayerPrefs.GetInt ("advertising"));
		// (hour + 23) % 24 is the previous hour, so 0 becomes 23. A stored hour that differs from
		// now clears both counts within one frame.
		PlayerPrefs.SetInt ("adverTime", (DateTime.Now.Hour + 23) % 24);
		Engine.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("advertising"));
		Assert.Equal (0, PlayerPrefs.GetInt ("adverB"));
	}

	[Fact]
	public void share_buttons_open_their_addresses_and_rating_goes_once ()
	{
		// The stub's OpenURL writes to the console. Output is captured here and restored in
		// finally, even if a click fails.
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try
		{
			load ("menu");
			click ("facebook");
			click ("vk");
			click ("twitter");
			click ("assess");
		}
		finally
		{
			Console.SetOut (console);
		}
		string[] lines = output.ToString ().Split ('\n');
		Assert.Contains (lines, l => l.StartsWith ("OpenURL http://www.facebook.com/dialog/feed?app_id=") && l.Contains ("&link=https%3A%2F%2Fplay.google.com"));
		Assert.Contains (lines, l => l.StartsWith ("OpenURL http://vk.com/share.php?url=https://play.google.com"));
		Assert.Contains (lines, l => l.StartsWith ("OpenURL http://twitter.com/intent/tweet?text=The+game+") && l.Contains ("&lang=en"));
		// Single proves the rating link opens only once. After that, rating is 1 and the assess
		// button is no longer drawn.
		Assert.Single (lines, l => l.StartsWith ("OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Equal (1, PlayerPrefs.GetInt ("rating"));
		Assert.Null (drawn ("assess"));
	}

	[Fact]
	public void options_toggle_and_are_saved ()
	{
		load ("menu");
		click ("OptionsCar");
		Assert.NotNull (drawn ("optionsBox"));
		// Each option button shows its current state. Clicking "sound - on" stores 1 and redraws
		// the button as "sound - off".
		click ("sound - on");
		click ("controls - axel.");
		click ("normal game");
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("control"));
		Assert.Equal (1, PlayerPrefs.GetInt ("complexity"));
		click ("sound - off");
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.NotNull (drawn ("sound - on"));
		click ("back");
		Assert.Null (drawn ("optionsBox"));
	}

	[Fact]
	public void play_loads_the_mode_menu_for_an_owned_car_and_escape_quits ()
	{
		load ("menu");
		click ("Play");
		Assert.Equal ("gameMode", Application.loadedLevelName);
		load ("menu");
		// Escape pressed in that frame makes the scene call Application.Quit, which sets
		// Engine.quit.
		Engine.key = KeyCode.Escape;
		Engine.Frame ();
		Assert.True (Engine.quit);
	}

	[Fact]
	public void play_on_an_unowned_car_stays ()
	{
		// Car 2 is not owned, so Play leaves the menu loaded.
		PlayerPrefs.SetInt ("indexCar", 2);
		load ("menu");
		click ("Play");
		Assert.Equal ("menu", Application.loadedLevelName);
	}
}
