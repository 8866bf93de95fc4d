/*
 * One colour swatch of the pet panel. Set fills it from one entry of npc.tame.colors: the skin
 * sprite, a selection mark, and the price while the colour is not yet bought. Click hands the
 * colour to panelPetTame.SetColor, which refreshes every swatch. UpdateColor moves only the mark,
 * and Hide frees the sprite and hides the swatch.
 */
using Survival.Interface.Game.Pet;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Pet
{
    public class PanelPetTameColor : MonoBehaviour
    {
        public PanelPetTame panelPetTame;

        public Image imgIcon;

        public Text textCost;

        public GameObject selectIcon;

        /// <summary>
        /// Ownership as read in the last Set. It is not refreshed by UpdateColor, so a purchase
        /// shows only after Set runs again.
        /// </summary>
        private bool isBuy;

        private NPCColorEnum color;

        /// <summary>
        /// colorIndex indexes npc.tame.colors and must be within its range. petColor decides which
        /// swatch shows the selection mark.
        /// </summary>
        public void Set(NPCTemplate npc, int colorIndex, NPCColorEnum petColor)
        {
            this.gameObject.SetActive(true);
            NPCTemplateTameColor tameColor = npc.tame.colors[colorIndex];
            this.color = tameColor.color;
            this.isBuy = MyPlayer.instance.petCollection.isBuyColor(npc.name, this.color);
            this.imgIcon.sprite = npc.GetColorSkin(tameColor.color);
            this.selectIcon.SetActive(this.color == petColor);
            if (!this.isBuy)
            {
                // The price text is shown only for an unbought colour.
                this.textCost.gameObject.SetActive(true);
                this.textCost.text = tameColor.cost.ToString();
            }
            else
            {
                this.textCost.gameObject.SetActive(false);
            }
        }

        public void UpdateColor(NPCColorEnum petColor)
        {
            this.selectIcon.SetActive(this.color == petColor);
        }

        public void Click()
        {
            this.panelPetTame.SetColor(this.color);
        }

        public void Hide()
        {
            // The sprite is cleared before the object is hidden, so the swatch holds no texture
            // while unused.
            this.imgIcon.sprite = null;
            this.gameObject.SetActive(false);
        }
    }
}
