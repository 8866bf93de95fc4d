/*
 * Base for the menu's save-slot buttons. Each time a slot is enabled, it reads its save from disk
 * and shows either the play time or an empty-slot look. Subclasses override HideSlot and ClickSlot
 * to decide whether empty slots stay clickable and what a click does.
 */
using UnityEngine;
using UnityEngine.UI;
using TimeSpan = System.TimeSpan;

namespace Survival.Interface.Menu
{
  public class PanelMenuSlot : MonoBehaviour
  {
    public int id;
    public GameObject panelLine;
    public Text textSaveTime;
    public Text textNotEnable;
    public GameObject SlotTextContainer;
    private Button _thisBtn;
    protected SaveLoad data;

    public virtual void OnEnable()
    {
      SaveController.LoadFromDisk(id, out data);
      UpdateSlot();
    }

    public virtual void UpdateSlot()
    {
      if (data != null)
        SetSlot();
      else
        HideSlot();
    }

    public virtual void SetSlot()
    {
      SetBtn(true);
      SetLine(true);
      textNotEnable.enabled = false;
      textSaveTime.enabled = true;
      // Play time is in seconds and printed as a TimeSpan, so 3725 shows as 01:02:05.
      textSaveTime.text = TimeSpan.FromSeconds(data.GetStatisticTime()).ToString();
      SlotTextContainer.SetActive(true);
    }

    public virtual void HideSlot()
    {
      SetLine(false);
      textNotEnable.enabled = true;
      textSaveTime.enabled = false;
      // Hiding also drops the loaded data, so a slot that looks empty also acts empty, for example
      // in PanelNewGameSlot's null check.
      data = null;
      SlotTextContainer.SetActive(false);
    }

    public virtual void SetBtn(bool value)
    {
      // The Button is looked up on first use, and a slot without one is left unchanged.
      if(_thisBtn == null)
        _thisBtn = GetComponent<Button>();
      if(_thisBtn != null)
        _thisBtn.interactable = value;
    }

    public virtual void SetLine(bool value)
    {
      if(panelLine != null)
        panelLine.SetActive(value);
    }

    public virtual void ClickSlot()
    {
    }
  }
}
