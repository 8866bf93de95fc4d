/*
 * Top-level shop panel that switches between an item tab and a currency tab using a toggle group.
 * On enable, the active toggle is read into selectType. SetChild then shows PanelShopItem for
 * ITEM, or PanelShopGold for GOLD and SAPPHIRE, and hides the other panel. SelectItem opens the
 * shop tab in the options panel, turns on the item toggle and selects the shop template matching
 * the given item. BuyItem and AddGold forward to the item panel.
 */
using Survival.Interface.Game.Sales;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    public class PanelShop : MonoBehaviour
    {

        public PanelShopGold shopGold;
        public PanelShopItem shopItem;
        public ShopItemType selectType;
        public Toggle[] toggleGroup;
        public SalesPanelAddon SalesAddon;        

        void OnEnable()
        {
            SetSelectType();
            
        }

        void OnDisable()
        {            
            ParseObjects.instance.ClearShop();            
        }

        public void SetSelectType()
        {
            int active = GetActiveToggle();

            // Toggle index 0, 1 or 2 picks ITEM, GOLD or SAPPHIRE; any other index leaves
            // selectType unchanged.
            switch (active)
            {
                case 0:
                    selectType = ShopItemType.ITEM;
                    break;
                case 1:
                    selectType = ShopItemType.GOLD;
                    break;
                case 2:
                    selectType = ShopItemType.SAPPHIRE;
                    break;
            }

            SetChild();
        }

        public void SetSelectType(ShopItemType type)
        {
            foreach (Toggle toggle in toggleGroup)
            {
                toggle.isOn = false;
            }

            // Types not listed below fall back to toggle 0. toggleGroup needs at least three
            // entries for these ids.
            int id = 0;
            switch (type)
            {         
                case ShopItemType.ITEM:
                    id = 0;
                    break;
                case ShopItemType.GOLD:
                    id = 1;
                    break;
                case ShopItemType.SAPPHIRE:
                    id = 2;
                    break;
            }

            // Every toggle was cleared above, so only this one ends up on.
            toggleGroup[id].isOn = true;
            SetChild();
        }

        public void SelectItem(ItemTemplate template)
        {
            SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
            ShopTemplate shopTemplate = ParseObjects.instance.shop.GetTemplateWithItem(template.itemName);

            SetSelectType(ShopItemType.ITEM);
            shopItem.SelectItem(shopTemplate);
        }

        void SetChild()
        {
            if (selectType == ShopItemType.ITEM)
            {
                shopItem.Show();
                shopGold.Hide();
            }
            else
            {
                shopGold.Show(selectType);
                shopItem.Hide();
            }
        }

        private int GetActiveToggle()
        {
            for (int i = 0; i < toggleGroup.Length; i++)
            {
                if (toggleGroup[i].isOn)
                    return i;
            }
            // When no toggle is on, the first tab is used.
            return 0;
        }

        public void BuyItem(ShopTemplate template, string place)
        {
            shopItem.Buy(template, place);
        }

        public void AddGold()
        {
            shopItem.AddCoin();
            SceneOption.instance.panelOption.ChangeToggle(4);
        }
    }
}//@Panel Shop end 
