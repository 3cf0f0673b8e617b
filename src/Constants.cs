/*
 * Holds the game's shared enums and the AdventuresData record that Controller fills for each
 * adventure.
 */
using UnityEngine;

public static class Constants {

	/// <summary>
	/// An adventure's goal: the entries of killCount and targetType at the same index form one kill
	/// target, with bonusValue and extraType alongside.
	/// </summary>
	public struct AdventuresData
	{
		private string heading;
		private string description;
		private EnemyType[] targetType;
		private int[] killCount;
		private int bonusValue;
		private ExtraType extraType;

		public AdventuresData(string heading,string description, int[] killCount, int bonusValue, EnemyType[] targetType, ExtraType extraType)
		{
			this.heading = heading;
			this.description = description;
			this.killCount = killCount;
			this.bonusValue = bonusValue;
			this.targetType = targetType;
			this.extraType = extraType;
		}

		public string Heading()
		{
			return heading;
		}

		public string Description()
		{
			return description;
		}

		/// <summary>
		/// Returns the stored array itself, so changes a caller makes to it show in every copy of
		/// this struct.
		/// </summary>
		public int[] KillCount()
		{
			return killCount;
		}

		public int BonusValue()
		{
			return bonusValue;
		}

		public EnemyType[] TargetType()
		{
			return targetType;
		}

		public ExtraType Extra()
		{
			return extraType;
		}

	}

	/// <summary>
	/// Passed to AdventuresPanel.Init, where Start hides the stars and Failed hides the play
	/// button.
	/// </summary>
	public enum AdventuresPanelType
	{
		kAdventuresPanelStart = 0,
		kAdventuresPanelFailed = 1,
		kAdventuresPanelCompleted = 2,
	}

	public enum ExtraType
	{
		kExtraNone = 0,
		kExtraMate = 1
	}

	/// <summary>
	/// Values 1 to 9 also serve as the kill-counter type numbers that Controller.GetTotalKills
	/// sums, so renumbering them changes which stored counts are read.
	/// </summary>
	public enum EnemyType
	{
		kEnemyNone = 0,
		kEnemyDoberman = 1,
		kEnemyEagle = 2,
		kEnemyWolf = 3,
		kEnemyPolarBear = 4,
		kEnemyFox = 5,
		kEnemyRabbit = 6,
		kEnemyMoose = 7,
		kEnemySwallow = 8,
		kEnemyPenguin = 9,
	}

	public enum GameType
	{
		kGameTypeNormal = 0,
		kGameTypeAdventures = 1,
		kGameTypeBattles = 2,
	}

	public enum GameState
	{
		kGameStateNotStarted = 0,
		kGameStateStarted = 1,
		kGameStatePaused = 2,
		kGameStateEnded = 3
	}

	public enum EnemyState
	{
		kEnemyFree = 0,
		kEnemyIdle = 1,
		kEnemyRunning = 2,
		kEnemyDead = 3,
		kEnemyChangingDirection = 4,
		kEnemyAttacking = 5,
	}

	public enum CameraState
	{
		kCameraStarting = 0,
		kCameraBack = 1,
		kCameraTop = 2,
		kCameraRotating = 3,
	}

	public enum PlayerState
	{
		kPlayerIdle = 0,
		kPlayerWalking = 1,
		kPlayerRunning = 2,
		kPlayerJumpingUp = 3,
		kPlayerJumpingDown = 4,
		kPlayerAttacking = 5,
		kPlayerTakingDamage = 6,
		kPlayerDead = 7
	}
}
