// Stand-in for the KTPlayerPrefs saved-prefs plug-in: every value is kept in the file
// KTPlayerPrefs.txt in the working folder, a key and its value a line, so it lasts between runs.
// A missing key reads 0 or "".
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class KTPlayerPrefs
{
	private const string file = "KTPlayerPrefs.txt";

	public static int GetInt (string key)
	{
		int val;
		int.TryParse (GetString (key), out val);
		return val;
	}

	public static void SetInt (string key, int val)
	{
		SetString (key, val.ToString ());
	}

	public static string GetString (string key)
	{
		string val;
		return Load ().TryGetValue (key, out val) ? val : string.Empty;
	}

	public static void SetString (string key, string val)
	{
		Dictionary<string, string> values = Load ();
		values[key] = val;
		File.WriteAllLines (file, values.Select (pair => pair.Key + "\t" + pair.Value));
	}

	private static Dictionary<string, string> Load ()
	{
		Dictionary<string, string> values = new Dictionary<string, string> ();
		if (File.Exists (file)) {
			foreach (string line in File.ReadAllLines (file)) {
				int tab = line.IndexOf ('\t');
				values[line.Substring (0, tab)] = line.Substring (tab + 1);
			}
		}
		return values;
	}
}
