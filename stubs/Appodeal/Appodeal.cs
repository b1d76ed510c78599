// Stand-in for the Appodeal ad SDK: it shows no ad and keeps the last ad type asked for.
public static class Appodeal
{
	public static int shown;

	public static void initialize (string appKey)
	{
	}

	public static void show (int adType)
	{
		shown = adType;
	}

	public static void hide (int adType)
	{
	}
}

public static class AppodealAd
{
	public const int INTERSTITIAL = 1;
	public const int INTERSTITIAL_VIDEO = 2;
	public const int BANNER = 4;
}
