/*
 * A loot-window cell that shows an item's icon, count and, when durability is positive, a
 * durability bar. Changing its toggle reports the cell's stored position to panelLoot.CheckSlots.
 */
using UnityEngine;
using UnityEngine.UI;

public class LootItemIconTemplate : MonoBehaviour
{
  public bool IsOn;
  public GameObject Selected;
  public Image Icon;
  public Slider Durability;
  public Text Count;
  private int position;

  public PanelLoot panelLoot;

  public void OnValueChange()
  {
    panelLoot.CheckSlots(this.position);
    
  }

  public void SetOn()
  {
    // The chained assignment turns the Toggle on, copies that value into IsOn and shows the
    // Selected marker, all in one statement.
    Selected.SetActive(IsOn = GetComponent<Toggle>().isOn = true);
  }

  public void SetOff()
  {
    Selected.SetActive(IsOn = GetComponent<Toggle>().isOn = false);
  }

  public void SetItem(Sprite icon, float durability, float maxDurability, int count, int pos)
  {
        this.position = pos;
        Icon.sprite = icon;
    // Durability at zero or below leaves the slider as it was. For example, 30 of 60 gives a value
    // of 0.5.
    if (durability > 0)
    {
      Durability.gameObject.SetActive(true);
      Durability.value = durability / maxDurability;
    }
    Count.text = count.ToString();
  }
}
