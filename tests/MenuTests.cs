/*
 * Each test starts a fresh install and walks the menu screens with typed commands. It checks the
 * text each screen prints and the values Controller reports, with some values set directly through
 * Controller before the screen is opened.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheCoins ()
	{
		Assert.Contains ("Coins: 0", Game.Start ());
		// A command for a button that is not on the screen is written to the captured log instead
		// of being pressed.
		Game.Enter ("AdventuresBack");
		Assert.Contains ("AdventuresBack is not on the screen", Game.log.ToString ());
	}

	[Fact]
	public void AdventuresShowLockedLevelsAndStars ()
	{
		Game.Start ();
		// Level 1 has 2 stars and level 2 is unlocked, so level 3 is the first button listed as
		// disabled.
		Controller.SetAventureStars (1, 2);
		Controller.UnlockAdventure (2);
		string screen = Game.Enter ("Adventures");
		Assert.Contains ("[AdventureBtn1]\nAdventureStars1: 2\n[AdventureBtn2]\n[AdventureBtn3] disabled", screen);
		Assert.DoesNotContain ("AdventureBtn", Game.Enter ("AdventuresBack"));
	}

	[Fact]
	public void LevelButtonsLoadOnlyUnlockedLevels ()
	{
		Game.Start ();
		Controller.UnlockAdventure (12);
		// Button 2 loads nothing, so button 12 can still be pressed from the same panel, and it
		// sets adventureNumber to 12.
		Game.Enter ("Adventures", "AdventureBtn2");
		Assert.Contains ("Heading: Total Dominance", Game.Enter ("AdventureBtn12"));
		Assert.Equal (12, Controller.adventureNumber);
	}

	[Fact]
	public void UpgradesArePaidOrShowThePopup ()
	{
		Game.Start ();
		// 300 coins pay for three upgrades at 100 each, leaving 0 coins, and each price rises to
		// 200.
		Controller.UpdateCurrency (300);
		Assert.Contains ("StrengthPoints: 1\nSpeedPoints: 1\nStaminaPoints: 1\nStrengthPrice: 100", Game.Enter ("Upgrades"));
		string screen = Game.Enter ("StrengthUpgrade", "SpeedUpgrade", "StaminaUpgrade");
		Assert.Contains ("Coins: 0", screen);
		Assert.Contains ("StrengthPoints: 2\nSpeedPoints: 2\nStaminaPoints: 2\nStrengthPrice: 200\nSpeedPrice: 200\nStaminaPrice: 200", screen);
		// With no coins left, a fourth purchase opens the popup and the strength points stay at 2.
		Assert.Contains ("[UpgradesPopup]", Game.Enter ("StrengthUpgrade"));
		Assert.Equal (2, Controller.GetStrengthPoints ());
		Assert.DoesNotContain ("[UpgradesPopup]", Game.Enter ("UpgradesPopup"));
		Assert.DoesNotContain ("StrengthPoints", Game.Enter ("UpgradesBack"));
	}

	[Fact]
	public void KillsShowEachKindAndTheTotal ()
	{
		Game.Start ();
		Controller.UpdateKills ((int)Constants.EnemyType.kEnemyRabbit, 2);
		Controller.UpdateKills ((int)Constants.EnemyType.kEnemyPenguin, 1);
		// Kills stored under index 10 are left out of the total, which counts only 2 + 1 = 3.
		Controller.UpdateKills (10, 5);
		string screen = Game.Enter ("Kills");
		Assert.Contains ("RabbitKills: 2", screen);
		Assert.Contains ("PenguinKills: 1\nTotalKills: 3", screen);
		Assert.DoesNotContain ("TotalKills", Game.Enter ("KillsBack"));
	}

	[Fact]
	public void RewardedVideosPayTheRewardLadderOnDevices ()
	{
		// On a device platform the first video pays 100 coins and the second pays 200 more. A
		// restart on the editor platform resets the coins, and a video there pays nothing.
		Game.Start ("IPhonePlayer");
		Assert.Contains ("Coins: 100", Game.Enter ("ShowRewardedVideo"));
		Assert.Contains ("Coins: 300", Game.Enter ("wait 0.25", "ShowRewardedVideo"));
		Game.Start ("WindowsEditor");
		Assert.Contains ("Coins: 0", Game.Enter ("ShowRewardedVideo"));
	}
}
