// Plays the host's part for the tests: the scenes as the example registers them, the engine's
// frames, and clicks on buttons by their text or style. The engine is one world, so the tests run
// one at a time.
using System;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class host
{
	public host ()
	{
		scenes.register ();
		PlayerPrefs.DeleteAll ();
		Engine.quit = false;
		// A closed local port: upgrades' online check fails without leaving this machine.
		Environment.SetEnvironmentVariable ("UNITY_WWW_HOST", "http://127.0.0.1:1");
	}

	/// <summary>Loads a scene and runs its first frame.</summary>
	protected static void load (string scene)
	{
		Application.LoadLevel (scene);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>Clicks a button of the last frame, then runs the frame that takes the click and
	/// the one that shows its result.</summary>
	protected static void click (string name)
	{
		Assert.True (Engine.Click (name), "no button " + name);
		Engine.Frame ();
		Engine.Frame ();
	}

	protected static void wait (float seconds)
	{
		for (float t = seconds; t > 0; t -= Time.deltaTime)
			Engine.Frame ();
	}

	/// <summary>Runs frames in real time until done holds, for at most 5 s.</summary>
	protected static void until (Func<bool> done)
	{
		for (int i = 0; i < 500 && !done (); i++)
		{
			Engine.Frame ();
			Thread.Sleep (10);
		}
	}

	protected static Drawn drawn (string name)
	{
		return Engine.drawn.Find (d => d.text == name || d.style.name == name);
	}

	protected static GameObject obj (string name)
	{
		return Engine.objects.Find (o => o.name == name);
	}

	protected static void move (string name, float x, float y, float z)
	{
		obj (name).transform.position = new Vector3 (x, y, z);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>Moves a car through gates first..last of the track.</summary>
	protected static void drive (string car, int first, int last)
	{
		for (int i = first; i <= last; i++)
			move (car, 0, 1, 50 * i);
	}
}
