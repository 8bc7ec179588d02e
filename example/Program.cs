// The host's part: starts the game in scene "menu" as the engine would, then takes one command a
// line from standard input and runs a frame after each.
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

static class Program
{
	static void Main (string[] args)
	{
		PlayerPrefs.Open (args.Length > 0 ? args[0] : "prefs.txt");
		scenes.register ();
		Application.LoadLevel ("menu");
		Engine.Frame ();
		Engine.Frame ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
		{
			string[] w = line.Trim ().Split (' ');
			string rest = line.Trim ().Substring (w[0].Length).Trim ();
			GameObject o = GameObject.Find (w.Length > 1 ? w[1] : "");
			if (w[0] == "show")
				foreach (Drawn d in Engine.drawn)
					Console.WriteLine (d.kind + " \"" + d.text + "\" " + d.style.name + " " + d.rect);
			else if (w[0] == "objects")
				foreach (GameObject g in Engine.objects)
					Console.WriteLine (describe (g));
			else if (w[0] == "click" && !Engine.Click (rest))
				Console.WriteLine ("no button " + rest);
			else if (w[0] == "key")
				Engine.key = (KeyCode)Enum.Parse (typeof (KeyCode), rest);
			else if (w[0] == "wait")
				for (float t = float.Parse (rest, CultureInfo.InvariantCulture); t > 0; t -= Time.deltaTime)
				{
					Engine.Frame ();
					Thread.Sleep ((int)(Time.deltaTime * 1000));
				}
			else if ((w[0] == "move" || w[0] == "turn") && o != null && w.Length == 5)
			{
				Vector3 v = new Vector3 (float.Parse (w[2], CultureInfo.InvariantCulture), float.Parse (w[3], CultureInfo.InvariantCulture), float.Parse (w[4], CultureInfo.InvariantCulture));
				if (w[0] == "move")
					o.transform.position = v;
				else
					o.transform.rotation = Quaternion.Euler (v.x, v.y, v.z);
			}
			else if (w[0] == "quit")
				Application.Quit ();
			else if (w[0] != "click")
				Console.WriteLine ("commands: show, objects, click NAME, key NAME, wait SECONDS, move OBJECT x y z, turn OBJECT x y z, quit");
			// After a click or a scene load, one more frame so that its result is drawn.
			if (Engine.Frame () | w[0] == "click")
				Engine.Frame ();
		}
	}

	/// <summary>An object's name, position, angles and the state of its parts.</summary>
	static string describe (GameObject g)
	{
		string s = g.name + (g.activeSelf ? "" : " (inactive)") + " at " + g.transform.position + " angles " + g.transform.rotation.eulerAngles;
		if (g.rigidbody != null)
			s += " kinematic " + g.rigidbody.isKinematic + " drag " + g.rigidbody.drag;
		if (g.renderer != null)
			s += " colour " + g.renderer.material.color;
		if (g.GetComponent<AudioSource> () != null)
			s += " playing " + g.GetComponent<AudioSource> ().isPlaying;
		return s;
	}
}
