using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// The real-money offers (set up in the scene), looked up by their store name.
	/// </summary>
	public class OfferChecker : MonoBehaviour
	{
		public static OfferChecker Instance;

		public List<Offer> Offers = new List<Offer>();

		/// <summary>Makes this the offers' checker once the UI has loaded.</summary>
		public void Init()
		{
			Instance = this;
		}

		/// <summary>The offer with that store name, or null.</summary>
		public Offer GetOffer(string name)
		{
			return Offers.Find(o => o.Name == name);
		}

		/// <summary>
		/// The rewards of card entry index of a card offer; empty when there is no such entry.
		/// </summary>
		public void CheckCard(Offer offer, int index, out ShopTemplateActionsItems[] items,
			out ShopTemplateActionsMoney[] money, out ShopTemplateActionsPet[] pet)
		{
			OfferRewards rewards = index < offer.Card.Rewards.Length ? offer.Card.Rewards[index] : new OfferRewards();
			items = rewards.Items;
			money = rewards.Money;
			pet = rewards.Pet;
		}
	}
}
