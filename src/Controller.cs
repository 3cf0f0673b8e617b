/*
 * Keeps the game's shared state: session flags held in memory, and lasting progress read and
 * written as integers through KTPlayerPrefs under fixed keys. Init must run first. It sets the ad
 * flags by platform, starts AdManager, and on a first run seeds the stats, upgrade prices and
 * reward video amount. Stats grow by fixed steps while their upgrade prices double. Kills and
 * adventure stars are kept under keys built from a prefix, a stable hash of it and a number.
 * GetAdventuresData turns adventureNumber into that adventure's goal.
 */
using UnityEngine;
using System;
using System.Text;

public static class Controller
{
	/// <summary>
	/// AdManager reads this to skip interstitials; only Init sets it, on iOS or Android, so it
	/// stays false on other platforms.
	/// </summary>
	public static bool isProVersion;
	/// <summary>
	/// While true, AdManager shows an interstitial as soon as one becomes available and then clears
	/// this, so it happens once.
	/// </summary>
	public static bool canPlayStartingAd = true;

	/// <summary>
	/// Selects which case GetAdventuresData returns; 0 matches none.
	/// </summary>
	public static int adventureNumber = 0;
	public static int battleEnemyCount = 3;
	/// <summary>
	/// Matches the highest adventure case in GetAdventuresData.
	/// </summary>
	public static int maxAdventures = 12;

	public static bool shouldSwitchToUpgrades = false;

	private static bool isInitialized = false;

	private static string  strengthKey = "Sqwedas";
	private static string speedKey = "Spdddasdsadas";
	private static string staminaKey = "St;sadlwpadoasp";

	private static string firstRunKey = "Frjasdksajdaskjkj";
	private static string killsKey = "Kkalsdklasdkasl";
	private static string currencyKey = "Mlksdlasksalklk";
	private static string totalCurrencyKey = "Tkasldasjdasj";

	private static string strengthUpgradePriceKey = "Spdasl;dsalksadkl";
	private static string speedUpgradePriceKey = "St;dsalksadkl";
	private static string staminaUpgradePriceKey = "Sm;dsalksadkl";

	/// <summary>
	/// Step added on each upgrade; GetPoints divides by it, so it must not be zero.
	/// </summary>
	private static int strengthIncreaseValue = 6;
	private static int speedIncreaseValue = 2;
	private static int staminaIncreaseValue = 100;

	private static int strengthStartingValue = 20;
	private static int speedStartingValue = 30;
	private static int staminaStartingValue = 100;
	private static int upgradesStartingPrice = 100;

	private static string rainKey = "Rkawldsak";
	private static string snowLowKey = "SKealdksal";
	private static string snowHighKey = "SHKealdksal";

	private static string playerAttackKey = "PAalsdkasldjsa";
	private static string dayTimeKey = "dKTlwadjkasjaskjd";
	private static string levelKey = "Llaskdladaslj";

	private static string combinationKey = "CKsakdlaslx;;;;";

	private static string gamePlayCountKey = "GPKaldlwl;llk";
	private static string rewardVideoKey = "RVKlasdpqwell;;l;l";

	public static int GetGamePlayCount()
	{
		return GetValue (gamePlayCountKey);
	}

	public static void UpdateGamePlayCount()
	{
		SetValue (gamePlayCountKey, GetGamePlayCount () + 1);
	}

	/// <summary>
	/// Toggles the stored value between 0 and 1.
	/// </summary>
	public static void UpdateCombinationValue()
	{
		int combinationVal = GetCombinationValue ();
		combinationVal++;
		if (combinationVal > 1) {
			combinationVal = 0;
		}
		SetValue (combinationKey, combinationVal);
	}

	public static int GetCombinationValue()
	{
		return GetValue (combinationKey);
	}

	private static Constants.GameType gameType;
	public static void SetGameType(Constants.GameType type)
	{
		gameType = type;
	}

	public static Constants.GameType GetGameType()
	{
		return gameType;
	}

	private static Constants.EnemyType battleType;
	public static void SetBattleType(Constants.EnemyType type)
	{
		battleType = type;
	}

	public static Constants.EnemyType GetBattleType()
	{
		return battleType;
	}




	public static int GetDayTimeValue()
	{
		return GetValue (dayTimeKey);
	}

