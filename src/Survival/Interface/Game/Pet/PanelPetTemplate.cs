/*
 * One entry in the pet list. Set stores its slot id and pet, LoadImage and HideImage load and free
 * the icon, and UpdateData writes the name and a status icon from the player's pet collection.
 * Click reports the id to panelPet.SelectSlot, and Select shows or hides the highlight. The status
 * checks run in a fixed order and the first match wins: not tamed, then dead, then called, then
 * alive. A tamed pet that is dead therefore shows the dead icon even if it is the called one.
 */
using Survival.Interface.Game;
using Survival.Interface.Game.Pet;
using Survival.Interface.Game.Player;
using Survival.Interface.Game.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Pet
{
    public class PanelPetTemplate : MonoBehaviour
    {
        public PanelPet panelPet;

        public Image imgIcon;

        public Image imgStatus;

        public Text txtName;

        public GameObject objSelect;

        public Sprite spNotTame;

        public Sprite spAlive;

        public Sprite spDie;

        public Sprite spCall;

        /// <summary>
        /// The slot index handed back to panelPet.SelectSlot on click.
        /// </summary>
        public int id;

        public NPCTemplate npc;

        public void Set(int id, NPCTemplate npc)
        {
            this.id = id;
            this.npc = npc;
        }

        public void LoadImage()
        {
            this.imgIcon.sprite = npc.GetIcon();
        }

        public void HideImage()
        {
            this.imgIcon.sprite = null;
        }

        public void UpdateData()
        {
            this.txtName.text = npc.GetNameLocalization();
            if (!MyPlayer.instance.petCollection.isTame(npc.name))
            {
                this.imgStatus.sprite = spNotTame;
            }
            else if (MyPlayer.instance.petCollection.isDie(npc.name))
            {
                this.imgStatus.sprite = spDie;
            }
            else if (MyPlayer.instance.pet.id == npc.npc_id)
            {
                this.imgStatus.sprite = spCall;
            }
            else
            {
                this.imgStatus.sprite = spAlive;
            }
        }

        public void Click()
        {
            // At the SelectGalimim tutorial step, choosing "Dodo" advances the tutorial before the
            // slot is selected.
            if (MyPlayer.instance.tutorial.DinoQuestTutorialStep == DinoQuestTutorialStep.SelectGalimim &&
                npc.name == "Dodo")
            {
                SceneTutorial.instance.tutorialController.NextStepDino();
            }

            this.panelPet.SelectSlot(this.id);
        }

        public void Select(bool value)
        {
            this.objSelect.SetActive(value);
        }
    }
}
