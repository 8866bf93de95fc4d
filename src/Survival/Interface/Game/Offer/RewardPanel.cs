using Survival.Incendent;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// Grants a purchase's rewards (items, money, pets) and shows them to the player.
	/// </summary>
	public class RewardPanel : MonoBehaviour
	{
		public static RewardPanel Instance;

		public void Init()
		{
			Instance = this;
		}

		/// <summary>
		/// Gives the rewards and shows them; paidWith is what the player paid in, from says where
		/// the purchase was made.
		/// </summary>
		public void Show(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money,
			ShopTemplateActionsPet[] pet, Currency paidWith, ActionEntityWhereFromShop from)
		{
			if (items != null)
			{
				foreach (ShopTemplateActionsItems i in items)
				{
					MyPlayer.instance.AddItem(PlayerItemsColection.ItemFoSave(i.name, i.amount), false);
				}
			}

			if (money != null)
			{
				foreach (ShopTemplateActionsMoney m in money)
				{
					if (m.currency == Currency.GOLD)
					{
						Balance.golds += m.amount;
					}
					else if (m.currency == Currency.SAPPHIRE)
					{
						Balance.crystalEgg += m.amount;
					}
				}
			}

			if (pet != null)
			{
				foreach (ShopTemplateActionsPet p in pet)
				{
					NPCTemplate npc = ParseObjects.instance.npcs.GetTemplateByName(p.name);
					if (npc == null)
					{
						continue;
					}
					if (MyPlayer.instance.petCollection.isTame(npc.name))
					{
						MyPlayer.instance.petCollection.BuyColor(npc.name, p.color);
					}
					else
					{
						MyPlayer.instance.petCollection.BuyPet(npc, p.color);
					}
				}
			}

			// FILL: show the granted rewards (RewardItemInfo entries) in this panel.
		}
	}
}
