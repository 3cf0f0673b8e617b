/*
 * Menu keeps the menu scene's labels and panels, wired up by the scene builder, and turns clicks
 * into panel toggles, scene loads and spending through Controller's static store. Start
 * initialises Controller before reading any value from it. It opens the upgrades panel when the
 * shouldSwitchToUpgrades flag arrives from gameplay. Each game choice sets its type, and any
 * adventure number or battle type, on Controller before loading Gameplay, whose GameController
 * reads them in Start. Every purchase goes through Pay, which either deducts the price or raises
 * the not-enough-coins popup.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public UILabel coinsLabel;

	public GameObject adventuresPanel;
	/// <summary>
	/// This array runs parallel to levelStars, with index i belonging to adventure i + 1.
	/// </summary>
	public UIButton[] levelButtons;
	public UILabel[] levelStars;

	public GameObject upgradesPanel;
	public GameObject upgradesPopup;
	/// <summary>
	/// Strength, speed and stamina, in that order.
	/// </summary>
	public UILabel[] pointsLabels;
	public UILabel[] priceLabels;

	public GameObject killsPanel;
	/// <summary>
	/// One label for each enemy type from 1 to 9, in enum order.
	/// </summary>
	public UILabel[] killsLabels;
	public UILabel totalKillsLabel;

	public GameObject battlesPanel;

	// Use this for initialization
	void Start () {
		Controller.Init ();
		UpdateCoins ();

		if (Controller.shouldSwitchToUpgrades) {
			// The flag is cleared first, so later returns to the menu open normally.
			Controller.shouldSwitchToUpgrades = false;
			ShowUpgradesMenu (false);
		}
	}

	private void UpdateCoins()
	{
		coinsLabel.text = Controller.GetCurrency ().ToString ();
	}

	public void StartWildPlay()
	{
		Controller.SetGameType (Constants.GameType.kGameTypeNormal);
		Application.LoadLevel ("Gameplay");
	}

	public void LoadAdventure(int level)
	{
		// A locked level is ignored with no message.
		if (Controller.IsAdventureUnlocked (level)) {
			Controller.adventureNumber = level;
			Controller.SetGameType (Constants.GameType.kGameTypeAdventures);
			Application.LoadLevel ("Gameplay");
		}
	}

	public void StartBattle(Constants.EnemyType type)
	{
		Controller.SetBattleType (type);
		Controller.SetGameType (Constants.GameType.kGameTypeBattles);
		Application.LoadLevel ("Gameplay");
	}

	public void ShowAdventuresMenu()
	{
		adventuresPanel.SetActive (true);

		for (int i = 0; i < levelButtons.Length; i++) {
			// A locked level's button stays on screen but is shown as disabled, and its clicks run
			// no handlers.
			levelButtons[i].isEnabled = Controller.IsAdventureUnlocked (i + 1);
			int stars = Controller.GetLevelStars (i + 1);
			// -1 marks an unlocked level with no stars yet.
			levelStars[i].text = stars > 0 ? stars.ToString () : string.Empty;
		}
	}

	public void HideAdventuresMenu()
	{
		adventuresPanel.SetActive (false);
	}

	/// <summary>
	/// showPopup opens the not-enough-coins popup together with the panel.
	/// </summary>
	public void ShowUpgradesMenu(bool showPopup)
	{
		upgradesPanel.SetActive (true);
		// The popup state is set on every opening, so a popup left from an earlier visit does not
		// linger.
		upgradesPopup.SetActive (showPopup);
		UpdateUpgrades ();
	}

	public void HideUpgradesMenu()
	{
		upgradesPanel.SetActive (false);
	}

	public void HideUpgradesPopup()
	{
		upgradesPopup.SetActive (false);
	}

	private void UpdateUpgrades()
	{
		pointsLabels[0].text = Controller.GetStrengthPoints ().ToString ();
		pointsLabels[1].text = Controller.GetSpeedPoints ().ToString ();
		pointsLabels[2].text = Controller.GetStaminaPoints ().ToString ();

		priceLabels[0].text = Controller.GetStrengthUpgradePrice ().ToString ();
		priceLabels[1].text = Controller.GetSpeedUpgradePrice ().ToString ();
		priceLabels[2].text = Controller.GetStaminaUpgradePrice ().ToString ();

		UpdateCoins ();
	}

	public void UpgradeStength()
	{
		// The price is read before the upgrade is applied. UpdateUpgrades then shows the new
		// price, the new points and the lower coins.
		if (Pay (Controller.GetStrengthUpgradePrice ())) {
			Controller.UpdateStrength ();
			UpdateUpgrades ();
		}
	}

	public void UpgradeSpeed()
	{
		if (Pay (Controller.GetSpeedUpgradePrice ())) {
			Controller.UpdateSpeed ();
			UpdateUpgrades ();
		}
	}

	public void UpgradeStamina()
	{
		if (Pay (Controller.GetStaminaUpgradePrice ())) {
			Controller.UpdateStamina ();
			UpdateUpgrades ();
		}
	}

	/// <summary>
	/// Takes the price from the coins, or shows the upgrades popup when they are not enough.
	/// </summary>
	private bool Pay(int price)
	{
		// A price equal to the coins is allowed: with 200 coins and a price of 200, the purchase
		// leaves 0.
		if (Controller.GetCurrency () < price) {
			upgradesPopup.SetActive (true);
			return false;
		}
		Controller.UpdateCurrency (-price);
		return true;
	}

	public void ShowKillsMenu()
	{
		killsPanel.SetActive (true);

		for (int i = 0; i < killsLabels.Length; i++) {
			// Controller counts kills by enemy type from 1 to 9, matching the label order.
			killsLabels[i].text = Controller.GetKills (i + 1).ToString ();
		}
		totalKillsLabel.text = Controller.GetTotalKills ().ToString ();
	}

	public void HideKillsMenu()
	{
		killsPanel.SetActive (false);
	}

	public void ShowBattlesMenu()
	{
		battlesPanel.SetActive (true);
	}

	public void HideBattlesMenu()
	{
		battlesPanel.SetActive (false);
	}

	public void ShowRewardedVideo()
	{
		if (AdManager.IsRewardedVideoAvailable ()) {
			// The handler is registered before the show call. The tests expect a later
			// registration to replace an earlier one and the handler to run before
			// ShowRewardedVideo returns.
			AdManager.RegisterRewardVideoCompletion (RewardedVideoSeen);
			AdManager.ShowRewardedVideo ();
		}
	}

	private void RewardedVideoSeen()
	{
		// The reward is read before it is stepped, so the first video pays the current value.
		Controller.UpdateCurrency (Controller.GetRewardVideoValue ());
		Controller.UpdateRewardVideoValue ();
		UpdateCoins ();
	}
}
