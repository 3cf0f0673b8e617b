using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and in one prefs file, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new install does and plays it through the host's scenes and input.
/// </summary>
public static class Game
{
	public static StringWriter log;

	public static string Start (string platform = "Android")
	{
		File.Delete ("KTPlayerPrefs.txt");
		typeof (Controller).GetField ("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		Controller.shouldSwitchToUpgrades = false;
		Time.timeScale = 1;
		Console.SetOut (log = new StringWriter ());
		Program.Start (platform);
		return Program.Screen ();
	}

	public static string Enter (params string[] lines)
	{
		foreach (string line in lines) {
			Program.Enter (line);
		}
		return Program.Screen ();
	}

	public static string Attack (int times)
	{
		return Enter (Enumerable.Repeat ("Attack", times).ToArray ());
	}
}
