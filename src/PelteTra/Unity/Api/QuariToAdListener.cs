/*
 * Hands each banner event to every registered listener, in the order they registered;
 * BannerObject's Show, Click and Close raise their events through here. Listeners live in one
 * static list shared by all raise methods.
 */
using System.Collections.Generic;

namespace PelteTra.Unity.Api
{
	/// <summary>
	/// Passes banner events on to the registered listeners.
	/// </summary>
	public static class QuariToAdListener
	{
		private static readonly List<IBannerAdListener> _listeners = new List<IBannerAdListener>();

		public static void AddBannerCallback(IBannerAdListener listener)
		{
			// Null is skipped and a listener already present is not added again, so each listener
			// gets an event once.
			if (listener != null && !_listeners.Contains(listener))
			{
				_listeners.Add(listener);
			}
		}

		public static void BannerLoaded()
		{
			// Loops over a copy, so a listener that registers another during its callback doesn't
			// break the loop.
			foreach (IBannerAdListener l in _listeners.ToArray())
			{
				l.onBannerLoaded();
			}
		}

		public static void BannerFailedToLoad()
		{
			foreach (IBannerAdListener l in _listeners.ToArray())
			{
				l.onBannerFailedToLoad();
			}
		}

		public static void BannerShown()
		{
			foreach (IBannerAdListener l in _listeners.ToArray())
			{
				l.onBannerShown();
			}
		}

		public static void BannerClicked()
		{
			foreach (IBannerAdListener l in _listeners.ToArray())
			{
				l.onBannerClicked();
			}
		}

		public static void BannerClosed()
		{
			foreach (IBannerAdListener l in _listeners.ToArray())
			{
				l.onBannerClosed();
			}
		}
	}
}
