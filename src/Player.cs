using UnityEngine;

public class Player : MonoBehaviour {

	public GameObject enemy;
	public Constants.EnemyType enemyType;
	public int enemyHealth;

	/// <summary>
	/// Hits the enemy in front with the saved strength. A dead enemy is recorded as a kill of its
	/// type, except in the mate adventure, where the wolf is found rather than killed.
	/// </summary>
	public void Attack()
	{
		enemyHealth -= Controller.GetStrength ();

		if (enemyHealth <= 0) {
			enemy.SetActive (false);
			if (Controller.GetGameType () != Constants.GameType.kGameTypeAdventures || Controller.GetAdventuresData ().Extra () != Constants.ExtraType.kExtraMate) {
				Controller.UpdateKills ((int)enemyType, 1);
			}
			GameController.SharedController ().EnemyDied (enemyType);
		}
	}
}
