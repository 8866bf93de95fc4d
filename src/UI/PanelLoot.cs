using UnityEngine;

/// <summary>
/// The loot window of a box or a killed animal: LootItemIconTemplate entries report their toggles
/// here.
/// </summary>
public class PanelLoot : MonoBehaviour
{
	/// <summary>Sets the panel up once, when the UI scene starts.</summary>
	public void Init()
	{
		// FILL: subscribe to the open-loot event and fill the entries from the box's items.
	}

	/// <summary>The entry at position was toggled: select or take it.</summary>
	public void CheckSlots(int position)
	{
		// FILL: keep the selection in step with the entries' toggles (take the selected items).
	}
}
