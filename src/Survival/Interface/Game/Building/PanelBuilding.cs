using UnityEngine;

namespace Survival.Interface.Game.Building
{
	/// <summary>
	/// The build mode's controls: Place puts the bag's first building item where the player
	/// stands; a bed then offers to be the respawn point.
	/// </summary>
	public class PanelBuilding : MonoBehaviour
	{
		public void Place()
		{
			PlayerItemsTemplate item = MyPlayer.instance.items.GetItemType(WeaponType.Building);
			if (item == null)
			{
				return;
			}

			ItemTemplate info = item.itemInfo;
			MyPlayer.instance.DeleteItem(info.itemName, 1);
			Survival.Building.BuildBlock block = SceneIsland.instance.saveManager.AddBuilding(info, SceneIsland.instance.player.position);
			if (block != null && info.itemName == "Bed")
			{
				SceneController.instance.panelSavePosition.Show(block);
			}
		}
	}
}
