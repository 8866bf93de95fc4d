/*
 * A recipe slot on a page. It holds the recipe, shows its icon and the held count of the product,
 * and tells PanelCraft to select the recipe when its toggle turns on. Hiding the slot clears its
 * recipe so later updates skip it.
 */
using Survival.Interface.Game.Tutorial;
using UnityEngine;

namespace Survival.Interface.Game.Craft
{
	public class PanelCraftSlotTemplate : SlotTemplate
	{
		public PanelCraft panelcraft;
		public RecipeTemplate myItem;

		public void SetTemplate (RecipeTemplate val)
		{
			if (val == null)
			{
				HideIcon ();
				return;
			}
			myItem = val;
			SetToogleInteractable (true);
		}

		public void LoadImage ()
		{
			SetSprite (myItem.GetIcon ());
		}

		public void HideImage ()
		{
			imgIcon.sprite = null;
		}

		public void UpdateCount ()
		{
			if (myItem == null)
			{
				return;
			}

			SetSprite (myItem.GetIcon ());
			// Counts held items by the recipe name; zero hides the count.
			int count = MyPlayer.instance.items.GetItemCountByTemplateId (myItem.recipe_name);
			if (count > 0)
			{
				SetCount (count);
			}
			else
			{
				SetCount (false);
			}
		}
			
		public void BtnClick ()
		{
			// Acts only when the toggle turns on; turning it off does nothing.
			if (_thisToogle.isOn)
			{
				if (panelcraft != null && myItem != null)
				{
					if (MyPlayer.instance.tutorial.RopeQuestTutorialStep == RopeQuestTutorialStep.Progress)
					{
						// During the rope tutorial, selecting a slot first stops the looping craft
						// animation. SetChild may restart it when the ingredients are shown.
						SceneOption.instance.panelCraft.craftIngredients.StopCraftAnimation();
					}
					panelcraft.SelectItem (myItem);
				}
			}
		}

		public override void HideIcon ()
		{
			base.HideIcon ();
			SetToogleInteractable (false);
			// Clearing myItem makes UpdateCount and SelectOnPage skip this slot.
			myItem = null;
		}
	}
}
