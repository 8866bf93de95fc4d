namespace PelteTra.Unity.Api
{
	/// <summary>
	/// Receives the banner's life events.
	/// </summary>
	public interface IBannerAdListener
	{
		void onBannerLoaded();
		void onBannerFailedToLoad();
		void onBannerShown();
		void onBannerClicked();
		void onBannerClosed();
	}
}
