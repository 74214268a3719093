// Stand-in for the Heyzap ads SDK. An ad service is not rebuilt: each call prints one line naming
// itself, and no ad is fetched or shown.
using System;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int options) {
		Console.WriteLine("HeyzapAds.start (no ad network here)");
	}
}

public static class HZVideoAd {
	public static void fetch (string tag) {
		Console.WriteLine("HZVideoAd.fetch (no ad network here)");
	}

	public static void show (string tag) {
		Console.WriteLine("HZVideoAd.show (no ad is shown here)");
	}
}

public static class HZInterstitialAd {
	public static void show (string tag) {
		Console.WriteLine("HZInterstitialAd.show (no ad is shown here)");
	}
}
