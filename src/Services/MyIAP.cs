/// <summary>
/// The in-app store. A completed purchase raises EventBuyItem with the product name; the store
/// stand-in answers "not paid" unless a test approves the purchase.
/// </summary>
public class MyIAP
{
	private static MyIAP _instance;

	/// <summary>Lists the real-money shop packs with their prices in the store.</summary>
	private MyIAP()
	{
		foreach (ShopTemplate t in ParseObjects.instance.shop.GetTemplatesFrom(Currency.REAL))
		{
			AppStore.AddProduct(t.name, (decimal)t.cost);
		}
	}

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
		if (AppStore.Purchase(productName))
		{
			Deliver(productName);
		}
	}

	/// <summary>The store's price text of the product, empty when unknown.</summary>
	public string GetInfo(string productName)
	{
		return AppStore.GetPrice(productName);
	}

	/// <summary>Delivers purchases that were paid but not yet granted.</summary>
	public void UpdateIssuePurchase()
	{
		foreach (string productName in AppStore.PendingPurchases())
		{
			Deliver(productName);
		}
	}

	/// <summary>Grants the purchase; the store keeps it pending until the grant has run.</summary>
	private void Deliver(string productName)
	{
		Events.instance.Raise(new EventBuyItem { name = productName });
		AppStore.ConfirmPurchase(productName);
	}
}
