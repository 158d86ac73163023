// Stand-in for the TeldetixAli ad SDK: no part of the game. No ad is shown; the banner's position
// is printed.
public static class TeldetixAli
{
	public enum TeldetixAdPostion { Top, Bottom }

	public static void ShowAddBanner (TeldetixAdPostion position)
	{
		System.Console.WriteLine ("ad banner " + position);
	}
}
