using System;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// Items, money and pets that an offer grants.
	/// </summary>
	[Serializable]
	public class OfferRewards
	{
		public ShopTemplateActionsItems[] Items = new ShopTemplateActionsItems[0];
		public ShopTemplateActionsMoney[] Money = new ShopTemplateActionsMoney[0];
		public ShopTemplateActionsPet[] Pet = new ShopTemplateActionsPet[0];
	}
}
