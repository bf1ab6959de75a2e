// Stand-in for the AdBuddiz ad service, not the service: no ad network is reached here, so an ad
// only prints a line saying that one was shown.
using System;

public static class AdBuddizBinding {
	public static void ShowAd () {
		Console.WriteLine("ad: an AdBuddiz ad is shown");
	}
}
