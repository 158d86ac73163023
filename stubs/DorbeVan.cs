// Stand-in for the DorbeVan ad SDK: no part of the game. No ad is shown; the banner's position
// is printed.
public static class DorbeVan
{
	public enum TeldetixAdPostion { TopCenter, TopCentre, bottom, BOTTOM }

	public static void ShowAddBanner (TeldetixAdPostion position)
	{
		System.Console.WriteLine ("ad banner " + position);
	}
}
