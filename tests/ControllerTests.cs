/*
 * These xUnit facts drive Controller, AdManager and the Game host through static state. Every fact
 * except the adventure-data check calls Game.Start first, and the exact values asserted assume
 * each run starts from the same fresh state.
 */
using System.Linq;
using Xunit;

public class ControllerTests
{
	[Fact]
	public void UpgradesDoubleThePriceAndPointsStopAtTen ()
	{
		Game.Start ();
		Controller.UpdateSpeed ();
		Controller.UpdateSpeed ();
		// Two upgrades are expected to leave 3 points and a price of 400.
		Assert.Equal (3, Controller.GetSpeedPoints ());
		Assert.Equal (400, Controller.GetSpeedUpgradePrice ());
		// Twelve calls are two more than the cap, so the points must stay at 10.
		for (int i = 0; i < 12; i++) {
			Controller.UpdateStamina ();
		}
		Assert.Equal (10, Controller.GetStaminaPoints ());
	}

	[Fact]
	public void SpendingLowersCoinsButNotLifetimeCoins ()
	{
		Game.Start ();
		Controller.UpdateCurrency (500);
		Controller.UpdateCurrency (-200);
		Assert.Equal (300, Controller.GetCurrency ());
		// The lifetime total counts only gains, so it stays at 500 while the coins drop to 300.
		Assert.Equal (500, Controller.GetTotalCurrency ());
	}

	[Fact]
	public void UnlockingAPlayedAdventureKeepsItsStars ()
	{
		Game.Start ();
		Controller.SetAventureStars (2, 3);
		// Stars are set first, so unlocking an already played level must keep its 3 stars.
		Controller.UnlockAdventure (2);
		Assert.Equal (3, Controller.GetLevelStars (2));
	}

	[Fact]
	public void SavedCyclesAndCountersStep ()
	{
		Game.Start ();
		// The reward steps up to 1000 and then holds there.
		Assert.Equal (new[] { 100, 200, 400, 600, 800, 1000, 1000 }, Enumerable.Range (0, 7).Select (i => {
			int val = Controller.GetRewardVideoValue ();
			Controller.UpdateRewardVideoValue ();
			return val;
		}));
		// The day time cycles 1, 2, 3 and then back to 0.
		Assert.Equal (new[] { 1, 2, 3, 0 }, Enumerable.Range (0, 4).Select (i => {
			Controller.SetDayTimeValue ();
			return Controller.GetDayTimeValue ();
		}));
		// The attack type and the combination value both toggle between 1 and 0 on each call.
		Controller.SetPlayerAttackType ();
		Controller.UpdateCombinationValue ();
		Assert.Equal (new[] { 1, 1 }, new[] { Controller.GetPlayerAttackType (), Controller.GetCombinationValue () });
		Controller.SetPlayerAttackType ();
		Controller.UpdateCombinationValue ();
		Assert.Equal (new[] { 0, 0 }, new[] { Controller.GetPlayerAttackType (), Controller.GetCombinationValue () });
		Controller.UpdateGamePlayCount ();
		Assert.Equal (1, Controller.GetGamePlayCount ());
	}

	[Fact]
	public void AdventureDataCoversTwelveLevels ()
	{
		// Levels 0 and 13 lie outside the data and must give an empty heading and no target. Only
		// level 4 has the mate extra, under which Player.Attack records no kill.
		for (int level = 0; level <= 13; level++) {
			Controller.adventureNumber = level;
			Constants.AdventuresData data = Controller.GetAdventuresData ();
			bool inRange = level >= 1 && level <= 12;
			Assert.Equal (inRange, data.Heading () != string.Empty);
			Assert.Equal (inRange, data.KillCount ()[0] > 0 && data.TargetType ()[0] != Constants.EnemyType.kEnemyNone);
			Assert.Equal (level == 4, data.Extra () == Constants.ExtraType.kExtraMate);
		}
	}

	[Fact]
	public void AndroidShowsOneStartingInterstitial ()
	{
		Game.Start ();
		// "wait 1" runs eight frames, and exactly one log line must record the interstitial.
		Game.Enter ("wait 1");
		Assert.Single (Game.log.ToString ().Split ('\n'), line => line == "Ad Show Interstial");
		Assert.False (Controller.canPlayStartingAd);
	}

	[Fact]
	public void IPhoneIsProAndShowsNoInterstitial ()
	{
		Game.Start ("IPhonePlayer");
		Assert.True (Controller.isProVersion);
		Assert.DoesNotContain ("Ad Show Interstial", Game.log.ToString ());
	}

	[Fact]
	public void RewardedVideoReachesOnlyTheLatestHandler ()
	{
		Game.Start ();
		string seen = string.Empty;
		AdManager.RegisterRewardVideoCompletion (() => seen += "first");
		AdManager.RegisterRewardVideoCompletion (() => seen += "latest");
		// The show must succeed and leave only the latest handler's mark.
		Assert.True (AdManager.ShowRewardedVideo ());
		Assert.Equal ("latest", seen);
	}
}
