/// <summary>
/// The ad network: interstitials at placements, and a switch that suppresses the next ad (set
/// before leaving the app to share).
/// </summary>
public static class MyAppodeal
{
	private static bool _show = true;

	/// <summary>false keeps ads from showing.</summary>
	public static void SetShow(bool show)
	{
		_show = show;
	}

	public static void showInterstitial(string placement)
	{
		if (!_show || !Balance.showAds)
		{
			return;
		}
		// FILL: show an interstitial at placement through the ad-network stand-in.
	}
}
