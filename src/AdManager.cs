using System;
using UnityEngine;


/// <summary>
/// Static wrapper over the Heyzap SDK. Outside iOS and Android every call is a no-op and rewarded
/// videos report as available and shown.
/// </summary>
public static class AdManager
{
	public delegate void AdManagerDelegate();
	/// <summary>
	/// Holds at most one subscriber, because registering assigns rather than adds.
	/// </summary>
	public static event AdManagerDelegate RewardedVideoSeenComplete;

	private static string heyzapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

	public static void Init ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			HeyzapAds.start (heyzapPublisherId, HeyzapAds.FLAG_NO_OPTIONS);

			HZIncentivizedAd.setDisplayListener (listener);
			HZInterstitialAd.setDisplayListener (interstialListener);


			CacheInterstial ();
			CacheRewardedVideo ();

		}
	}

	/// <summary>
	/// Replaces any earlier callback, so only the most recently registered reward handler fires on
	/// completion.
	/// </summary>
	public static void RegisterRewardVideoCompletion (AdManagerDelegate del)
	{
		UnRegisterRewardVideoCompletion ();
		RewardedVideoSeenComplete = del;
	}

	public static void UnRegisterRewardVideoCompletion ()
	{
		if (RewardedVideoSeenComplete != null) {
			RewardedVideoSeenComplete = null;
		}
	}



	/// <summary>
	/// Off device this returns true, so editor builds behave as if a video were always ready. A
	/// miss on device also starts a fetch for next time.
	/// </summary>
	public static bool IsRewardedVideoAvailable ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {


			bool isAvailable = HZIncentivizedAd.isAvailable ("default");
			if (!isAvailable) {
				CacheRewardedVideo ();
			}
			return isAvailable;
		}
		return true;
	}


	public static bool ShowRewardedVideo ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (IsRewardedVideoAvailable ()) {
				HZIncentivizedAd.show ("default");
				// A fetch is requested right after show; CacheRewardedVideo only fetches when
				// nothing is available, so it may do nothing at this point.
				CacheRewardedVideo ();
				return true;
			} else {
				return false;
			}
		}
		return true;
	}


	public static void CacheRewardedVideo ()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (!HZIncentivizedAd.isAvailable ("default")) {
				HZIncentivizedAd.fetch ("default");
			}
		}
	}

	private static void CacheInterstial ()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			// The pro flag suppresses interstitials entirely, both fetching and showing.
			if (!Controller.isProVersion) {
				HZInterstitialAd.fetch ("default");
			}
		}
	}

	public static void ShowInterstial ()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (!Controller.isProVersion) {
				Debug.Log ("Ad Show Interstial");
				HZInterstitialAd.show ("default");

				CacheInterstial ();
			}
		}
	}

	private static HZInterstitialAd.AdDisplayListener interstialListener = new HZInterstitialAd.AdDisplayListener (delegate(string adState, string adTag) {
		if (adState.Equals ("show")) {

			// Optional - The interstitial is visible on screen, any in-game animations/sounds can be stopped here.
		}
		if (adState.Equals ("hide")) {

			// Optional - The interstitial has been dismissed, any in-game animations/sounds can be resumed here.
			
		}
		if (adState.Equals ("click")) {

			// Optional - The interstitial was clicked, generally you can leave the app here.

		}
		if (adState.Equals ("failed")) {
			Debug.Log ("ad failed state= " + adState);

			// Optional - The interstitial failed to fetch or show, any audio that was muted can be resumed here.
			
		}
		if (adState.Equals ("available")) {
			Debug.Log ("ad fetched= " + adState);
			// Shows one interstitial as soon as the first one becomes available at launch, then
			// clears the flag so later fetches are only cached.
			if (Controller.canPlayStartingAd) {
				ShowInterstial ();
				Controller.canPlayStartingAd = false;
			}
			
		}
		if (adState.Equals ("fetched_failed")) {
			Debug.Log ("ad fetch failed state= " + adState);
		}
		if (adState.Equals ("audio_starting")) {
			
			//optional - we recommend pausing any game sounds/audio in your game. You can query what audio is playing using this method http://developer.android.com/reference/android/media/AudioManager.html#isMusicActive()
			
		}
		if (adState.Equals ("audio_finished")) {
			
			//optional - You can resume any long running game sounds/audio here.
			
		}
	});
	
	private static HZIncentivizedAd.AdDisplayListener listener = new HZIncentivizedAd.AdDisplayListener (delegate(string adState, string adTag) {
		if (adState.Equals ("show")) {
			
			// Optional - The incentivized ad is visible on screen, any in-game animations/sounds can be stopped here.
		}
		if (adState.Equals ("hide")) {

			
			// Optional - The incentivized ad has been dismissed, any in-game animations/sounds can be resumed here.
			
		}
		if (adState.Equals ("click")) {
			
			// Optional - The incentivized ad was clicked, generally you can leave the app here.
			
		}
		if (adState.Equals ("failed")) {
			Debug.Log ("heyzap failed to load");
			
			// Optional - The incentivized ad failed to fetch or show, any audio that was muted can be resumed here.
			
		}
		if (adState.Equals ("available")) {
			
			// Optional - The incentivized ad was has been fetched and is available to be shown.
			
		}
		if (adState.Equals ("fetched_failed")) {
			Debug.Log ("heyzap fetching failed");
			
			// Optional - The incentivized ad was not able to be fetched. Chances are there is no internet connection.
			
		}
		// The only state that grants a reward; the registered callback is not cleared afterwards
		// and stays in place until replaced or unregistered.
		if (adState.Equals ("incentivized_result_complete")) {
			
			// Required - The user viewed the complete video and should be rewarded!

			if (RewardedVideoSeenComplete != null) {
				RewardedVideoSeenComplete ();
			}
	
		}
		if (adState.Equals ("incentivized_result_incomplete")) {
			
			// Optional - The user did NOT view the complete video and should NOT be rewarded, if appropriate you can display a message saying they should finish the video. 
			
		}
	});
	
}
