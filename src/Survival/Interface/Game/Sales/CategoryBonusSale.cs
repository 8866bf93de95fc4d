using System.Collections.Generic;

namespace Survival.Interface.Game.Sales
{
	/// <summary>
	/// A sale that adds a bonus to the packs of some shop categories.
	/// </summary>
	public class CategoryBonusSale : SaleBase
	{
		public List<CategoryBonusSaleParams> CategoriesSale = new List<CategoryBonusSaleParams>();
	}
}
