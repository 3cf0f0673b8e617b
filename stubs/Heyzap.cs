// Stand-in for the Heyzap ad network SDK, which cannot be reached here: no ad is drawn. A fetch makes
// the ad available one frame later and tells the listener "available"; showing an available ad tells
// "show", for an incentivized ad "incentivized_result_complete" (watched to the end), then "hide".
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int options)
	{
	}
}

public class HZAd<T>
{
	public delegate void AdDisplayListener (string adState, string adTag);

	private static AdDisplayListener listener;
	private static HashSet<string> available = new HashSet<string> ();

	public static void setDisplayListener (AdDisplayListener displayListener)
	{
		listener = displayListener;
	}

	public static bool isAvailable (string tag)
	{
		return available.Contains (tag);
	}

	public static void fetch (string tag)
	{
		Engine.Run (null, Fetching (tag));
	}

	private static IEnumerator Fetching (string tag)
	{
		yield return null;
		available.Add (tag);
		listener ("available", tag);
	}

	public static void show (string tag)
	{
		if (available.Remove (tag)) {
			listener ("show", tag);
			if (typeof (T) == typeof (HZIncentivizedAd)) {
				listener ("incentivized_result_complete", tag);
			}
			listener ("hide", tag);
		}
	}
}

public class HZInterstitialAd : HZAd<HZInterstitialAd>
{
}

public class HZIncentivizedAd : HZAd<HZIncentivizedAd>
{
}
