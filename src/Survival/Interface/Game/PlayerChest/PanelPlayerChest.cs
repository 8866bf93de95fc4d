using UnityEngine;

namespace Survival.Interface.Game.PlayerChest
{
	/// <summary>
	/// The chest window: the chest's items beside the inventory.
	/// </summary>
	public class PanelPlayerChest : MonoBehaviour
	{
		public void Init()
		{
			// FILL: listen for chest opening and show its DropBox items next to the inventory.
		}
	}
}
