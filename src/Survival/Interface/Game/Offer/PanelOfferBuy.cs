using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// The offer window: an offer's name and a buy button.
	/// </summary>
	public class PanelOfferBuy : MonoBehaviour
	{
		public static PanelOfferBuy Instance;

		public Text textName;

		private Offer _offer;

		private void Awake()
		{
			Instance = this;
		}

		/// <summary>Opens on the named offer, or on the first one when the name is empty.</summary>
		public void Show(string offerName)
		{
			OfferChecker checker = OfferChecker.Instance;
			_offer = string.IsNullOrEmpty(offerName)
				? (checker.Offers.Count > 0 ? checker.Offers[0] : null)
				: checker.GetOffer(offerName);
			if (_offer == null)
			{
				return;
			}
			textName.text = Localization.GetText(_offer.Name);
			gameObject.SetActive(true);
		}

		/// <summary>The buy button: buys the shown offer in the store.</summary>
		public void Buy()
		{
			if (_offer != null)
			{
				MyIAP.SetPlace("Offer");
				MyIAP.instance.Buy(_offer.Name);
			}
		}

		/// <summary>An offer was bought: the window closes.</summary>
		public void UpdateBuyOffer()
		{
			gameObject.SetActive(false);
		}
	}
}