	/// <summary>
	/// Cycles the stored value through 0, 1, 2, 3 and back to 0.
	/// </summary>
	public static void SetDayTimeValue()
	{
		int val = GetDayTimeValue ();
		val++;
		if (val > 3) {
			val = 0;
		}
		
		SetValue (dayTimeKey, val);
	}

	public static int GetPlayerAttackType()
	{
		return GetValue (playerAttackKey);
	}

	/// <summary>
	/// Toggles the value: a stored 0 becomes 1, and any other value becomes 0.
	/// </summary>
	public static void SetPlayerAttackType()
	{
		int val = 0;
		if (GetValue (playerAttackKey) == 0) {
			val=1;	
		}
		SetValue (playerAttackKey, val);
	}

	public static int GetRainCount()
	{
		return GetValue (rainKey);
	}

	public static void SetRainCount(int val)
	{
		SetValue (rainKey, val);
	}

	public static int GetLowSnowCount()
	{
		return GetValue (snowLowKey);
	}

	public static void SetLowSnowCount(int val)
	{
		SetValue (snowLowKey, val);
	}

	public static int GetHightSnowCount()
	{
		return GetValue (snowHighKey);
	}

	public static void SetHighSnowCount(int val)
	{
		SetValue (snowHighKey, val);
	}

	public static int GetRewardVideoValue()
	{
		return GetValue (rewardVideoKey);	
	}

	/// <summary>
	/// Steps the amount from 0 to 100 and from 100 to 200, then adds 200 while it is under 1000:
	/// 400, 600, 800, 1000, where it stays.
	/// </summary>
	public static void UpdateRewardVideoValue()
	{
		int val = GetRewardVideoValue ();
		if (val == 0) {
			val = 100;	
		}
		else if (val == 100) {
			val = 200;	
		}
		else if (val < 1000) {
			val+=200;
		}

		SetValue (rewardVideoKey, val);
	}

	public static int GetStrengthUpgradePrice()
	{
		return GetValue (strengthUpgradePriceKey);
	}

	public static int GetSpeedUpgradePrice()
	{
		return GetValue (speedUpgradePriceKey);
	}

	public static int GetStaminaUpgradePrice()
	{
		return GetValue (staminaUpgradePriceKey);
	}

	public static int GetStrengthPoints()
	{
		return GetPoints (GetStrength (), strengthIncreaseValue, strengthStartingValue);
	}

	public static int GetSpeedPoints()
	{
		return GetPoints (GetSpeed (), speedIncreaseValue, speedStartingValue);
	}

	public static int GetStaminaPoints()
	{
		return GetPoints (GetStamina (), staminaIncreaseValue, staminaStartingValue);
	}

	/// <summary>
	/// Adds one step to the stat and then doubles its price, so each upgrade costs twice the
	/// previous one, for example 100 then 200.
	/// </summary>
	public static void UpdateStrength()
	{
		SetStrength (strengthIncreaseValue + GetStrength ());
		UpdateStrengthUpgradePrice ();
	}

	public static void UpdateSpeed()
	{
		SetSpeed (speedIncreaseValue + GetSpeed ());
		UpdateSpeedUpgradePrice ();
	}

	public static void UpdateStamina()
	{
		SetStamina (staminaIncreaseValue + GetStamina ());
		UpdateStaminaUpgradePrice ();
	}

	public static void UpdateKills(int type, int units)
	{
		// Key is built from the prefix, its hash, the type and the type's hash.
		string key = killsKey + KeyHash (killsKey) + type + type.GetHashCode ();
		// Adds units to the stored count for the type; a negative units lowers it.
		SetValue (key, units + GetValue (key));
	}

	public static void SetAventureStars(int level, int stars)
	{
		string key = levelKey + KeyHash (levelKey) + level + level.GetHashCode ();
		SetValue (key, stars);
	}

	/// <summary>
	/// Stores -1 only when the level still holds 0, so a non-zero value marks it unlocked and stars
	/// already earned are never overwritten.
	/// </summary>
	public static void UnlockAdventure(int level)
	{
		if (!IsAdventureUnlocked (level)) {
			string key = levelKey + KeyHash (levelKey) + level + level.GetHashCode ();
			SetValue (key, -1);	
		}
	}


