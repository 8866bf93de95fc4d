/*
 * A slot in the new-game list. A click passes its id to PanelNewGame together with whether it
 * holds no save.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Menu
{
  public class PanelNewGameSlot : PanelMenuSlot
  {
    public PanelNewGame panelNewGame;
    public Text SlotNumber;

    private void Start()
    {
      SlotNumber.text = Localization.GetText("#SlotNumber") + " " + (id + 1);
    }
    
    public override void HideSlot()
    {
      base.HideSlot();
      // Unlike load slots, empty slots stay clickable so that a new game can start in them.
      SetBtn(true);
    }

    public override void ClickSlot() {
      if(panelNewGame != null) {
        panelNewGame.NewGame(id, data == null);
      }
    }
  }
}
