/*
 * Two seconds after start, turns on at most one weather effect by stepping three stored counters,
 * and stops the normal background sound shortly after any weather appears.
 */
using UnityEngine;
using System.Collections;

public class EffectsHandler : MonoBehaviour {

	public GameObject[] rainEffects;
	public GameObject lightSnow;
	public GameObject heavySnow;

	// Use this for initialization
	void Start () {
		Invoke ("PlaceWeather", 2);
	}

	private void PlaceWeather()
	{
		int rain = Controller.GetRainCount();
		int lowSnow = Controller.GetLowSnowCount ();
		int highSnow = Controller.GetHightSnowCount ();

		bool hasWeather = false;

		// Rain fires when its counter reaches 8, on the ninth call from 0. Only calls without rain
		// move on to the snow counters: heavy snow fires at 3 and light snow at 2.
		if (rain % 8 == 0 && rain > 1) {
			rainEffects[UnityEngine.Random.Range(0,rainEffects.Length)].SetActive (true);
			hasWeather = true;
			Controller.SetRainCount (0);
		} else {
			rain++;
			Controller.SetRainCount (rain);

		

			if (highSnow % 3 == 0 && highSnow > 1) {
				heavySnow.SetActive (true);
				hasWeather = true;
				Controller.SetHighSnowCount (0);
			} else {
				highSnow++;
				Controller.SetHighSnowCount (highSnow);
					
				if (lowSnow % 2 == 0 && lowSnow > 1) {
					lightSnow.SetActive(true);
					hasWeather = true;
					Controller.SetLowSnowCount (0);
				} else {
					lowSnow++;
					Controller.SetLowSnowCount (lowSnow);
	
				}
			}
		}

		
		if (hasWeather) {
			StartCoroutine(StopNormalBackgroundSound());
		}
	}

	private IEnumerator StopNormalBackgroundSound()
	{
		yield return new WaitForSeconds(0.4f);
		GameController.SharedController().StopBackgroundSound ();
	}
}
