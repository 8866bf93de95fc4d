/// <summary>
/// The game's analytics events, sent to the analytics service.
/// </summary>
public static class Analytics
{
	public static void LaunchApp()
	{
		Send("launch_app");
	}

	public static void FirstLaunchBegin()
	{
		Send("first_launch_begin");
	}

	public static void TutorialSkip()
	{
		Send("tutorial_skip");
	}

	public static void SetDifficult(Difficult difficult)
	{
		Send("set_difficult " + difficult);
	}

	public static void BuyInapp(string productName)
	{
		Send("buy_inapp " + productName);
	}

	public static void BuyOffer(string offerName)
	{
		Send("buy_offer " + offerName);
	}

	public static void OfferStatistic(string action, string offerName)
	{
		Send("offer_statistic " + action + " " + offerName);
	}

	/// <summary>
	/// A store purchase with its price information, where it was made and what was bought.
	/// </summary>
	public static void AppsFlyerLogPurchases(string priceInfo, string place, string productName)
	{
		Send("purchase " + place + " " + productName + " " + priceInfo);
	}

	/// <summary>Items bought for gold, and where.</summary>
	public static void ResourceEvent(ShopTemplate template, string place)
	{
		Send("resource " + place + " " + template.name + " " + template.cost);
	}

	public static void TestEvent()
	{
		Send("test_event");
	}

	private static void Send(string evt)
	{
		AnalyticsServer.Send(evt);
	}
}
