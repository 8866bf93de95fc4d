/*
 * Small purchase popup for one ingredient. ClickItem fills the icon, count and cost from the shop
 * entry and shows either a buy button or an add-gold prompt. Buying refreshes the craft panel so
 * the ingredient counts update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Craft
{
	public class PanelCraftBuyItem : MonoBehaviour
	{
		public Image itemIcon;
		public Text itemCount;
		public Text itemCost;
		public GameObject btnBuyItem;
		public GameObject btnAddGold;
		public GameObject textMoreGold;

		private ShopTemplate shopTemplate = null;

		public void ClickItem (string name, int needCount)
		{
			// shopTemplate is kept for BuyItem, so a ClickItem must come before any BuyItem.
			shopTemplate = ParseObjects.instance.shop.GetTemplateWithItemCount (name, needCount);
			itemIcon.sprite = shopTemplate.GetIcon ();
			itemCount.text = "x " + shopTemplate.GetCount ();
			itemCost.text = shopTemplate.cost.ToString ();

			// A cost equal to the balance still counts as affordable.
			if (shopTemplate.cost <= Balance.golds)
			{
				btnBuyItem.SetActive (true);
				btnAddGold.SetActive (false);
				textMoreGold.SetActive (false);
			}
			else
			{
				btnBuyItem.SetActive (false);
				btnAddGold.SetActive (true);
				textMoreGold.SetActive (true);
			}

			Show ();
		}

		public void BuyItem ()
		{
			SceneOption.instance.panelShop.BuyItem (shopTemplate, "Craft");
			// Refresh after buying so the counts and craft buttons reflect the new stock.
			SceneOption.instance.panelCraft.UpdatePage ();
			Hide ();
		}

		public void AddGold ()
		{
			SceneOption.instance.panelShop.AddGold ();
			Hide ();
		}

		public void Show ()
		{
			gameObject.SetActive (true);
		}

		public void Hide ()
		{
			gameObject.SetActive (false);
		}
	}
}
