/*
 * Routes gameplay buttons to the shared GameController. Attack and pause need a started game that
 * accepts input, resume needs a started game that does not, and the other buttons pass straight
 * through.
 */
using UnityEngine;

public class GameplayClickHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void AttackClicked()
	{
		if (GameController.SharedController ().CanInteract == true && GameController.SharedController ().HasGameStarted == true) 
		{
			GameController.SharedController().player.Attack();
		}
	}

	public void PauseClicked()
	{
		if (GameController.SharedController ().CanInteract == true && GameController.SharedController ().HasGameStarted==true) {
			GameController.SharedController ().PauseGame (true);	
		}
	}

	public void HomeClicked()
	{
		GameController.SharedController().HomePressed();
	}

		public void RestartClicked()
		{
				GameController.SharedController ().RestartPressed ();
		}

	public void ResumeClicked()
	{
		// Here CanInteract false is taken as the paused state, the reverse of the check in
		// PauseClicked.
		if (GameController.SharedController ().CanInteract == false && GameController.SharedController ().HasGameStarted==true) {
			GameController.SharedController ().PauseGame (false);	
		}
	}

		public void AdventuresPlayClicked()
		{
				GameController.SharedController ().AdventuresPlayClicked ();
		}

	public void UpgradesClicked()
	{
		GameController.SharedController().UpgradesPressed ();
	}




}
