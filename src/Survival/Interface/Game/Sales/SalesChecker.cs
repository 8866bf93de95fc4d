using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game.Sales
{
	/// <summary>
	/// Keeps the running sale and prices shop entries with it. The sale is the category bonus set
	/// up in BonusCategories; none runs while that is empty.
	/// </summary>
	public class SalesChecker : MonoBehaviour
	{
		public static SalesChecker Instance;

		public CurrentSale CurrentSale = new CurrentSale();

		public List<CategoryBonusSaleParams> BonusCategories = new List<CategoryBonusSaleParams>();

		/// <summary>Starts the sale once the UI has loaded.</summary>
		public void Init()
		{
			Instance = this;
			CurrentSale.ActiveSale = BonusCategories.Count > 0
				? new CategoryBonusSale { CategoriesSale = BonusCategories }
				: null;
		}

		/// <summary>
		/// The gold price of a shop entry under the running sale (sales change amounts, not
		/// prices), and the extra units of its items that a bonus on its category adds.
		/// </summary>
		public void GetCurrentCostAmount(ShopTemplate template, out int cost, out int amount)
		{
			cost = (int)template.cost;
			amount = 0;
			CategoryBonusSale sale;
			if (CastHelper.Cast(CurrentSale.ActiveSale, out sale))
			{
				CategoryBonusSaleParams p = sale.CategoriesSale.Find(c => c.SaleCategory == template.Category);
				if (p != null)
				{
					amount = Mathf.FloorToInt(template.GetCount() * p.SaleQuantityCoef) - template.GetCount();
				}
			}
		}
	}
}
