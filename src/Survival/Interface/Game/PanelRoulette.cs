using UnityEngine;

namespace Survival.Interface.Game
{
	/// <summary>
	/// The gacha roulette: 0 spins for gold, 1 for sapphires; roulettes holds the page of each.
	/// </summary>
	public class PanelRoulette : MonoBehaviour
	{
		public GameObject[] roulettes;

		/// <summary>Opens the panel on the roulette rouletteId.</summary>
		public void Show(int rouletteId)
		{
			gameObject.SetActive(true);
			for (int i = 0; i < roulettes.Length; i++)
			{
				roulettes[i].SetActive(i == rouletteId);
			}
		}
	}
}
