// Stand-in for the Unity engine's PlayerPrefs: in memory, and where the host names a file, kept
// there as plain key=value lines across starts, as a device keeps them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static SortedDictionary<string, string> values = new SortedDictionary<string, string> ();
		static string file;

		/// <summary>Keeps the values in path from now on, reading what it holds.</summary>
		public static void Open (string path)
		{
			file = path;
			values.Clear ();
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path))
					if (line.IndexOf ('=') > 0)
						values[line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
		}

		public static int GetInt (string key)
		{
			int value;
			int.TryParse (Get (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static float GetFloat (string key)
		{
			float value;
			float.TryParse (Get (key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }

		public static void DeleteAll ()
		{
			values.Clear ();
			Save ();
		}

		static string Get (string key)
		{
			string value;
			return values.TryGetValue (key, out value) ? value : null;
		}

		static void Set (string key, string value)
		{
			values[key] = value;
			Save ();
		}

		static void Save ()
		{
			if (file == null)
				return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> v in values)
				lines.Add (v.Key + "=" + v.Value);
			File.WriteAllLines (file, lines);
		}
	}
}
