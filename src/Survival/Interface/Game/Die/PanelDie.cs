using Survival.Save;
using UnityEngine;

namespace Survival.Interface.Game.Die
{
	/// <summary>
	/// The death screen: the player comes back at the bed or the region's spawn point, and what
	/// was carried stays in a box where the player died.
	/// </summary>
	public class PanelDie : MonoBehaviour
	{
		/// <summary>Sets the panel up hidden and ready, when the UI scene starts.</summary>
		public void Init()
		{
			gameObject.SetActive(false);
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		/// <summary>The respawn button: back to life, then the after-resurrect notice.</summary>
		public void Respawn()
		{
			MyPlayer player = MyPlayer.instance;
			SaveTemp temp = ParseObjects.instance.Temp;
			temp.diePosition = SceneIsland.instance.player.position;
			temp.dieRegion = SceneIsland.instance.Region;
			player.DropAll();
			player.statistic.Deads++;
			player.stats.SetStatValue(StatEnum.HP, player.stats.GetStatValue(StatEnum.MAX_HP));
			player.stats.SetStatValue(StatEnum.FOOD, player.stats.GetStatValue(StatEnum.MAX_FOOD));
			SceneIsland.instance.saveManager.SetPlayerOnBedPosition();
			gameObject.SetActive(false);
			SceneController.instance.panelAfterResurrect.Show();
		}
	}
}
