/*
 * Opens and closes the load-game panel. Closing also runs HideSlot on every slot, which resets
 * each slot's display and drops its loaded data.
 */
using Survival.Interface.Menu;
using UnityEngine;

namespace Survival.Interface.Menu
{
    public class PanelLoad : MonoBehaviour
    {
        public PanelMenuSlot[] slots;

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
            foreach (PanelMenuSlot slot in slots)
                slot.HideSlot();
        }
    }
}
