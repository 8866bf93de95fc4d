using System;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// A real-money offer, bought through the store under its Name. Without a Card it grants
	/// ValuableRewards; with one it grants a card entry.
	/// </summary>
	[Serializable]
	public class Offer
	{
		public string Name = string.Empty;
		public bool IsNoAds;
		public OfferRewards ValuableRewards = new OfferRewards();
		/// <summary>Null for offers with fixed rewards.</summary>
		public OfferCard Card;
	}
}
