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

	/// <summary>
	/// Opens the window on a box: one entry per stack (clones of the first past the built ones),
	/// none selected; no box leaves it closed.
	/// </summary>
	public void Show(DropBox box)
	{
		if (box == null)
		{
			return;
		}
		gameObject.SetActive(true);
		for (int i = icons.Length; i < box.items.Count; i++)
		{
			LootItemIconTemplate icon = Instantiate(icons[0]);
			icon.name = "Loot_" + i;
			icon.transform.SetParent(icons[0].transform.parent);
			System.Array.Resize(ref icons, i + 1);
			icons[i] = icon;
		}
		for (int i = 0; i < icons.Length; i++)
		{
			PlayerItemsTemplate item = i < box.items.Count ? box.items[i] : null;
			icons[i].gameObject.SetActive(item != null && item.itemInfo != null);
			if (icons[i].gameObject.activeSelf)
			{
				icons[i].Durability.gameObject.SetActive(false);
				icons[i].SetItem(item.itemInfo.GetIcon(), item.itemDurability, item.itemInfo.durability, item.itemCount, i);
				icons[i].SetOff();
			}
		}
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