	/// <summary>
	/// Level 1 always counts as unlocked; any other level needs a non-zero stored value, either -1
	/// from UnlockAdventure or stars from SetAventureStars.
	/// </summary>
	public static bool IsAdventureUnlocked(int level)
	{
		string key = levelKey + KeyHash (levelKey) + level + level.GetHashCode ();
		int val = GetValue (key);
		if (val != 0 || level == 1) {
			return true;
		} else {
			return false;
		}

	}

	/// <summary>
	/// Can return -1 for a level that is unlocked but has no stars stored.
	/// </summary>
	public static int GetLevelStars(int level)
	{
		string key = levelKey + KeyHash (levelKey) + level + level.GetHashCode ();
		return GetValue (key);
	}


	/// <summary>
	/// Adds units to the balance; only positive amounts also add to the lifetime total, so spending
	/// leaves that total unchanged.
	/// </summary>
	public static void UpdateCurrency(int units)
	{
		SetValue (currencyKey, units + GetCurrency ());
		if (units > 0) {
			SetValue (totalCurrencyKey, units + GetTotalCurrency());
		}
		
	}

	public static int GetTotalKills()
	{
		int kills = 0;
		// Types 1 to 9 match the EnemyType values from Doberman to Penguin.
		for (int i = 1; i <= 9; i++) {
			kills+=GetKills(i);
		}

		return kills;
	}

	public static int GetCurrency()
	{
		return GetValue (currencyKey);
	}

	public static int GetTotalCurrency()
	{
		return GetValue (totalCurrencyKey);
	}

	public static int GetKills(int type)
	{
		// int.GetHashCode returns the value itself, so type 6 appends "66" after the prefix and
		// its hash, which is the same key UpdateKills writes.
		string key = killsKey + KeyHash (killsKey) + type + type.GetHashCode ();
		return GetValue (key);
	}

	/// <summary>
	/// The same number for the same key in every run, where string.GetHashCode changes with each
	/// process.
	/// </summary>
	private static int KeyHash(string key)
	{
		// Each step multiplies by 31 and adds the character code, wrapping on overflow in C#'s
		// default unchecked context.
		int hash = 0;
		foreach (char c in key) {
			hash = hash * 31 + c;
		}
		return hash;
	}

	private static bool IsFirstRun()
	{
		// A null or empty marker means this is the first run; the marker is then written, so later
		// calls return false.
		string marker = KTPlayerPrefs.GetString (firstRunKey);
		if (marker == null || marker.Equals (string.Empty)) {
			KTPlayerPrefs.SetString (firstRunKey, "asdlsdkasdsa");
			return true;
		} else {
			return false;
		}
	}

	private static void UpdateStrengthUpgradePrice()
	{
		DoubleAmount (strengthUpgradePriceKey, GetStrengthUpgradePrice ());
	}

	private static void UpdateSpeedUpgradePrice()
	{
		DoubleAmount (speedUpgradePriceKey, GetSpeedUpgradePrice ());
	}

	private static void UpdateStaminaUpgradePrice()
	{
		DoubleAmount (staminaUpgradePriceKey, GetStaminaUpgradePrice ());
	}

	/// <summary>
	/// Turns a stat into a level capped at 10. Strength 32 with start 20 and step 6 gives (32 - 20)
	/// / 6 + 1 = 3; stamina 1100 gives 11, which is capped to 10.
	/// </summary>
	private static int GetPoints(int currentValue, int increaseValue, int startingValue)
	{
		int points = (currentValue - startingValue) / increaseValue + 1;

		if (points > 10) {
			points = 10;	
		}

		return points;
	}

	/// <summary>
	/// A stored price of 0 becomes the starting price 100; any other price is doubled, so prices
	/// run 100, 200, 400.
	/// </summary>
	private static void DoubleAmount(string key, int val)
	{
		if (val == 0) {
			SetValue (key,upgradesStartingPrice);
		} 
		else {
			SetValue (key, val * 2);
		}
	}

	#region Increment Values

	private static void SetStrength(int units)
	{
		SetValue (strengthKey, units);
	}

	private static void SetSpeed(int units)
	{
		SetValue (speedKey, units);
	}

	private static void SetStamina(int units)
	{
		SetValue (staminaKey, units);
	}

	#endregion

	private static void SetValue(string key, int val)
	{
		KTPlayerPrefs.SetInt (key, val);
	}

