// Stand-in for the ad network: no ads here; a rewarded video counts as watched at once.
using System;

public class AdManager
{
	public static AdManager instance = new AdManager();

	public void showRewardedVideo(EventDelegate onRewarded)
	{
		Console.WriteLine("[ads] rewarded video shown");
		onRewarded.Execute();
	}

	public void showInterstitial() { Console.WriteLine("[ads] interstitial shown"); }
}
