using System.Collections.Generic;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The pet tab: an entry per tameable animal; selecting one shows its details (panelPetTame).
	/// </summary>
	public class PanelPet : FillScrollBox
	{
		public PanelPetTame panelPetTame;

		private List<PanelPetTemplate> _templates = new List<PanelPetTemplate>();
		private int _selectId = -1;

		/// <summary>Builds the entries with their icons and selects the first, or the last selected.</summary>
		private void OnEnable()
		{
			List<NPCTemplate> npcs = ParseObjects.instance.npcs.NPCs.FindAll(n => n.tame != null);
			itemCountAll = itemCountFill = npcs.Count;
			FillItems(0);
			_templates.Clear();
			for (int i = 0; i < npcs.Count; i++)
			{
				PanelPetTemplate t = childObject[i].GetComponent<PanelPetTemplate>();
				t.Set(i, npcs[i]);
				t.LoadImage();
				_templates.Add(t);
			}
			if (_selectId < 0 || _selectId >= npcs.Count)
			{
				_selectId = npcs.Count > 0 ? 0 : -1;
			}
			UpdateChild();
		}

		private void OnDisable()
		{
			foreach (PanelPetTemplate t in _templates)
			{
				t.HideImage();
			}
		}

		/// <summary>Marks the entry with that id selected and shows its pet.</summary>
		public void SelectSlot(int id)
		{
			_selectId = id;
			foreach (PanelPetTemplate t in _templates)
			{
				t.Select(t.id == id);
				if (t.id == id)
				{
					panelPetTame.Set(t.npc);
				}
			}
		}

		/// <summary>Refreshes every entry's status and the selected pet's details.</summary>
		public void UpdateChild()
		{
			foreach (PanelPetTemplate t in _templates)
			{
				t.UpdateData();
			}
			if (_selectId >= 0)
			{
				SelectSlot(_selectId);
			}
		}
	}
}
