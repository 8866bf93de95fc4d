/*
 * Drives the crafting screen. It keeps the chosen recipe type, page and craft place, and passes
 * them to PanelCraftRecipe, which builds or reuses a page of recipe slots. When a slot is picked,
 * it sends the recipe to PanelCraftRecipeInfo and PanelCraftIngredients. The toggles in
 * toggleGroup map by index to RecipeCollection.types, and SetSelectType sets them from code with
 * UseToggle lowered, so their state is read only once. While enabled, it listens for item count
 * events and refreshes the visible page, the item info and the ingredient counts.
 */
using Survival.Interface.Game.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Craft
{
	public class PanelCraft : MonoBehaviour
	{
		public PanelCraftRecipe craftRecipe;
		public PanelCraftRecipeInfo craftRecipeInfo;
		public PanelCraftIngredients craftIngredients;
		public PanelCraftBuyItem craftBuyItem;

		/// <summary>
		/// Type currently shown; it matches one entry of RecipeCollection.types.
		/// </summary>
		public string selectType;
		public byte page;
		public Button btnNextPage;
		public Button btnPrevPage;
		public Button CraftButton;
		public Toggle[] toggleGroup;
		public GameObject[] GroupBack;
		/// <summary>
		/// SetSelectType lowers this while it sets the toggles, so ToogleOnValueChanged skips
		/// reading toggle state until every toggle holds its final value.
		/// </summary>
		private bool UseToggle = true;
		/// <summary>
		/// Empty means no craft place; any other value makes ShowPage hide the type toggles and
		/// show the place header.
		/// </summary>
		public string craft_place = string.Empty;

		private void Start ()
		{
			ToogleOnValueChanged();
			ShowPage();
		}

		private void OnDestroy ()
		{
		}

		private void OnEnable ()
		{
			// This listener is paired with RemoveListener in OnDisable, so a hidden panel does not
			// react to item count changes.
			Events.instance.AddListener<EventItemUpdateCount>(ActionItemUpdateCount);

			ToogleOnValueChanged();

			craftBuyItem.Hide();
		}

		private void OnDisable ()
		{
			Events.instance.RemoveListener<EventItemUpdateCount>(ActionItemUpdateCount);
			// On hide, the recipe data and unused resources are released; they are rebuilt on next
			// use.
			ParseObjects.instance.ClearRecipes();
			Resources.UnloadUnusedAssets();
		}

		private void ActionItemUpdateCount (EventItemUpdateCount arg)
		{
			UpdatePage();
		}

		public void ResetSelectType ()
		{
			craft_place = string.Empty;
			SetSelectType(RecipeCollection.types[0]);
		}

		public void ToogleOnValueChanged ()
		{
			if (UseToggle)
			{
				craftRecipeInfo.craftInfo.Hide();

				// Index i must line up across toggleGroup, GroupBack and RecipeCollection.types. A
				// null GroupBack entry has no backdrop to switch. If no toggle is on, selectType
				// keeps its previous value.
				for (int i = 0; i < toggleGroup.Length; i++)
				{
					if (toggleGroup[i].isOn)
					{
						selectType = RecipeCollection.types[i];
					}

					if (GroupBack[i] != null)
					{
						GroupBack[i].SetActive(toggleGroup[i].isOn);
					}
				}
			}
			// Any toggle change returns to the first page.
			page = 0;
			ShowPage();
		}

		public void SetCraftPlace (string place)
		{
			craft_place = place;
			SetSelectType(RecipeCollection.types[0]);
		}

		public void SetSelectType (string type, byte p = 0)
		{
			selectType = type;

			UseToggle = false;

			for (int i = 0; i < toggleGroup.Length; i++)
			{
				toggleGroup[i].isOn = RecipeCollection.types[i].CompareTo(selectType) == 0;
			}

			UseToggle = true;
			// This call resets page to 0 and shows it, so the requested page p is applied and
			// shown afterwards.
			ToogleOnValueChanged();
			page = p;
			ShowPage();
		}

		public void BtnPage (int value)
		{
			// value is cast to byte and the sum wraps, so -1 works: from page 1, 1 + 255 = 256,
			// which stores 0.
			page += (byte)value;
			ShowPage();
		}

		private void ShowPage ()
		{
			craftRecipe.ShowItems(craft_place, selectType, page);

			if (craft_place != string.Empty)
			{
				SceneOption.instance.panelOption.TogglesMenu.gameObject.SetActive(false);
				SceneOption.instance.panelOption.PlaceHeader.Show(craft_place);
			}
			else
			{
				SceneOption.instance.panelOption.TogglesMenu.gameObject.SetActive(true);
				SceneOption.instance.panelOption.PlaceHeader.Hide();
			}

			// The page buttons follow the first/last flags that PanelCraftRecipe copies from the
			// shown page.
			btnNextPage.interactable = !craftRecipe.isLast;
			btnPrevPage.interactable = !craftRecipe.isFirst;
		}

		public void SelectItem (RecipeTemplate recipe)
		{
			// A recipe tied to another craft place shows only its product with the place it needs,
			// and the ingredient list is cleared. Otherwise the full recipe and its ingredients
			// are shown.
			if (recipe.craft_place != string.Empty && craft_place != recipe.craft_place)
			{
				craftRecipeInfo.Show(ParseObjects.instance.items.GetTemplate(recipe.recipe_name));
				craftRecipeInfo.ShowNeedType();
				craftIngredients.SetTemplate(null);
			}
			else
			{
				craftRecipeInfo.HideInfo();
				craftRecipeInfo.Show(recipe);
				craftIngredients.SetTemplate(recipe);
			}
		}

		public void UpdatePage ()
		{
			craftRecipe.UpdatePage();
			craftRecipeInfo.UpdateCount();
			craftIngredients.UpdateMultiply();
		}

		public void FindRecipe (ItemTemplate itemTemplate)
		{
			// Runs when an ingredient is clicked. An item with no recipe shows its info, and a
			// recipe of a non-static type shows the place it needs. Otherwise the recipe is
			// located and selected.
			RecipeTemplate recipe = ParseObjects.instance.recipes.GetRecipe(itemTemplate.itemName);
			if (recipe == null)
			{
				craftRecipeInfo.Show(itemTemplate);
				craftRecipeInfo.ShowInfo();
				craftIngredients.SetTemplate(null);
			}
			else
			{
				if (!RecipeCollection.IsStaticTypes(recipe.type))
				{
					craftRecipeInfo.Show(itemTemplate);
					craftRecipeInfo.ShowNeedType();
					craftIngredients.SetTemplate(null);
				}
				else
				{
					// Searches pages 0 to 4 (up to 100 recipes at 20 per page) with no craft
					// place. Each probe builds and caches its page if it is missing. If nothing
					// matches, the view is left unchanged.
					for (byte p = 0; p < 5; p++)
					{
						if (craftRecipe.FindOnPage(string.Empty, recipe.type, p, recipe.recipe_name))
						{
							SetSelectType(recipe.type, p);
							craftRecipe.SelectOnPage(recipe.recipe_name);
							break;
						}
					}
				}
			}
		}

		public Transform GetWeaponToggleImage ()
		{
			// Returns the second child of the second toggle.
			return toggleGroup[1].transform.GetChild(1).transform;
		}
	}
}
