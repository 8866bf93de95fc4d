/*
 * Item tab of the shop. Category toggles choose a ShopCategory, and SetChild hands the ITEM
 * templates of that category to panelSelectItem. On enable, the panel shows the add-coin button
 * and takes its category from the active toggle. SelectItem switches to a template's category and
 * selects that template. Buy spends gold: it reads the sale-adjusted cost and amount, and stops if
 * gold is short or the inventory cannot take the items. Only then does it deduct gold and show the
 * rewards.
 */
using System.Collections.Generic;
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopItem : MonoBehaviour
    {
        public PanelShop panelShop;
        public GameObject panelInventoryIsFull;
        public Toggle[] toggleGroup;
        public PanelShopItemSelect panelSelectItem;
        public GameObject btnAddCoin;

        private ShopCategory _category;
        #region Category dic

        /// <summary>
        /// The two maps mirror each other and pair toggle indices 0 to 4 with categories. An index
        /// or category outside them throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, ShopCategory> _shopIntToCategories = new Dictionary<int, ShopCategory>()
            {{0,ShopCategory.Resources},{1,ShopCategory.Instruments},{2,ShopCategory.Weapons},{3,ShopCategory.Clothes},{4,ShopCategory.Buildings}};

        private Dictionary<ShopCategory, int> _shopCategoriesToInt = new Dictionary<ShopCategory, int>()
            {{ShopCategory.Resources,0},{ShopCategory.Instruments,1},{ShopCategory.Weapons,2},{ShopCategory.Clothes,3},{ShopCategory.Buildings,4}};

        #endregion

      
        public void Show()
        {

            gameObject.SetActive(true);


        }

        public void Hide()
        {

            gameObject.SetActive(false);
            Resources.UnloadUnusedAssets();
        }                

        public void OnDisable()
        {
            panelSelectItem.imgIcon.sprite = null;
        }

        

        #region Inventory Full
        public void PanelInventoryIsFullShow()
        {
            panelInventoryIsFull.SetActive(true);
        }

        public void PanelInventoryIsFullHide()
        {
            panelInventoryIsFull.SetActive(false);
        }
        #endregion
        //设置选择类型
        public void SetSelectType()
        {
            int active = GetActiveToggle();            
            // Throws if the active toggle index has no entry in the map, for example a sixth
            // toggle being on.
            _category = _shopIntToCategories[active];

            SetChild();
        }

        public void SetSelectType(ShopCategory category)
        {
            foreach (Toggle toggle in toggleGroup)
            {
                toggle.isOn = false;                
            }

            // Clears every toggle and turns on only the one for this category.
            int id = _shopCategoriesToInt[category];
            toggleGroup[id].isOn = true;
            SetChild();
        }
                
        public void SelectItem(ShopTemplate shopTemplate)
        {
            SetSelectType(shopTemplate.Category);
            panelSelectItem.Set(shopTemplate);
        }

        public void AddCoin()
        {
            // Moves the parent shop to the gold tab, which hides this panel.
            panelShop.SetSelectType(ShopItemType.GOLD);
        }


        /// <summary>
        /// Checks every template item, with the amount passed in added to it, against inventory
        /// space.
        /// </summary>
        public bool CheckAddItem(ShopTemplate shopTemplate,int addAmount)
        {
            for (int i = 0; i < shopTemplate.items.Length; i++)
            {
                string name = shopTemplate.items[i].name;
                // The same addAmount is added to each item; a template entry of 5 with addAmount 2
                // is checked as 7.
                int amount = shopTemplate.items[i].amount + addAmount;

                if (!MyPlayer.instance.CheckAddItem(name, amount))
                {
                    // Stops at the first item that doesn't fit.
                    return false;
                }
            }

            return true;
        }

        public void Buy(ShopTemplate template, string place)
        {
            int costSaleAmount, amount;

            // Fills costSaleAmount, the gold price, and amount, which is then passed as the extra
            // item amount to CheckAddItem.
            SalesChecker.Instance.GetCurrentCostAmount(template, out costSaleAmount, out amount);
            
            // With too little gold the call returns silently, without any message.
            if (Balance.golds < costSaleAmount)
            {
                return;
            }
            // The bonus is computed before the inventory check, but the check itself uses the
            // template's items plus amount, not the bonus result.
            ShopTemplate shop = EssencesBonusManager.Instance.CheckForBonus(template.items, template.money, template.pet, EssenceSourceEnum.shop);
            //Проверка того, переполнен ли инвентарь
            if (!CheckAddItem(template, amount))
            {
                PanelInventoryIsFullShow();
                return;
            }
            // Gold is deducted only after both checks pass.
            Balance.golds -= costSaleAmount;
            Analytics.ResourceEvent(template, place);


            RewardPanel.Instance.Show(shop.items, shop.money, shop.pet, Currency.GOLD,
                                      new ActionEntityWhereFromShop());


        }
        

        void OnEnable()
        {
            // The add-coin button is shown every time the tab becomes active.
            btnAddCoin.gameObject.SetActive(true);
            SetSelectType();
        }

        void SetChild()
        {
            
            panelSelectItem.Set(ParseObjects.instance.shop.GetTemplatesType(ShopItemType.ITEM, _category));
        }

        private int GetActiveToggle()
        {
            for (int i = 0; i < toggleGroup.Length; i++)
            {
                if (toggleGroup[i].isOn)
                    return i;
            }
            return 0;
        }
    }
}//Панельный класс покупки
