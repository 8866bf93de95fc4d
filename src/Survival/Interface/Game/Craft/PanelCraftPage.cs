/*
 * One page of up to 20 recipe slots, built from the slot components under its own transform.
 * PanelCraftRecipe gives it a slice of recipes and its first/last flags. It fades slots whose
 * recipe belongs to another craft place and refreshes the held counts. During the rope and bonfire
 * tutorial steps, it highlights the matching slot. Enabling the page resets the selection to its
 * first slot.
 */
using DG.Tweening;
using System.Collections.Generic;
using Survival.Interface.Game.Tutorial;
using UnityEngine;

namespace Survival.Interface.Game.Craft
{
	public class PanelCraftPage : MonoBehaviour
	{
		/// <summary>
		/// Slot components cached by child index; GetChildObject fills this lazily.
		/// </summary>
		private Dictionary<byte, PanelCraftSlotTemplate> childDict = new Dictionary<byte, PanelCraftSlotTemplate>();
		public bool isFirst =  false;
		public bool isLast = false;
		private List<RecipeTemplate> selectItems = new List<RecipeTemplate>();

		public void OnEnable()
		{
			foreach (byte child in childDict.Keys)
			{
				childDict[child].SetToogleIsOn(false);
			}
			// Slot 0 must already be cached, which SetItem does for any page with at least one
			// child.
			childDict[0].SetToogleIsOn(true);
			UpdateItem();
		}

		public void OnDisable()
		{
			foreach (byte child in childDict.Keys)
			{
				childDict[child].HideImage();
			}
		}

		public void SetActive(bool value)
		{
			gameObject.SetActive(value);

			if (value)
			{
				// An empty page also hides the recipe info and ingredient panels, so no earlier
				// recipe stays on screen.
				if (selectItems.Count < 1)
				{
					SceneOption.instance.panelCraft.craftRecipeInfo.gameObject.SetActive(false);
					SceneOption.instance.panelCraft.craftIngredients.gameObject.SetActive(false);
				}
				else 
				{
					SceneOption.instance.panelCraft.craftRecipeInfo.gameObject.SetActive(true);
					SceneOption.instance.panelCraft.craftIngredients.gameObject.SetActive(true);
				}
			}
		}

		public void SetSelectItem(List<RecipeTemplate> listItems, bool first, bool last, string craftPlace)
		{
			isFirst = first;
			isLast = last;
			selectItems = listItems;
			SetItem(craftPlace);
		}

		public void SetItem(string craftPlace)
		{
			// Walks every child slot, not just those with recipes, so the leftover slots are
			// hidden.
			byte length = (byte)transform.childCount;
			byte recipeCount = (byte)selectItems.Count;

			for (byte i = 0; i < length; i++)
			{
				PanelCraftSlotTemplate template = GetChildObject(i);

				if (i < recipeCount)
				{
					template.SetTemplate(selectItems[i]);
					if (selectItems[i].craft_place == craftPlace)
					{
						// Recipes for the given craft place show fully, and others fade to 0.2
						// over half a second. SetUpdate(true) runs the tween independent of time
						// scale.
						template.imgIcon.DOFade(1.0f, 0.5f).SetUpdate(true);
					}
					else
					{
						template.imgIcon.DOFade(0.2f, 0.5f).SetUpdate(true);
					}
				}
				else
				{
					template.HideIcon();
				}
			}
		}

		public void UpdateItem ()
		{
			byte length = (byte)selectItems.Count;

			for (byte i = 0; i < length; i++)
			{
				PanelCraftSlotTemplate template = GetChildObject (i);
				template.UpdateCount ();

				// While their quest step is active, the rope slot glows and the bonfire slot
				// shakes.
				if (MyPlayer.instance.tutorial.RopeQuestTutorialStep == RopeQuestTutorialStep.Progress && template.myItem.recipe_name == "Rope")
				{
					SceneTutorial.instance.tutorialController.ResetStepValues();
					SceneTutorial.instance.tutorialController.GlowEffect(template.imgIcon.transform, GlowTarget.Rope);
				}
				if (MyPlayer.instance.tutorial.BonfireQuestTutorialStep == BonfireQuestTutorialStep.Sequence01 && template.myItem.recipe_name == "Bonfire")
				{
					SceneTutorial.instance.tutorialController.ResetStepValues();
					SceneTutorial.instance.tutorialController.ShakeEffect(template.imgIcon.transform, false, true);
				}
			}
		}

		public bool FindOnPage(string recipe_name)
		{
			// Matches by exact recipe name, only within this page's slice.
			return selectItems.Find((RecipeTemplate r) => r.recipe_name.CompareTo(recipe_name) == 0) != null;
		}

		public void SelectOnPage (string recipe_name)
		{
			foreach (byte child in childDict.Keys)
			{
				PanelCraftSlotTemplate template = childDict[child];
				// Slots hidden by HideIcon have no item and are skipped.
				if (template != null && template.myItem != null && template.myItem.recipe_name.CompareTo(recipe_name) == 0)
				{
					template.SetToogleIsOn (true);
				}
			}
		}

		private PanelCraftSlotTemplate GetChildObject (byte i)
		{
			if (!childDict.ContainsKey (i))
			{
				childDict.Add (i, transform.GetChild (i).GetComponent<PanelCraftSlotTemplate> ());
			}
			return childDict [i];
		}
	}
}
