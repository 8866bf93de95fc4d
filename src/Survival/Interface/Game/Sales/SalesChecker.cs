using UnityEngine;

namespace Survival.Interface.Game.Sales
{
	/// <summary>
	/// Keeps track of the running sale and prices shop entries with it.
	/// </summary>
	public class SalesChecker : MonoBehaviour
	{
		public static SalesChecker Instance;

		public CurrentSale CurrentSale = new CurrentSale();

		private void Awake()
		{
			Instance = this;
		}

		/// <summary>Starts checking for sales once the UI has loaded.</summary>
		public void Init()
		{
			Instance = this;
			// FILL: pick the running sale (by network time and the sales data) into
			// CurrentSale.ActiveSale and re-check it over time.
		}

		/// <summary>
		/// The gold price of a shop entry under the running sale, and the extra units of each item
		/// the sale adds.
		/// </summary>
		public void GetCurrentCostAmount(ShopTemplate template, out int cost, out int amount)
		{
			cost = (int)template.cost;
			amount = 0;
			// FILL: apply a running sale's discount or bonus to cost and amount.
		}
	}
}
