using System.Collections.Generic;
using Survival.Incendent;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// Grants a purchase's rewards (items, money, pets) and shows them to the player, an entry
	/// (a clone of SceneOffer's RewardItemInfo) each under content.
	/// </summary>
	public class RewardPanel : MonoBehaviour
	{
		public static RewardPanel Instance;

		public Transform content;

		private List<RewardItemInfo> _entries = new List<RewardItemInfo>();
		private int _shown;

		/// <summary>Sets the panel up hidden and ready.</summary>
		public void Init()
		{
			Instance = this;
			gameObject.SetActive(false);
		}

		/// <summary>
		/// Gives the rewards and shows them; paidWith is what the player paid in, from says where
		/// the purchase was made.
		/// </summary>
		public void Show(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money,
			ShopTemplateActionsPet[] pet, Currency paidWith, ActionEntityWhereFromShop from)
		{
			_shown = 0;
			foreach (ShopTemplateActionsItems i in items)
			{
				MyPlayer.instance.AddItem(PlayerItemsColection.ItemFoSave(i.name, i.amount), false);
				ItemTemplate info = ParseObjects.instance.items.GetTemplate(i.name);
				AddEntry(info != null ? info.GetIcon() : null, i.amount);
			}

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
				AddEntry(MyLoad.GetIcon(m.currency), m.amount);
			}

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
				AddEntry(npc.GetIcon(), 1);
			}

			for (int i = _shown; i < _entries.Count; i++)
			{
				_entries[i].gameObject.SetActive(false);
			}
			gameObject.SetActive(true);
		}

		private void AddEntry(Sprite icon, int count)
		{
			if (_shown == _entries.Count)
			{
				RewardItemInfo entry = Instantiate(SceneOffer.Instance.RewardItemInfo);
				entry.name = "Item_" + _shown;
				entry.transform.SetParent(content);
				entry.transform.localScale = Vector3.one;
				_entries.Add(entry);
			}
			_entries[_shown++].Set(icon, count);
		}
	}
}
