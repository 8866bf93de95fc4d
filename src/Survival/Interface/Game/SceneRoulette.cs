using UnityEngine;

namespace Survival.Interface.Game
{
	/// <summary>
	/// The gacha roulette UI scene.
	/// </summary>
	public class SceneRoulette : MonoBehaviour
	{
		public static SceneRoulette instance;

		public PanelRoulette panelRoulette;

		private void Awake()
		{
			instance = this;
		}
	}
}
