/*
 * Each test starts from a fresh install through Game.Start, then drives the game with typed
 * commands where "wait N" moves game time on. The checks read both the printed screen and the
 * values Controller has stored. Screen checks match whole runs of lines joined by "\n", so the
 * order of the printed lines matters.
 */
using UnityEngine;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// Reads the player from the shared controller on every call instead of keeping it, so each
	/// check sees the object the controller holds at that moment.
	/// </summary>
	private static Player Player ()
	{
		return GameController.SharedController ().player;
	}

	[Fact]
	public void WildPlayStartsAfterTheCameraIntroAndEndsAtTimeOutWithItsKills ()
	{
		Game.Start ();
		// The attack is entered before "wait 1", while the camera intro is still running, and the
		// next checks show the game has not started yet.
		Game.Enter ("WildPlay", "Attack");
		Assert.False (GameController.SharedController ().HasGameStarted);
		Assert.False (GameObject.all.Find (o => o.name == "Camera").GetComponent<SmoothFollow> ().enabled);
		Game.Enter ("wait 1");
		Assert.True (GameObject.all.Find (o => o.name == "Camera").GetComponent<SmoothFollow> ().enabled);
		Constants.EnemyType first = Player ().enemyType;
		Assert.Contains (first.ToString (), Program.Screen ());
		// Five attacks are enough to kill exactly one enemy of the first type shown.
		Game.Attack (5);
		Assert.Equal (1, Controller.GetKills ((int)first));
		// A hundred seconds run past the time limit, and the end panel reports the single kill.
		string screen = Game.Enter ("wait 100");
		Assert.Contains ("Title: Completed\nDescription: Kills: 1", screen);
		Assert.Contains ("[Restart]\n[Home]\n[AdventuresPlay]", screen);
		// Attacks after the end panel has opened add nothing, so the total stays at 1.
		Game.Attack (5);
		Assert.Equal (1, Controller.GetTotalKills ());
		Assert.Contains ("[WildPlay]", Game.Enter ("Home"));
	}

	[Fact]
	public void AdventureStartsFromItsPanelAndCompletesWithStarsBonusAndTheNextLevel ()
	{
		Game.Start ();
		string screen = Game.Enter ("Adventures", "AdventureBtn1", "wait 1");
		Assert.Contains ("Title: Adventure 1\nHeading: Rabbit Hunt\nDescription: Kill 2 Rabbits\n[AdventuresPlay]", screen);
		Assert.DoesNotContain ("Star", screen);
		Assert.Contains ("kEnemyRabbit", Game.Enter ("AdventuresPlay", "wait 0.25"));
		// Ten attacks kill both rabbits quickly, which earns three stars, 200 coins and a first
		// star count for level 1, while level 2 still reads -1.
		screen = Game.Attack (10);
		Assert.Contains ("Title: Completed\nDescription: Kill 2 Rabbits\nStar1 (Star)\nStar2 (Star)\nStar3 (Star)", screen);
		Assert.Equal (new[] { 3, -1, 200, 2 }, new[] { Controller.GetLevelStars (1), Controller.GetLevelStars (2), Controller.GetCurrency (), Controller.GetKills (6) });
		// Pressing play on the completed panel loads the next level.
		Assert.Contains ("Heading: Swallowed", Game.Enter ("AdventuresPlay"));
	}

	[Fact]
	public void StarsFollowTheTimeLeft ()
	{
		Game.Start ();
		// Waiting 40 seconds before attacking drops the result from three stars to two, and
		// waiting 70 seconds drops it to one.
		Game.Enter ("Adventures", "AdventureBtn1", "AdventuresPlay", "wait 1", "wait 40");
		Assert.Contains ("Star2 (Star)\nStar3 (Star_Background)", Game.Attack (10));
		Game.Enter ("Restart", "AdventuresPlay", "wait 1", "wait 70");
		Assert.Contains ("Star1 (Star)\nStar2 (Star_Background)", Game.Attack (10));
		// The replay earned fewer stars than the first run, yet the stored count follows the last
		// run: 2 first, then 1.
		Assert.Equal (1, Controller.GetLevelStars (1));
	}

	[Fact]
	public void AdventureFailsAtTimeOutAndRestartsTheSameLevel ()
	{
		Game.Start ();
		// Running out of time fails the level, removes the play button and leaves level 2 locked.
		string screen = Game.Enter ("Adventures", "AdventureBtn1", "AdventuresPlay", "wait 1", "wait 100");
		Assert.Contains ("Title: Failed\nDescription: Kill 2 Rabbits\nStar1 (Star_Background)", screen);
		Assert.DoesNotContain ("[AdventuresPlay]", screen);
		Assert.False (Controller.IsAdventureUnlocked (2));
		Assert.Contains ("Heading: Rabbit Hunt", Game.Enter ("Restart"));
	}

	[Fact]
	public void TheMateIsFoundNotKilled ()
	{
		Game.Start ();
		// Unlocks level 4 directly instead of playing through the first three levels.
		Controller.UnlockAdventure (4);
		Game.Enter ("Adventures", "AdventureBtn4", "AdventuresPlay", "wait 1");
		Assert.Contains ("Title: Completed", Game.Attack (5));
		// The level completes with no kill counted.
		Assert.Equal (0, Controller.GetTotalKills ());
	}

	[Fact]
	public void BattleIsWonWhenItsEnemiesAreDeadAndLostAtTimeOut ()
	{
		Game.Start ();
		Assert.DoesNotContain ("[Battle1]", Game.Enter ("Battles", "BattlesBack"));
		Game.Enter ("Battles", "Battle6", "wait 1");
		Assert.Contains ("kEnemyPolarBear", Game.Attack (10));
		Assert.Contains ("Title: Completed", Game.Attack (5));
		// A battle completes only when all battleEnemyCount enemies are dead.
		Assert.Equal (Controller.battleEnemyCount, Controller.GetKills ((int)Constants.EnemyType.kEnemyPolarBear));
		Assert.Contains ("Title: Failed", Game.Enter ("Restart", "wait 1", "wait 100"));
	}

	[Fact]
	public void PauseStopsTimeAndAttacks ()
	{
		Game.Start ();
		Game.Enter ("WildPlay", "wait 1", "Pause");
		// While paused, attacks do nothing and 200 seconds pass with the time scale held at 0, so
		// the time-out still lies ahead after Resume.
		Assert.Contains ("[Resume]", Game.Enter ("Attack", "Pause", "wait 200"));
		Assert.Equal (100, Player ().enemyHealth);
		Assert.Equal (0f, Time.timeScale);
		Assert.DoesNotContain ("[Resume]", Game.Enter ("Resume", "Attack"));
		Assert.Equal (100 - Controller.GetStrength (), Player ().enemyHealth);
		Assert.Contains ("Title: Completed", Game.Enter ("wait 100"));
	}

	[Fact]
	public void UpgradesFromTheGameOpenTheMenuOnUpgrades ()
	{
		Game.Start ();
		// Opening Upgrades from the pause menu sets the time scale back to 1 and clears the switch
		// flag.
		string screen = Game.Enter ("WildPlay", "wait 1", "Pause", "Upgrades");
		Assert.Contains ("StrengthPoints: 1", screen);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Controller.shouldSwitchToUpgrades);
	}

	[Fact]
	public void WeatherFollowsItsCountersAndStopsTheBackgroundSound ()
	{
		Game.Start ();
		Game.Enter ("WildPlay");
		// With each weather counter at 1, no rain appears on the first wild play.
		Assert.DoesNotContain ("Rain", Game.Enter ("wait 2.5"));
		Assert.Equal (new[] { 1, 1, 1 }, new[] { Controller.GetRainCount (), Controller.GetHightSnowCount (), Controller.GetLowSnowCount () });
		Assert.Contains ("BackgroundSound playing", Program.Screen ());

		// A rain count of 8 brings rain two seconds after the restart, and the background sound
		// stops half a second later.
		Controller.SetRainCount (8);
		Assert.Contains ("BackgroundSound playing\nRain", Game.Enter ("Pause", "Restart", "wait 2"));
		Assert.DoesNotContain ("BackgroundSound", Game.Enter ("wait 0.5"));

		Controller.SetHighSnowCount (3);
		Assert.Contains ("HeavySnow", Game.Enter ("Pause", "Restart", "wait 2.5"));
		Controller.SetLowSnowCount (2);
		Assert.Contains ("LightSnow", Game.Enter ("Pause", "Restart", "wait 2.5"));
	}
}
