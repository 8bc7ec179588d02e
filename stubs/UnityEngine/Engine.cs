// Stand-in for the Unity engine's player loop, scene loading, GUI, input and screen; the host
// (example/ or a test) builds the scenes, drives the frames and gives the clicks and keys.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A control drawn in a frame.</summary>
	public class Drawn
	{
		public string kind, text;
		public Rect rect;
		public GUIStyle style;
	}

	public static class Engine
	{
		/// <summary>Builds each scene by name, as the host registers them.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<Drawn> drawn = new List<Drawn> ();
		public static List<IEnumerator> routines = new List<IEnumerator> ();
		public static KeyCode? key;
		public static bool quit;
		/// <summary>The objects of the loaded scene.</summary>
		public static List<GameObject> objects = new List<GameObject> ();
		internal static string loading;
		static float[] click;
		static List<Collider[]> touching = new List<Collider[]> ();

		/// <summary>Clicks in the next frame at the centre of the first button of the last frame
		/// whose text or style is name.</summary>
		public static bool Click (string name)
		{
			Drawn d = drawn.Find (c => c.kind == "Button" && (c.text == name || c.style.name == name));
			if (d != null)
				click = new float[] { d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2 };
			return d != null;
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, triggers, OnGUI, then a
		/// pending scene load; true when a scene was loaded.</summary>
		public static bool Frame ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.gameObject.activeSelf)
				{
					b.started = true;
					b.Send ("Start");
				}
			Send ("FixedUpdate");
			Send ("Update");
			foreach (IEnumerator r in routines.ToArray ())
			{
				WWW www = r.Current as WWW;
				if ((www == null || www.isDone) && !r.MoveNext ())
					routines.Remove (r);
			}
			Triggers ();
			drawn.Clear ();
			Send ("OnGUI");
			click = null;
			key = null;
			if (loading == null)
				return false;
			objects.Clear ();
			routines.Clear ();
			touching.Clear ();
			Application.loadedLevelName = loading;
			loading = null;
			Console.WriteLine ("scene " + Application.loadedLevelName);
			scenes[Application.loadedLevelName] ();
			return true;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ())
				if (o.activeSelf)
					foreach (Component c in o.components)
						if (c is MonoBehaviour)
							all.Add ((MonoBehaviour)c);
			return all;
		}

		static void Send (string message)
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.gameObject.activeSelf)
					b.Send (message);
		}

		static void Tell (Collider to, string message, Collider other)
		{
			foreach (Component c in to.gameObject.components.ToArray ())
				if (c is MonoBehaviour && to.gameObject.activeSelf)
					((MonoBehaviour)c).Send (message, other);
		}

		internal static List<BoxCollider> Colliders ()
		{
			List<BoxCollider> all = new List<BoxCollider> ();
			foreach (GameObject o in objects)
				if (o.activeSelf && o.GetComponent<BoxCollider> () is BoxCollider box)
					all.Add (box);
			return all;
		}

		/// <summary>OnTriggerEnter and OnTriggerExit to both objects when two active colliders,
		/// one a trigger, start or stop overlapping.</summary>
		static void Triggers ()
		{
			List<BoxCollider> all = Colliders ();
			List<Collider[]> now = new List<Collider[]> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps (all[j]))
						now.Add (new Collider[] { all[i], all[j] });
			foreach (Collider[] p in now)
				if (!touching.Exists (t => t[0] == p[0] && t[1] == p[1]))
				{
					Tell (p[0], "OnTriggerEnter", p[1]);
					Tell (p[1], "OnTriggerEnter", p[0]);
				}
			foreach (Collider[] p in touching)
				if (p[0].gameObject.activeSelf && p[1].gameObject.activeSelf && !now.Exists (t => t[0] == p[0] && t[1] == p[1]))
				{
					Tell (p[0], "OnTriggerExit", p[1]);
					Tell (p[1], "OnTriggerExit", p[0]);
				}
			touching = now;
		}

		/// <summary>Records a control; a button is true when this frame's click lies in it and no
		/// button drawn before took it.</summary>
		internal static bool Draw (string kind, Rect rect, string text, GUIStyle style)
		{
			drawn.Add (new Drawn { kind = kind, rect = rect, text = text, style = style });
			if (kind != "Button" || click == null || !rect.Contains (click[0], click[1]))
				return false;
			click = null;
			return true;
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public static class GUI
	{
		public static void Box (Rect position, string text, GUIStyle style) { Engine.Draw ("Box", position, text, style); }
		public static void Label (Rect position, string text, GUIStyle style) { Engine.Draw ("Label", position, text, style); }
		public static bool Button (Rect position, string text, GUIStyle style) { return Engine.Draw ("Button", position, text, style); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (string name) { Engine.loading = name; }
		public static void Quit () { Engine.quit = true; }
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey (KeyCode key) { return Engine.key == key; }
	}
}
