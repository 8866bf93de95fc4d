/// <summary>
/// The ad network: interstitials at placements, unless switched off or ads are off for the player,
/// and rewarded ads.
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
		AdNetwork.ShowInterstitial(placement);
	}

	/// <summary>A rewarded ad, which the player asks for, at the placement.</summary>
	public static void showRewarded(string placement)
	{
		AdNetwork.ShowRewarded(placement);
	}
}
