using Survival.Save;
using UnityEngine;

/// <summary>
/// The player's money and ad flags, global to all save slots. Gold, sapphires and no-ads are kept
/// in the balance file (data/balance); every change of gold or sapphires raises EventUpdateBalance
/// and is saved.
/// </summary>
public static class Balance
{
	private const string NO_ADS_KEY = "Balance.noAds";
	private const string NO_ADS_TEST_AB_KEY = "Balance.noAdsTestAB";

	private static BalanceDataCollection _data;

	private static BalanceDataCollection Data
	{
		get
		{
			if (_data == null)
			{
				_data = BalanceDataCollection.LoadFromPersistentData(Application.persistentDataPath + "/data/");
				if (_data == null)
				{
					_data = new BalanceDataCollection();
				}
			}
			return _data;
		}
	}

	public static int golds
	{
		get { return (int)Data.Golds; }
		set
		{
			int delta = golds - value;
			Data.Golds = value;
			Changed(Currency.GOLD, delta);
		}
	}

	public static int crystalEgg
	{
		get { return (int)Data.CrystalEggs; }
		set
		{
			int delta = crystalEgg - value;
			Data.CrystalEggs = value;
			Changed(Currency.SAPPHIRE, delta);
		}
	}

	public static bool noAds
	{
		get { return Data.NoAds; }
		set
		{
			Data.NoAds = value;
			PlayerPrefs.SetInt(NO_ADS_KEY, value ? 1 : 0);
			BalanceDataCollection.SaveCurrentBalance(Data);
		}
	}

	/// <summary>
	/// The no-ads group of an A/B test; kept in PlayerPrefs only.
	/// </summary>
	public static bool noAdsTestAB
	{
		get { return PlayerPrefs.GetInt(NO_ADS_TEST_AB_KEY, 0) == 1; }
		set { PlayerPrefs.SetInt(NO_ADS_TEST_AB_KEY, value ? 1 : 0); }
	}

	/// <summary>
	/// Ads are shown unless no-ads was bought or the A/B group has them off.
	/// </summary>
	public static bool showAds
	{
		get { return !noAds && !noAdsTestAB; }
	}

	private static void Changed(Currency currency, int delta)
	{
		BalanceDataCollection.SaveCurrentBalance(Data);
		if (delta != 0)
		{
			Events.instance.Raise(new EventUpdateBalance { currency = currency, delta = delta });
		}
	}
}
