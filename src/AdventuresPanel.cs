/*
 * Fills in and shows the adventure popup. A start panel shows the heading and hides the stars,
 * home and restart buttons. A failed or completed panel shows home, restart and the star row, and
 * a failed one also hides the play button.
 */
using UnityEngine;

public class AdventuresPanel : MonoBehaviour {

	public UILabel titleLabel;
	public UILabel headingLabel;
	public UILabel descriptionLabel;
	public UISprite[] stars;
	public UIButton restartButton;
	public UIButton homeButton;
	public UIButton playButton;

	// Use this for initialization
	void Start () {
	
	}

	public void Init(Constants.AdventuresPanelType type, string title, string heading, string desc, int totalStars)
	{
		gameObject.SetActive (true);

		titleLabel.text = title;
		descriptionLabel.text = desc;

		if (type == Constants.AdventuresPanelType.kAdventuresPanelStart) {
			homeButton.gameObject.SetActive (false);
			restartButton.gameObject.SetActive (false);
			headingLabel.gameObject.SetActive (true);
			for (int i = 0; i < stars.Length; i++) {
				stars[i].gameObject.SetActive(false);
			}
			headingLabel.text = heading;

		} else {
			homeButton.gameObject.SetActive (true);
			restartButton.gameObject.SetActive (true);
			if (type == Constants.AdventuresPanelType.kAdventuresPanelFailed) {
				playButton.gameObject.SetActive (false);
			}
			for (int i = 0; i < stars.Length; i++) {
				stars[i].gameObject.SetActive(true);
			}
			headingLabel.gameObject.SetActive (false);

			// Stars beyond totalStars get "_Background" added to their current sprite name; with
			// three stars and totalStars 1, stars 2 and 3 take the suffix.
			for (int i = 0; i < stars.Length; i++) {

				string spriteName = stars[i].spriteName;
				if (i+1 > totalStars)
				{
					spriteName += "_Background";
				}
				stars[i].spriteName = spriteName;
			}
		}
	}
}
