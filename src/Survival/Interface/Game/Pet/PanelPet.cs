using UnityEngine;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The pet tab: an entry per tameable animal; selecting one shows its details (panelPetTame).
	/// </summary>
	public class PanelPet : MonoBehaviour
	{
		public PanelPetTame panelPetTame;
		public PanelPetTemplate[] templates = new PanelPetTemplate[0];

		private int _selectId = -1;

		// FILL: build the entries (PanelPetTemplate.Set, LoadImage) from the tameable npcs when
		// shown, and select the first.

		/// <summary>Marks the entry with that id selected and shows its pet.</summary>
		public void SelectSlot(int id)
		{
			_selectId = id;
			foreach (PanelPetTemplate t in templates)
			{
				t.Select(t.id == id);
				if (t.id == id && t.npc != null)
				{
					panelPetTame.Set(t.npc);
				}
			}
		}

		/// <summary>Refreshes every entry's status and the selected pet's details.</summary>
		public void UpdateChild()
		{
			foreach (PanelPetTemplate t in templates)
			{
				if (t.npc != null)
				{
					t.UpdateData();
				}
			}
			if (_selectId >= 0)
			{
				SelectSlot(_selectId);
			}
		}
	}
}
