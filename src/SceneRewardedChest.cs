using UnityEngine;

/// <summary>
/// The rewarded-ad chest: its button plays a rewarded ad, after which the player waits ADS_TIMER
/// seconds (data "default") for the next one, the button counting the wait down.
/// </summary>
public class SceneRewardedChest : MonoBehaviour
{
	public AdsRewardBtn adsRewardBtn;

	private float _wait;

	private void Start()
	{
		adsRewardBtn.AdsAvailable();
	}

	/// <summary>The button: the ad plays and the wait starts.</summary>
	public void ShowAd()
	{
		if (_wait > 0f)
		{
			return;
		}
		MyAppodeal.showRewarded("RewardedChest");
		_wait = DefaultCollection.LoadFromTextAsset("Data/default").ADS_TIMER;
	}

	private void Update()
	{
		if (_wait <= 0f)
		{
			return;
		}
		_wait -= Time.unscaledDeltaTime;
		if (_wait > 0f)
		{
			adsRewardBtn.UpdateTimer(string.Format("{0:00}:{1:00}", (int)_wait / 60, (int)_wait % 60));
		}
		else
		{
			adsRewardBtn.AdsAvailable();
		}
	}
}
