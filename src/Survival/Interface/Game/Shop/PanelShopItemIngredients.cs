/*
 * Lists a shop template's item entries as rows, reusing pooled clones of a template row.
 * SetTemplate shows the panel and calls SetChild. SetChild sizes the content at a fixed 50 units
 * per row, fills the first rows and hides the rest. Hide turns the select panel's info view back
 * on before hiding itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopItemIngredients : MonoBehaviour
    {
        public PanelShopItemSelect panelShopItemSelect;

        private const float TemplateHight = 50f;
        public RectTransform panelContentRectTransform;
        public RectTransform panelTemplateRectTransform;

        ShopTemplate selectTemplate;

        List<PanelShopItemIngredientTemplate> childObject = new List<PanelShopItemIngredientTemplate>();


        public void SetTemplate(ShopTemplate template)
        {
            gameObject.SetActive(true);
            selectTemplate = template;
            SetChild();
        }

        public void Hide()
        {
            panelShopItemSelect.panelInfo.SetActive(true);
            gameObject.SetActive(false);
        }

        private void SetChild()
        {
            // A null template gives zero rows, so every pooled row is hidden. Three items give a
            // content height of 150.
            int count = selectTemplate != null ? selectTemplate.items.Length : 0;
            panelContentRectTransform.sizeDelta = new Vector2(panelContentRectTransform.sizeDelta.x, TemplateHight * count);
            
            for (int i = 0; i < count; i++)
            {
                GetChild(i).SetIngredient(selectTemplate.items[i]);
            }

            for (int i = count; i < childObject.Count; i++)
            {
                GetChild(i).Hide();
            }
        }

        PanelShopItemIngredientTemplate GetChild(int i)
        {
            // Grows the pool by cloning the template until index i exists. Rows are reused later
            // and never destroyed.
            while (i >= childObject.Count)
            {
                var clone = Instantiate(panelTemplateRectTransform.gameObject);
                RectTransform cloneRectTransform = clone.GetComponent<RectTransform>();
                clone.SetActive(true);
                clone.name = "Item_" + i;
                cloneRectTransform.SetParent(panelContentRectTransform);

                // Resets the scale that SetParent would otherwise adjust to keep world scale.
                clone.transform.localScale = Vector3.one;
                childObject.Add(clone.GetComponent<PanelShopItemIngredientTemplate>());
            }

            return childObject[i];
        }
    }
}
