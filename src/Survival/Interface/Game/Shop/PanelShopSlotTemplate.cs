using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
	/// <summary>
	/// One pack of the gold/sapphire shop, with its store price and a buy button.
	/// </summary>
	public class PanelShopSlotTemplate : MonoBehaviour
	{
		public PanelShopGold shopGold;
		public Image imgIcon;
		public Text textName;
		public Text textCost;

		private ShopTemplate _template;

		public void SetTemplate(ShopTemplate template)
		{
			_template = template;
			gameObject.SetActive(true);
			imgIcon.sprite = template.GetShopIcon();
			textName.text = template.GetName();
			textCost.text = MyIAP.instance.GetInfo(template.name);
		}

		public void Hide()
		{
			_template = null;
			imgIcon.sprite = null;
			gameObject.SetActive(false);
		}

		/// <summary>The buy button: buys the pack in the store.</summary>
		public void Buy()
		{
			if (_template != null)
			{
				shopGold.BuyItem(_template);
			}
		}
	}
}
