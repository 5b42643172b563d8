// Stand-in for the Tapjoy offer wall (free gems for trying other apps): nothing is shown; it counts how often
// the wall was opened.
public static class OfferWall
{
	public static int ShowCount;
	public static void Show() { ShowCount++; }
}