	private static int GetValue(string key)
	{
		return KTPlayerPrefs.GetInt (key);
	}

	public static void Init()
	{
		// Guards against repeat calls, which would start AdManager again.
		if (!isInitialized) {
			isInitialized = true;
		


			// The flags are set before AdManager.Init because its interstitial fetch reads
			// isProVersion.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				isProVersion = true;
				canPlayStartingAd= false;
			} else if (Application.platform == RuntimePlatform.Android) {
				isProVersion = false;
				canPlayStartingAd = true;
			}

				

			AdManager.Init ();

			// Runs when no first-run marker exists yet. It sets the reward amount to 100 and each
			// stat to its starting value, and DoubleAmount turns prices that read as 0 into 100.
			if (IsFirstRun ()) {

				UpdateRewardVideoValue();

				SetStrength (strengthStartingValue);
				SetSpeed (speedStartingValue);
				SetStamina (staminaStartingValue);

				UpdateSpeedUpgradePrice ();
				UpdateStrengthUpgradePrice ();
				UpdateStaminaUpgradePrice ();
			}
		}
	}

	/// <summary>
	/// Game time is the stamina value itself.
	/// </summary>
	public static int GetGameTime()
	{
		return GetStamina();
	}

	public static int GetStrength()
	{
		return GetValue (strengthKey);
	}

	public static int GetSpeed()
	{
		return GetValue (speedKey);
	}

	public static int GetStamina()
	{
		return GetValue (staminaKey);
	}

	/// <summary>
	/// An adventureNumber outside 1 to 12 returns empty text, bonus 0 and a target of kEnemyNone,
	/// the array's default value.
	/// </summary>
	public static Constants.AdventuresData GetAdventuresData()
	{
		string heading = string.Empty;
		string description = string.Empty;
		int[] killCount = new int[1];
		int bonusValue = 0;
		Constants.EnemyType[] targetType = new Constants.EnemyType[1];
		Constants.ExtraType extraType = Constants.ExtraType.kExtraNone;
		switch (adventureNumber) {
		case 1:
			 heading = "Rabbit Hunt";
			description = "Kill 2 Rabbits";
			killCount[0] = 2;
			bonusValue = 200;
			targetType[0] = Constants.EnemyType.kEnemyRabbit;
			break;
		case 2:
			 heading = "Swallowed";
			description = "Kill 2 Swallowes";
			killCount[0] = 2;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemySwallow;
			break;
		case 3:
			 heading = "Fox Catcher";
			description = "Kill 1 Fox";
			killCount[0] = 1;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemyFox;
			break;
		case 4:
			 heading = "Find your Mate";
			description = "Find a Snow Dog";
			killCount[0] = 1;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemyWolf;
			extraType = Constants.ExtraType.kExtraMate;
			break;
		case 5:
			 heading = "Moose Chaser";
			description = "Kill 1 Moose";
			killCount[0] = 1;
			bonusValue = 600;
			targetType[0] = Constants.EnemyType.kEnemyMoose;
			break;
		case 6:
			 heading = "Double Rabbit";
			description = "Kill 2 Rabbits";
			killCount[0] = 2;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyRabbit;
			break;
		case 7:
			 heading = "Doberman Hunter";
			description = "Kill 1 Doberman";
			killCount[0] = 1;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyDoberman;
			break;
		case 8:
			 heading = "Bear Hunter";
			description = "Kill 1 Bear";
			killCount[0] = 1;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyPolarBear;
			break;
		case 9:
			 heading = "Eagle Takedown";
			description = "Kill 1 Eagle";
			killCount[0] = 1;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyEagle;
			break;
		case 10:
			 heading = "Double Eagle Takedown";
			description = "Kill 2 Eagle";
			killCount[0] = 2;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyEagle;
			break;
		case 11:
			 heading = "Dominance";
			description = "Kill 2 Dobermans";
			killCount[0] = 2;
			bonusValue = 1500;
			targetType[0] = Constants.EnemyType.kEnemyDoberman;
			break;
		case 12:
			 heading = "Total Dominance";
			description = "Kill 2 Bears";
			killCount[0] = 2;
			bonusValue = 2000;
			targetType[0] = Constants.EnemyType.kEnemyPolarBear;
			break;
		}

		return new Constants.AdventuresData(heading, description,killCount, bonusValue, targetType,extraType);
	}
}
