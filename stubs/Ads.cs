// Stand-ins for the ad services (not the services): no ad is shown here. Each call prints what it would
// show and counts its shows.
using System;

public static class AdMob
{
	public static int shows;

	public static void showInterstitial()
	{
		shows++;
		Console.WriteLine("[ad] interstitial");
	}
}

public static class AdNetwork
{
	public static int shows;

	public static void showChartboost(string location)
	{
		shows++;
		Console.WriteLine("[ad] Chartboost at " + location);
	}
}
