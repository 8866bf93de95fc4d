using UnityEngine;

namespace Survival.Interface.Game.Die
{
	/// <summary>
	/// The death screen with the respawn choices.
	/// </summary>
	public class PanelDie : MonoBehaviour
	{
		public void Init()
		{
			// FILL: listen for the player's death and show the screen (respawn at bed or spawn).
		}
	}
}
