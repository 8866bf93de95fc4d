using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The description page of a pet.
	/// </summary>
	public class PanelPetInfo : MonoBehaviour
	{
		public Text textName;
		public Text textInfo;

		public void Show(NPCTemplate npc)
		{
			if (textName != null)
			{
				textName.text = npc.GetNameLocalization();
			}
			// FILL: the pet's description text (DinoBase) into textInfo.
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
