/*
 * Forwards menu button clicks to the assigned Menu, mapping each battle button to a fixed enemy
 * type and each level button to an adventure number taken from the button's name.
 */
using UnityEngine;

public class MenuClickHandler : MonoBehaviour {

	public Menu menu;

	// Use this for initialization
	void Start () {
	
	}

	public void WildPlayClicked()
	{
		menu.StartWildPlay ();
	}

	public void AdventuresClicked()
	{
		menu.ShowAdventuresMenu ();
	}

	public void UpgradesClicked()
	{
		menu.ShowUpgradesMenu (false);
	}

	public void KillsClicked()
	{
		menu.ShowKillsMenu ();
	}

	public void BattlesClicked()
	{
		menu.ShowBattlesMenu ();
	}

	public void BattlesBackClicked()
	{
		menu.HideBattlesMenu ();
	}

	public void KillsBackClicked()
	{
		menu.HideKillsMenu ();
	}

	public void AdventuresBackClicked()
	{
		menu.HideAdventuresMenu ();
	}

	public void UpgradesBackClicked()
	{
		menu.HideUpgradesMenu ();
	}

	public void StrengthUpgradeClicked()
	{
		menu.UpgradeStength ();
	}

	public void SpeedUpgradeClicked()
	{
		menu.UpgradeSpeed ();
	}

	public void StaminaUpgradeClicked()
	{
		menu.UpgradeStamina ();
	}

	/// <summary>
	/// Reads the level from the end of the clicked button's name. A 14-character name gives its
	/// last two characters, so one ending in 12 loads 12; any other length gives only its last
	/// character. If the text does not parse, TryParse leaves levelNo at 0.
	/// </summary>
	public void LevelButtonClicked()
	{
		string item = UIButton.current.name;
		int levelNo = 0;
		string val = string.Empty;
		if (item.Length == 14) {
			val = item.Substring(item.Length-2,2);

		}
		else 
			val = item.Substring(item.Length-1,1);
		int.TryParse (val, out levelNo);
		menu.LoadAdventure (levelNo);
	}

	/// <summary>
	/// Battle buttons 1 to 6 map to eagle, wolf, fox, moose, doberman and polar bear.
	/// </summary>
	public void Battle1Clicked()
	{
		menu.StartBattle (Constants.EnemyType.kEnemyEagle);
	}
	public void Battle2Clicked()
	{
		menu.StartBattle (Constants.EnemyType.kEnemyWolf);
	}
	public void Battle3Clicked()
	{
		menu.StartBattle (Constants.EnemyType.kEnemyFox);
	}
	public void Battle4Clicked()
	{
		menu.StartBattle (Constants.EnemyType.kEnemyMoose);
	}
	public void Battle5Clicked()
	{
		menu.StartBattle (Constants.EnemyType.kEnemyDoberman);
	}
	public void Battle6Clicked()
	{
		menu.StartBattle (Constants.EnemyType.kEnemyPolarBear);
	}

	public void UpgradesPopupClicked()
	{
		menu.HideUpgradesPopup ();
	}

	public void ShowRewardedVideo()
	{
		menu.ShowRewardedVideo ();
	}
}
