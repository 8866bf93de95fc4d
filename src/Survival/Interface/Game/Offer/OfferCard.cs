using System;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// A card offer: the reward sets the card can give.
	/// </summary>
	[Serializable]
	public class OfferCard
	{
		public OfferRewards[] Rewards = new OfferRewards[0];
	}
}
