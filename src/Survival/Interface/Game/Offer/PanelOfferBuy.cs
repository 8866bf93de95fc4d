using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// The offer window.
	/// </summary>
	public class PanelOfferBuy : MonoBehaviour
	{
		public static PanelOfferBuy Instance;

		private void Awake()
		{
			Instance = this;
		}

		/// <summary>Opens on the named offer, or on the current one when the name is empty.</summary>
		public void Show(string offerName)
		{
			Instance = this;
			gameObject.SetActive(true);
			// FILL: show the offer (OfferChecker.Instance) with its price (MyIAP) and a buy button
			// calling MyIAP.instance.Buy(offer.Name).
		}

		/// <summary>An offer was bought: refresh what is on offer.</summary>
		public void UpdateBuyOffer()
		{
			// FILL: drop bought one-time offers and refresh the window and buttons.
		}
	}
}
