// The start: does Unity's part and no more. It builds the "Menu" and "Gameplay" scenes as the
// editor's scene files would hold them, loads "Menu", then reads a line at a time: a button's name
// clicks it and runs a frame, "wait N" runs N seconds in frames. After each line it prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each frame is one eighth of a second. "wait 1" runs Math.Round(1 / 0.125) = 8 frames, and
	/// "wait 0.3" runs Math.Round(2.4) = 2.
	/// </summary>
	public const float frameTime = 0.125f;

	/// <summary>
	/// The first argument must be a RuntimePlatform name, and Android is the default. The loop ends
	/// when ReadLine returns null at the end of input, and the screen is printed after every line,
	/// including an unknown one.
	/// </summary>
	public static void Main (string[] args)
	{
		Start (args.Length > 0 ? args[0] : "Android");
		Console.Write (Screen ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Enter (line.Trim ());
			Console.Write (Screen ());
		}
	}

	public static void Start (string platform)
	{
		// Enum.Parse is case sensitive and throws on a name that RuntimePlatform lacks. The
		// platform is set before the menu loads, so the scene's first frame already sees it.
		Application.platform = (RuntimePlatform)Enum.Parse (typeof (RuntimePlatform), platform);
		// Both builders must be registered before LoadLevel, because LoadLevel indexes
		// Engine.scenes by name and throws on a scene that was never added.
		Engine.scenes["Menu"] = BuildMenu;
		Engine.scenes["Gameplay"] = BuildGameplay;
		// LoadLevel empties GameObject.all and drops owned routines before calling BuildMenu. The
		// new behaviours get Start and Update only from the next Frame.
		Application.LoadLevel ("Menu");
		// The menu's first second, in which the ad network answers the first fetches.
		Enter ("wait 1");
	}

	/// <summary>
	/// Clicks the visible button of that name and runs a frame, or runs "wait N" seconds of frames.
	/// </summary>
	public static void Enter (string line)
	{
		// The check is case sensitive. A bare "wait" with no number has no trailing space, so it
		// is treated as a button name.
		if (line.StartsWith ("wait ")) {
			// The invariant culture makes "0.5" parse the same on any locale. Text that is not a
			// number throws FormatException, which nothing catches.
			float seconds = float.Parse (line.Substring (5), CultureInfo.InvariantCulture);
			for (int i = 0; i < Math.Round (seconds / frameTime); i++) {
				Engine.Frame (frameTime);
			}
			return;
		}
		// Find returns the first match in creation order, and only visible buttons count. When
		// both Gameplay "Home" buttons are visible, the results panel's one wins because it was
		// created before the pause panel's.
		GameObject button = GameObject.all.Find (o => o.name == line && o.activeInHierarchy && o.GetComponent<UIButton> () != null);
		if (button == null) {
			Console.WriteLine (line + " is not on the screen");
		} else {
			// A disabled button is still found here, but UIButton.OnClick runs its handlers only
			// while isEnabled is true, so clicking a locked adventure does nothing.
			button.SendMessage ("OnClick");
		}
		// A frame runs even when no button matched, so every input line advances game time by one
		// frame.
		Engine.Frame (frameTime);
	}

	/// <summary>
	/// Every visible thing: labels, sprites, buttons, playing sounds, and objects with nothing on
	/// them and no children, which stand for models and effects (enemies, weather).
	/// </summary>
	public static string Screen ()
	{
		StringBuilder screen = new StringBuilder ("--\n");
		// This is the set of every object's parent, null included. A bare grouping object such as
		// a panel therefore has children and is not listed as a model.
		HashSet<GameObject> parents = new HashSet<GameObject> (GameObject.all.Select (o => o.parent));
		// Objects are listed in creation order, and children of an inactive panel are hidden with
		// it.
		foreach (GameObject o in GameObject.all.Where (o => o.activeInHierarchy)) {
			UILabel label = o.GetComponent<UILabel> ();
			UISprite sprite = o.GetComponent<UISprite> ();
			UIButton button = o.GetComponent<UIButton> ();
			AudioSource sound = o.GetComponent<AudioSource> ();
			// Only the first matching kind is printed. A label with empty text prints nothing,
			// because its only component is the label, which fails the bare-object test.
			if (label != null && label.text != string.Empty) {
				screen.AppendLine (o.name + ": " + label.text);
			} else if (sprite != null) {
				screen.AppendLine (o.name + " (" + sprite.spriteName + ")");
			} else if (button != null) {
				screen.AppendLine ("[" + o.name + "]" + (button.isEnabled ? string.Empty : " disabled"));
			} else if (sound != null && sound.isPlaying) {
				screen.AppendLine (o.name + " playing");
			} else if (o.components.Count == 0 && !parents.Contains (o)) {
				screen.AppendLine (o.name);
			}
		}
		return screen.ToString ();
	}

	/// <summary>
	/// New objects are active by default, so passing false keeps a panel hidden until code shows
	/// it.
	/// </summary>
	private static GameObject Create (string name, GameObject parent, bool active = true)
	{
		GameObject o = new GameObject (name, parent);
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// The default empty text keeps the label off the screen until something writes to it.
	/// </summary>
	private static UILabel Label (string name, GameObject parent, string text = "")
	{
		UILabel label = Create (name, parent).AddComponent<UILabel> ();
		label.text = text;
		return label;
	}

	private static UIButton Button (string name, GameObject parent, Action click)
	{
		UIButton button = Create (name, parent).AddComponent<UIButton> ();
		button.onClick.Add (click);
		return button;
	}

	/// <summary>
	/// AddComponent calls Awake at once, so Awake in either component sees the references below
	/// unset. They are filled in before the first Frame runs Start.
	/// </summary>
	public static void BuildMenu ()
	{
		GameObject root = Create ("Menu", null);
		Menu menu = root.AddComponent<Menu> ();
		MenuClickHandler handler = root.AddComponent<MenuClickHandler> ();
		handler.menu = menu;

		menu.coinsLabel = Label ("Coins", root);
		Button ("WildPlay", root, handler.WildPlayClicked);
		Button ("Adventures", root, handler.AdventuresClicked);
		Button ("Upgrades", root, handler.UpgradesClicked);
		Button ("Kills", root, handler.KillsClicked);
		Button ("Battles", root, handler.BattlesClicked);
		Button ("ShowRewardedVideo", root, handler.ShowRewardedVideo);

		menu.adventuresPanel = Create ("AdventuresPanel", root, false);
		// Level i + 1 uses index i in both arrays. Every level button shares one handler, and
		// UIButton.current holds the clicked button while that handler runs.
		menu.levelButtons = new UIButton[Controller.maxAdventures];
		menu.levelStars = new UILabel[Controller.maxAdventures];
		for (int i = 0; i < Controller.maxAdventures; i++) {
			menu.levelButtons[i] = Button ("AdventureBtn" + (i + 1), menu.adventuresPanel, handler.LevelButtonClicked);
			menu.levelStars[i] = Label ("AdventureStars" + (i + 1), menu.adventuresPanel);
		}
		Button ("AdventuresBack", menu.adventuresPanel, handler.AdventuresBackClicked);

		menu.upgradesPanel = Create ("UpgradesPanel", root, false);
		string[] stats = { "Strength", "Speed", "Stamina" };
		// The label order follows stats: index 0 is strength, 1 is speed and 2 is stamina, which
		// Menu.UpdateUpgrades relies on. ToArray creates each label once, in that order.
		menu.pointsLabels = stats.Select (stat => Label (stat + "Points", menu.upgradesPanel)).ToArray ();
		menu.priceLabels = stats.Select (stat => Label (stat + "Price", menu.upgradesPanel)).ToArray ();
		Button ("StrengthUpgrade", menu.upgradesPanel, handler.StrengthUpgradeClicked);
		Button ("SpeedUpgrade", menu.upgradesPanel, handler.SpeedUpgradeClicked);
		Button ("StaminaUpgrade", menu.upgradesPanel, handler.StaminaUpgradeClicked);
		Button ("UpgradesBack", menu.upgradesPanel, handler.UpgradesBackClicked);
		// The popup is a child of the upgrades panel, so hiding the panel hides the popup too.
		menu.upgradesPopup = Create ("UpgradesPopupPanel", menu.upgradesPanel, false);
		Label ("Message", menu.upgradesPopup, "Not enough coins");
		Button ("UpgradesPopup", menu.upgradesPopup, handler.UpgradesPopupClicked);

		menu.killsPanel = Create ("KillsPanel", root, false);
		menu.killsLabels = new UILabel[9];
		for (int i = 0; i < 9; i++) {
			// The label name drops the first six characters of the enum name, so a member named
			// kEnemyX would give "XKills". A name shorter than six characters would throw.
			menu.killsLabels[i] = Label (((Constants.EnemyType)(i + 1)).ToString ().Substring (6) + "Kills", menu.killsPanel);
		}
		menu.totalKillsLabel = Label ("TotalKills", menu.killsPanel);
		Button ("KillsBack", menu.killsPanel, handler.KillsBackClicked);

		menu.battlesPanel = Create ("BattlesPanel", root, false);
		Button ("Battle1", menu.battlesPanel, handler.Battle1Clicked);
		Button ("Battle2", menu.battlesPanel, handler.Battle2Clicked);
		Button ("Battle3", menu.battlesPanel, handler.Battle3Clicked);
		Button ("Battle4", menu.battlesPanel, handler.Battle4Clicked);
		Button ("Battle5", menu.battlesPanel, handler.Battle5Clicked);
		Button ("Battle6", menu.battlesPanel, handler.Battle6Clicked);
		Button ("BattlesBack", menu.battlesPanel, handler.BattlesBackClicked);
	}

	public static void BuildGameplay ()
	{
		// The camera comes first, so the game sees its intro end in the frame that it ends.
		GameObject camera = Create ("Camera", null);
		camera.AddComponent<SmoothFollow> ().enabled = false;
		CameraMove cameraMove = camera.AddComponent<CameraMove> ();
		// GameController holds this CameraMove and spawns the first enemy only once IsAnimDone is
		// true.
		cameraMove.targetPos = new Vector3 (0, 3, -6);
		cameraMove.targetAngles = new Vector3 (15, 0, 0);

		GameObject root = Create ("Gameplay", null);
		GameController game = root.AddComponent<GameController> ();
		GameplayClickHandler handler = root.AddComponent<GameplayClickHandler> ();
		game.cameraMove = cameraMove;
		// Enemies are not built here. SpawnEnemy creates each one as a bare, parentless object
		// named after its type, which Screen lists as a model.
		game.player = Create ("Player", root).AddComponent<Player> ();
		game.backgroundSound = Create ("BackgroundSound", root).AddComponent<AudioSource> ();
		// The sound plays from build time, so the screen shows "BackgroundSound playing" until
		// StopBackgroundSound is called.
		game.backgroundSound.Play ();

		EffectsHandler effects = Create ("Effects", root).AddComponent<EffectsHandler> ();
		// The weather objects start hidden. Once activated, they appear as bare names because they
		// have no components.
		effects.rainEffects = new GameObject[] { Create ("Rain1", effects.gameObject, false), Create ("Rain2", effects.gameObject, false) };
		effects.lightSnow = Create ("LightSnow", effects.gameObject, false);
		effects.heavySnow = Create ("HeavySnow", effects.gameObject, false);

		Button ("Attack", root, handler.AttackClicked);
		Button ("Pause", root, handler.PauseClicked);

		// Frame skips this panel's behaviour while its object is inactive, but
		// GameController.Start calls its Init directly.
		AdventuresPanel panel = Create ("AdventuresPanel", root, false).AddComponent<AdventuresPanel> ();
		panel.titleLabel = Label ("Title", panel.gameObject);
		panel.headingLabel = Label ("Heading", panel.gameObject);
		panel.descriptionLabel = Label ("Description", panel.gameObject);
		panel.stars = new UISprite[3];
		for (int i = 0; i < 3; i++) {
			panel.stars[i] = Create ("Star" + (i + 1), panel.gameObject).AddComponent<UISprite> ();
			panel.stars[i].spriteName = "Star";
		}
		panel.restartButton = Button ("Restart", panel.gameObject, handler.RestartClicked);
		panel.homeButton = Button ("Home", panel.gameObject, handler.HomeClicked);
		panel.playButton = Button ("AdventuresPlay", panel.gameObject, handler.AdventuresPlayClicked);
		game.adventuresPanel = panel;

		game.pausePanel = Create ("PausePanel", root, false);
		Button ("Resume", game.pausePanel, handler.ResumeClicked);
		// A second "Home" and a second "Restart" exist here. Enter picks the panel's ones first
		// whenever both sets are visible.
		Button ("Home", game.pausePanel, handler.HomeClicked);
		Button ("Restart", game.pausePanel, handler.RestartClicked);
		Button ("Upgrades", game.pausePanel, handler.UpgradesClicked);
	}
}
