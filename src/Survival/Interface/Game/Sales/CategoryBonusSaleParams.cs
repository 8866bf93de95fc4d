using System;

namespace Survival.Interface.Game.Sales
{
	/// <summary>
	/// The bonus of one category: pack amounts are multiplied by SaleQuantityCoef (1.5 gives 50%
	/// more).
	/// </summary>
	[Serializable]
	public class CategoryBonusSaleParams
	{
		public ShopCategory SaleCategory;
		public float SaleQuantityCoef = 1f;
	}
}
