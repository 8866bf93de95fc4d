/*
 * Fills in a pet's localized name and description text, then shows the page; Hide only deactivates
 * it.
 */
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
			textName.text = npc.GetNameLocalization();
			// Looked up by the raw npc name, which DinoBase caches until its Clear runs.
			textInfo.text = DinoBase.GetInfo(npc.name);
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
