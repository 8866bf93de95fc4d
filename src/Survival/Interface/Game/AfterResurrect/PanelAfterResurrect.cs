/*
 * Post-resurrection panel that stays hidden once the player has chosen not to see it again. Hide
 * saves the toggle under a PlayerPrefs key that Show reads.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.AfterResurrect
{
    public class PanelAfterResurrect : MonoBehaviour
    {
        public Toggle toggleNotShow;

        public void Show()
        {
            // Defaults to false, so the panel keeps showing until Hide saves the toggle as on.
            bool notShow = PlayerPrefsX.GetBool("NotShowPanelAfterResurrect", false);
            if (notShow)
            {
                return;
            }

            gameObject.SetActive(true);
        }

        public void Hide()
        {
            PlayerPrefsX.SetBool("NotShowPanelAfterResurrect", toggleNotShow.isOn);
            gameObject.SetActive(false);
        }
    }
}
