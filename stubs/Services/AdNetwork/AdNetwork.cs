// Stand-in for the ad network: no ad is shown, the placement asked for is logged.
using UnityEngine;

public static class AdNetwork
{
    public static void ShowInterstitial(string placement) => Debug.Log("Ad: interstitial at " + placement);
    public static void ShowRewarded(string placement) => Debug.Log("Ad: rewarded at " + placement);
}
