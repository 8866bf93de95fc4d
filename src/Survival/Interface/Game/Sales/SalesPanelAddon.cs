using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Sales
{
	/// <summary>
	/// The shop's banner for the running sale: each category's bonus, e.g. "GOLD +50%".
	/// </summary>
	public class SalesPanelAddon : MonoBehaviour
	{
		public GameObject panelSale;
		public Text textSale;

		/// <summary>Starts hidden: the sale is known only once the UI has loaded.</summary>
		public void Init()
		{
			panelSale.SetActive(false);
		}

		private void OnEnable()
		{
			CategoryBonusSale sale = null;
			if (SalesChecker.Instance != null)
			{
				CastHelper.Cast(SalesChecker.Instance.CurrentSale.ActiveSale, out sale);
			}
			panelSale.SetActive(sale != null);
			if (sale != null)
			{
				textSale.text = string.Empty;
				foreach (CategoryBonusSaleParams p in sale.CategoriesSale)
				{
					textSale.text += p.SaleCategory + " +" + Mathf.RoundToInt((p.SaleQuantityCoef - 1f) * 100f) + "%\n";
				}
			}
		}
	}
}
