/*
 * Fills the cost row of the pet panel: the icon of the item needed, owned over needed, and a
 * status label. An untamed pet needs tame.count and a tamed one needs resurrect.count, so a count
 * of 2 against 5 reads "2/5" and shows the #Get label. When enough items are owned, the label
 * shows #Tame or #RessurectDino instead. Hide clears only the icon sprite.
 */
using Survival.Interface.Game.Pet;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Pet
{
    public class PanelPetTameBuy : MonoBehaviour
    {
        public Text textStatus;

        public Text textCount;

        public Image iconItem;

        public void Set(NPCTemplate npc)
        {
            bool isTame = MyPlayer.instance.petCollection.isTame(npc.name);
            string item = npc.tame.item;
            ItemTemplate itemTemplate = ParseObjects.instance.items.GetTemplate(item);
            // An item name with no template leaves the icon empty.
            iconItem.sprite = (itemTemplate == null) ? null : itemTemplate.GetIcon();
            int itemCount = MyPlayer.instance.items.GetItemCountByTemplateId(item);
            int needCount = (!isTame) ? npc.tame.count : npc.tame.resurrect;
            textCount.text = string.Format("{0}/{1}", itemCount, needCount);
            if (itemCount < needCount)
            {
                textStatus.text = Localization.GetText("#Get");
            }
            else
            {
                textStatus.text = ((!isTame) ? Localization.GetText("#Tame") : Localization.GetText("#RessurectDino"));
            }
        }

        public void Hide()
        {
            iconItem.sprite = null;
        }
    }
}
