/// <summary>
/// The in-app store. A completed purchase raises EventBuyItem with the product name; the store
/// stand-in answers "not paid" unless a test approves the purchase.
/// </summary>
public class MyIAP
{
	private static MyIAP _instance;

	public static MyIAP instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MyIAP();
			}
			return _instance;
		}
	}

	/// <summary>Where the next purchase starts from, for analytics.</summary>
	private static string _place = string.Empty;

	public static void SetPlace(string place)
	{
		_place = place ?? string.Empty;
	}

	/// <summary>Starts buying the product (a shop template or offer name).</summary>
	public void Buy(string productName)
	{
		// FILL: ask the app-store stand-in; on an approved purchase raise
		// EventBuyItem{name = productName}, otherwise nothing is granted.
	}

	/// <summary>The store's price text of the product, empty when unknown.</summary>
	public string GetInfo(string productName)
	{
		// FILL: the localized price from the app-store stand-in.
		return string.Empty;
	}

	/// <summary>Delivers purchases that were paid but not yet granted.</summary>
	public void UpdateIssuePurchase()
	{
		// FILL: ask the app-store stand-in for pending purchases and raise EventBuyItem for each.
	}
}
