using UnityEngine;

public class GameController : MonoBehaviour {

	public Player player;
	public CameraMove cameraMove;
	public AdventuresPanel adventuresPanel;
	public GameObject pausePanel;
	public AudioSource backgroundSound;

	private static GameController sharedController;

	private Constants.GameState gameState = Constants.GameState.kGameStateNotStarted;
	private Constants.GameType gameType;
	private Constants.AdventuresData adventuresData;
	private int[] targetKills;
	private int kills;
	private int gameTime;
	private float timeLeft;
	private bool isPlayClicked;
	private bool isCompleted;

	public static GameController SharedController()
	{
		return sharedController;
	}

	void Awake () {
		sharedController = this;
	}

	// Use this for initialization
	void Start () {
		gameType = Controller.GetGameType ();
		adventuresData = Controller.GetAdventuresData ();
		targetKills = new int[adventuresData.KillCount ().Length];
		gameTime = Controller.GetGameTime ();
		timeLeft = gameTime;

		// An adventure waits on its start panel for Play; the other games start after the camera.
		if (gameType == Constants.GameType.kGameTypeAdventures) {
			adventuresPanel.Init (Constants.AdventuresPanelType.kAdventuresPanelStart, "Adventure " + Controller.adventureNumber, adventuresData.Heading (), adventuresData.Description (), 0);
		} else {
			isPlayClicked = true;
		}
	}

	// Update is called once per frame
	void Update () {
		if (gameState == Constants.GameState.kGameStateNotStarted && isPlayClicked && cameraMove.IsAnimDone) {
			gameState = Constants.GameState.kGameStateStarted;
			SpawnEnemy ();
		} else if (gameState == Constants.GameState.kGameStateStarted) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				// Wild play has no goal to miss, so its time out ends it as completed.
				EndGame (gameType == Constants.GameType.kGameTypeNormal);
			}
		}
	}

	public bool CanInteract
	{
		get
		{
			return gameState == Constants.GameState.kGameStateStarted;
		}
	}

	public bool HasGameStarted
	{
		get
		{
			return gameState == Constants.GameState.kGameStateStarted || gameState == Constants.GameState.kGameStatePaused;
		}
	}

	private void SpawnEnemy()
	{
		Constants.EnemyType type = (Constants.EnemyType)Random.Range (1, 10);

		if (gameType == Constants.GameType.kGameTypeBattles) {
			type = Controller.GetBattleType ();
		} else if (gameType == Constants.GameType.kGameTypeAdventures) {
			// The first target whose kill count is not reached yet.
			int i = 0;
			while (targetKills[i] >= adventuresData.KillCount ()[i]) {
				i++;
			}
			type = adventuresData.TargetType ()[i];
		}

		player.enemy = new GameObject (type.ToString ());
		player.enemyType = type;
		player.enemyHealth = 100;
	}

	/// <summary>
	/// Counts the enemy towards the goal, then ends the game or brings the next enemy.
	/// </summary>
	public void EnemyDied(Constants.EnemyType type)
	{
		kills++;
		bool isGoalMet = false;

		if (gameType == Constants.GameType.kGameTypeAdventures) {
			isGoalMet = true;
			for (int i = 0; i < targetKills.Length; i++) {
				if (adventuresData.TargetType ()[i] == type) {
					targetKills[i]++;
				}
				isGoalMet = isGoalMet && targetKills[i] >= adventuresData.KillCount ()[i];
			}
		} else if (gameType == Constants.GameType.kGameTypeBattles) {
			isGoalMet = kills >= Controller.battleEnemyCount;
		}

		if (isGoalMet) {
			EndGame (true);
		} else {
			SpawnEnemy ();
		}
	}

	private void EndGame(bool completed)
	{
		gameState = Constants.GameState.kGameStateEnded;
		isCompleted = completed;
		player.enemy.SetActive (false);

		int stars = 0;
		string description = "Kills: " + kills;

		if (gameType == Constants.GameType.kGameTypeAdventures) {
			description = adventuresData.Description ();
			if (completed) {
				// Three stars with two thirds of the time left, two with a third, else one.
				stars = timeLeft * 3 >= gameTime * 2 ? 3 : (timeLeft * 3 >= gameTime ? 2 : 1);
				Controller.SetAventureStars (Controller.adventureNumber, stars);
				Controller.UnlockAdventure (Controller.adventureNumber + 1);
				Controller.UpdateCurrency (adventuresData.BonusValue ());
			}
		}

		if (completed) {
			adventuresPanel.Init (Constants.AdventuresPanelType.kAdventuresPanelCompleted, "Completed", string.Empty, description, stars);
		} else {
			adventuresPanel.Init (Constants.AdventuresPanelType.kAdventuresPanelFailed, "Failed", string.Empty, description, stars);
		}
	}

	public void PauseGame(bool pause)
	{
		Time.timeScale = pause ? 0 : 1;
		pausePanel.SetActive (pause);
		gameState = pause ? Constants.GameState.kGameStatePaused : Constants.GameState.kGameStateStarted;
	}

	public void HomePressed()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Menu");
	}

	public void RestartPressed()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Gameplay");
	}

	public void UpgradesPressed()
	{
		Controller.shouldSwitchToUpgrades = true;
		HomePressed ();
	}

	/// <summary>
	/// On the start panel Play starts the adventure. After an end it plays the next adventure after
	/// a completed one, else the same game again.
	/// </summary>
	public void AdventuresPlayClicked()
	{
		if (gameState == Constants.GameState.kGameStateNotStarted) {
			adventuresPanel.gameObject.SetActive (false);
			isPlayClicked = true;
		} else if (gameState == Constants.GameState.kGameStateEnded) {
			if (isCompleted && gameType == Constants.GameType.kGameTypeAdventures && Controller.adventureNumber < Controller.maxAdventures) {
				Controller.adventureNumber++;
			}
			RestartPressed ();
		}
	}

	public void StopBackgroundSound()
	{
		backgroundSound.Stop ();
	}
}
