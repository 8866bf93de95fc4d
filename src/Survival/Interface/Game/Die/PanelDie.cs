using UnityEngine;

namespace Survival.Interface.Game.Die
{
	/// <summary>
	/// The death screen with the respawn choices.
	/// </summary>
	public class PanelDie : MonoBehaviour
	{
		/// <summary>Sets the panel up hidden and ready, when the UI scene starts.</summary>
		public void Init()
		{
			gameObject.SetActive(false);
		}
	}
}
