using UnityEngine;

namespace Survival.Interface.Game.PlayerChest
{
	/// <summary>
	/// The chest window: the chest's items beside the inventory.
	/// </summary>
	public class PanelPlayerChest : MonoBehaviour
	{
		/// <summary>Sets the panel up hidden and ready, when the UI scene starts.</summary>
		public void Init()
		{
			gameObject.SetActive(false);
		}
	}
}
