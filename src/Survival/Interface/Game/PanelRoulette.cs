using UnityEngine;

namespace Survival.Interface.Game
{
	/// <summary>
	/// The gacha roulette: 0 spins for gold, 1 for sapphires.
	/// </summary>
	public class PanelRoulette : MonoBehaviour
	{
		public void Show(int rouletteId)
		{
			gameObject.SetActive(true);
			// FILL: set up roulette rouletteId (prizes, price) and let the player spin it.
		}
	}
}
