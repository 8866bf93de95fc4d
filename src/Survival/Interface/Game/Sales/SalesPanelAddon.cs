using UnityEngine;

namespace Survival.Interface.Game.Sales
{
	/// <summary>
	/// The shop's banner for the running sale.
	/// </summary>
	public class SalesPanelAddon : MonoBehaviour
	{
		public void Init()
		{
			// FILL: show the running sale (SalesChecker.Instance.CurrentSale) and its time left.
		}
	}
}
