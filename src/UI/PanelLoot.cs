using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loot window of a box or a killed animal: its LootItemIconTemplate entries (icons, by
/// position) report their toggles here.
/// </summary>
public class PanelLoot : MonoBehaviour
{
	public LootItemIconTemplate[] icons;

	/// <summary>Sets the panel up hidden and ready, when the UI scene starts.</summary>
	public void Init()
	{
		gameObject.SetActive(false);
	}

	/// <summary>The entry at position was toggled: its selection follows its toggle.</summary>
	public void CheckSlots(int position)
	{
		LootItemIconTemplate icon = icons[position];
		if (icon.GetComponent<Toggle>().isOn)
		{
			icon.SetOn();
		}
		else
		{
			icon.SetOff();
		}
	}
}
