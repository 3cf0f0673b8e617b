/*
 * Runs the built game as separate dotnet processes in a shared temporary folder, feeding commands
 * through standard input. Progress saved by the first run has to be read back by the second.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class SaveTests
{
	private static string Run (string folder, string input)
	{
		// The working directory decides where the prefs file is written, so both runs share one
		// folder.
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", typeof (Program).Assembly.Location) {
			WorkingDirectory = folder,
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using (Process game = Process.Start (start)) {
			game.StandardInput.Write (input);
			// Closing standard input ends the command stream so the game can exit.
			game.StandardInput.Close ();
			// Output is read to the end before waiting, so a full output pipe cannot block the
			// child process.
			string output = game.StandardOutput.ReadToEnd ();
			game.WaitForExit ();
			return output;
		}
	}

	[Fact]
	public void ProgressSavedByOneRunIsReadByTheNext ()
	{
		string folder = Directory.CreateTempSubdirectory ().FullName;
		Run (folder, "Adventures\nAdventureBtn1\nAdventuresPlay\nwait 1\n" + string.Concat (Enumerable.Repeat ("Attack\n", 10)));
		string screen = Run (folder, "Kills\nKillsBack\nAdventures\n");
		Assert.Contains ("RabbitKills: 2", screen);
		Assert.Contains ("[AdventureBtn2]\n", screen);
		Directory.Delete (folder, true);
	}
}
