// Stand-in for the AdMob banner the Android plug-in shows at the top of the screen: nothing is drawn; it
// counts how often the banner was asked for.
public static class BannerAd
{
	public static int TopShowCount;
	public static void ShowTop() { TopShowCount++; }
}
