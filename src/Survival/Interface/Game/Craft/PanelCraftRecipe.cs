/*
 * Builds and caches recipe pages. Each page is cloned from a template and keyed by craft place,
 * type and page number, and ShowItems activates only the page for the current key. A page takes up
 * to 20 recipes from the list ParseObjects returns for its place and type. The shown page's
 * first/last flags are copied here for the page buttons. FindOnPage can build pages without
 * showing them, so PanelCraft can search before switching.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Craft
{
	public class PanelCraftRecipe : MonoBehaviour
	{
		private const byte ITEM_ON_PAGE = 20;
		public RectTransform panelCraftPageTemplate;
		public bool isFirst = false;
		public bool isLast = false;

		private string selectType;
		private byte page;
		private string key;
		private string craft_place = string.Empty;
		/// <summary>
		/// Pages stay cached by key for the life of this object.
		/// </summary>
		private Dictionary<string, PanelCraftPage> dict = new Dictionary<string, PanelCraftPage>();

		public void ShowItems (string craft_place, string selectType, byte page)
		{
			this.craft_place = craft_place;
			this.selectType = selectType;
			this.page = page;
			// The key joins place, type and page number as text, so with no place, page 2 gives
			// the type name followed by "2".
			key = this.craft_place + this.selectType + this.page;
		
			if (!dict.ContainsKey (key))
			{
				CreateNewPage (this.craft_place, this.selectType, this.page, key);
			}

			ShowPage ();
		}

		private void ShowPage ()
		{
			foreach (string str in dict.Keys)
			{
				dict[str].SetActive (str.CompareTo (key) == 0);
			}
				
			// Requires dict[key] to exist, which ShowItems ensures before this call.
			isFirst = dict[key].isFirst;
			isLast = dict[key].isLast;
		}

		public bool FindOnPage (string craft_place, string selectType, byte page, string recipe_name)
		{
			string targetKey = craft_place + selectType + page;

			if (!dict.ContainsKey (targetKey))
			{
				CreateNewPage (craft_place, selectType, page, targetKey);
			}
				
			return dict[targetKey].FindOnPage (recipe_name);
		}

		public void SelectOnPage (string recipe_name)
		{
			// Acts on the current key, so call it after ShowItems for the page that holds the
			// recipe.
			dict[key].SelectOnPage (recipe_name);
		}

		private void CreateNewPage (string craft_place, string selectType, byte page, string key)
		{
			List<RecipeTemplate> items = new List<RecipeTemplate> ();
				
			List<RecipeTemplate> selectItems = ParseObjects.instance.recipes.GetRecipeTemplate (craft_place, selectType);

			// Example with 45 recipes: page 1 takes indices 20 to 39 and is not last; page 2 takes
			// 40 to 44 and is last, since 45 <= 60. A page past the end gets a negative count and
			// no items.
			int start = page * ITEM_ON_PAGE;
			int count = Mathf.Min (start + ITEM_ON_PAGE, selectItems.Count);
			count -= start;

			for (int i = 0, j = start; i < count; i++, j++)
			{
				items.Add (selectItems [j]);
			}

			GameObject panel = Instantiate (panelCraftPageTemplate.gameObject);
			panel.name = key;
			RectTransform panelRT = panel.GetComponent<RectTransform> ();
			// The clone sits beside the template under the same parent, with the template's scale,
			// size and position.
			panelRT.SetParent (panelCraftPageTemplate.transform.parent);
			panelRT.localScale = panelCraftPageTemplate.localScale;
			panelRT.sizeDelta = panelCraftPageTemplate.sizeDelta;
			panelRT.anchoredPosition = panelCraftPageTemplate.anchoredPosition;

			PanelCraftPage craftPage = panel.GetComponent<PanelCraftPage> ();
			bool first = (page == 0);
			bool last = ((selectItems.Count <= ((page * ITEM_ON_PAGE) + ITEM_ON_PAGE)));
			craftPage.SetSelectItem (items, first, last, craft_place);

			dict.Add (key, craftPage);
		}

		public void UpdatePage ()
		{
			dict[key].UpdateItem ();
		}
	}
}
