// The Option scene's Craft and Shop tabs: the recipe categories and pages, the selected recipe with its
// ingredients (have/need, +, -, max, craft, buy) and the item shop for gold with its categories, the selected
// entry and its bundle; the gold and sapphire packs for real money.
using System;
using Survival.Interface.Game;
using Survival.Interface.Game.Craft;
using Survival.Interface.Game.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class OptionScene
    {
        /// <summary>The recipes; closing the options leaves a crafting station's recipes (close: the close button).</summary>
        static PanelCraft Craft(GameObject go, Button close)
        {
            var craft = go.AddComponent<PanelCraft>();
            // close already carries option.Close; this adds the reset beside it, so one click does
            // both.
            close.OnClick(craft.ResetSelectType);
            var t = go.transform;
            var toggles = Toggles(t, "Categories", RecipeCollection.types);
            var recipes = Make.Ui<PanelCraftRecipe>("Recipes", t);
            var page = Make.Ui<PanelCraftPage>("PageTemplate", recipes.transform);
            var slots = page.gameObject.AddComponent<ToggleGroup>();
            // Twenty slots per page share the page's ToggleGroup, so only one is on at a time.
            // Each slot holds craft so that a click reaches it.
            for (int i = 0; i < 20; i++)
            {
                var slot = Slot<PanelCraftSlotTemplate>(page.transform, "Slot_" + i, slots, null).Set("panelcraft", craft);
                slot.GetComponent<Toggle>().onValueChanged.AddListener(slot.BtnClick);
            }
            // The page is a template: it is hidden and handed to the recipe panel rather than
            // shown.
            page.gameObject.SetActive(false);
            recipes.Set("panelCraftPageTemplate", page);
            // Built before the recipe info and the ingredient row because both hold it.
            var buy = BuyPanel(t);

            var info = Make.Ui<PanelCraftRecipeInfo>("RecipeInfo", t);
            var i_ = info.transform;
            var craftInfo = Make.Ui<PanelCraftInfo>("CraftInfo", i_);
            var need = Make.Ui("NeedPanel", craftInfo.transform);
            craftInfo.Set("textInfo", Make.Text(craftInfo.transform, "Text", "")).Set("NeedPanel", need)
                .Set("CraftPlaceImage", Make.Image(need.transform, "Place")).Set("NeedText", Make.Text(need.transform, "Text", ""));
            info.Set("panelBuyItem", buy).Set("craftInfo", craftInfo).Set("textName", Make.Text(i_, "Name", "")).Set("textInfo", Make.Text(i_, "Info", ""))
                .Set("imgIcon", Make.Image(i_, "Icon")).Set("textCount", Make.Text(i_, "Count", "")).Set("BtnBuy", Make.Button(i_, "BtnBuy", "Buy", info.ClickBuyItem));

            var ingredients = Make.Ui<PanelCraftIngredients>("Ingredients", t);
            var n = ingredients.transform;
            var content = Make.Ui("Content", n);
            // The row template's spCountGray is read back from the count image made with
            // UI/count_gray, and spCountRed is loaded by path, so both count sprites are at hand.
            var row = Make.Button(n, "RowTemplate").gameObject.AddComponent<PanelCraftIngredientTemplate>();
            var r = row.transform;
            row.GetComponent<Button>().OnClick(row.ClickItem);
            var count = Make.Image(r, "Count", "UI/count_gray");
            row.Set("panelCraft", craft).Set("panelBuyItem", buy).Set("imgIcon", Make.Image(r, "Icon")).Set("textName", Make.Text(r, "Name", ""))
                .Set("textCount", Make.Text(count.transform, "Text", "")).Set("imgCount", count).Set("spCountGray", count.sprite)
                .Set("spCountRed", Resources.Load<Sprite>("UI/count_red")).Set("BtnBuy", Make.Button(r, "BtnBuy", "Buy", row.ClickBuyItem));
            row.gameObject.SetActive(false);
            // One Craft button serves three members: the ingredients' btnCraft and CraftImage, and
            // craft's CraftButton.
            var btnCraft = Make.Button(n, "BtnCraft", "Craft", ingredients.BtnCraft);
            // The animation frames are UI/craft_0 and UI/craft_1 in that order; Resources.Load
            // gives null for a missing one.
            ingredients.Set("craft", craft).Set("textMultiplyCount", Make.Text(n, "Multiply", "")).Set("btnCraft", btnCraft)
                .Set("btnMultiplyDec", Make.Button(n, "BtnDec", "-", ingredients.BtnMultiplyDec))
                .Set("btnMultiplyAdd", Make.Button(n, "BtnAdd", "+", ingredients.BtnMultiplyAdd))
                .Set("btnMultiplyMax", Make.Button(n, "BtnMax", "Max", ingredients.BtnMultiplyMax))
                .Set("panelContentRectTransform", content).Set("panelTemplateRectTransform", row).Set("CraftImage", btnCraft)
                .Set("CraftButtonAnimationtSprites", Array.ConvertAll(new[] { "craft_0", "craft_1" }, s => Resources.Load<Sprite>("UI/" + s)));

            // The page buttons pass -1 and +1. GroupBack is an array as long as the categories,
            // with every element null.
            craft.Set("craftRecipe", recipes).Set("craftRecipeInfo", info).Set("craftIngredients", ingredients).Set("craftBuyItem", buy)
                .Set("btnPrevPage", Make.Button(t, "BtnPrevPage", "<", () => craft.BtnPage(-1)))
                .Set("btnNextPage", Make.Button(t, "BtnNextPage", ">", () => craft.BtnPage(1)))
                .Set("CraftButton", btnCraft).Set("toggleGroup", toggles).Set("GroupBack", new GameObject[toggles.Length]);
            // Listeners are added after Toggles has switched the first category on, so that
            // initial state does not call ToogleOnValueChanged.
            foreach (var toggle in toggles) toggle.onValueChanged.AddListener(craft.ToogleOnValueChanged);
            return craft;
        }

        /// <summary>Buying a missing ingredient: the shop entry's icon, count and price, Buy or "add gold".</summary>
        static PanelCraftBuyItem BuyPanel(Transform parent)
        {
            var buy = Make.Ui<PanelCraftBuyItem>("BuyItem", parent);
            var b = buy.transform;
            var moreGold = Make.Text(b, "MoreGold", "Not enough gold").gameObject;
            buy.Set("itemIcon", Make.Image(b, "Icon")).Set("itemCount", Make.Text(b, "Count", "")).Set("itemCost", Make.Text(b, "Cost", ""))
                .Set("btnBuyItem", Make.Button(b, "BtnBuy", "Buy", buy.BuyItem)).Set("btnAddGold", Make.Button(b, "BtnAddGold", "Add gold", buy.AddGold))
                .Set("textMoreGold", moreGold);
            Make.Button(b, "BtnClose", "Close", buy.Hide);
            return buy;
        }

        /// <summary>The shop: tabs for items, gold and sapphires; the item tab's categories, entries and details.</summary>
        static PanelShop Shop(GameObject go, PanelShopGold gold)
        {
            var shop = go.AddComponent<PanelShop>();
            var t = go.transform;
            // The tab order Items, Gold, Sapphires fixes each tab's index. Items starts on without
            // calling SetSelectType, because the listeners come afterwards.
            var tabs = Toggles(t, "Tabs", "Items", "Gold", "Sapphires");
            foreach (var tab in tabs) tab.onValueChanged.AddListener(shop.SetSelectType);

            var item = Make.Ui<PanelShopItem>("ShopItem", t);
            var i_ = item.transform;
            var categories = Toggles(i_, "Categories", "Resources", "Instruments", "Weapons", "Clothes", "Buildings");
            foreach (var category in categories) category.onValueChanged.AddListener(item.SetSelectType);
            var select = Make.Ui<PanelShopItemSelect>("Select", i_);
            var s = select.transform;
            var entries = Make.Ui("Entries", s);
            // Entries are cloned from this hidden template. It sits under Select, outside the
            // Entries object but inside its ToggleGroup.
            var entry = Slot<SlotTemplate>(s, "EntryTemplate", entries.AddComponent<ToggleGroup>(), null);
            entry.gameObject.SetActive(false);
            var details = Make.Ui("Info", s);
            var bundle = Make.Ui<PanelShopItemIngredients>("Bundle", s);
            var row = Make.Ui<PanelShopItemIngredientTemplate>("RowTemplate", bundle.transform);
            row.Set("imgIcon", Make.Image(row.transform, "Icon")).Set("textName", Make.Text(row.transform, "Name", "")).Set("textCount", Make.Text(row.transform, "Count", ""));
            row.gameObject.SetActive(false);
            bundle.Set("panelShopItemSelect", select).Set("panelContentRectTransform", Make.Ui("Content", bundle.transform)).Set("panelTemplateRectTransform", row);
            select.Set("panelShop", shop).Set("imgIcon", Make.Image(s, "Icon")).Set("textName", Make.Text(details.transform, "Name", ""))
                .Set("textDescription", Make.Text(details.transform, "Description", "")).Set("textCost", Make.Text(s, "Cost", ""))
                .Set("panelInfo", details).Set("panelIngredients", bundle).Set("panelContentRectTransform", entries).Set("entryTemplate", entry);
            Make.Button(s, "BtnBuy", "Buy", select.Buy);
            // The inventory-full notice starts hidden; its OK button hides it again through the
            // item panel.
            var full = Make.Ui("InventoryIsFull", i_);
            Make.Text(full.transform, "Text", "The inventory is full");
            Make.Button(full.transform, "BtnOk", "OK", item.PanelInventoryIsFullHide);
            full.SetActive(false);
            item.Set("panelShop", shop).Set("panelInventoryIsFull", full).Set("toggleGroup", categories).Set("panelSelectItem", select)
                .Set("btnAddCoin", Make.Button(i_, "BtnAddCoin", "Add gold", item.AddCoin));

            // gold comes from the caller, made in the Shop group before this call. The pack
            // template is hidden, and each pack's Buy calls its own Buy.
            var g = gold.transform;
            var pack = Make.Ui<PanelShopSlotTemplate>("PackTemplate", g);
            pack.Set("shopGold", gold).Set("imgIcon", Make.Image(pack.transform, "Icon")).Set("textName", Make.Text(pack.transform, "Name", ""))
                .Set("textCost", Make.Text(pack.transform, "Cost", ""));
            Make.Button(pack.transform, "BtnBuy", "Buy", pack.Buy);
            pack.gameObject.SetActive(false);
            gold.Set("panelContentRectTransform", Make.Ui("Content", g)).Set("panelTemplateRectTransform", pack)
                .Set("panelLoading", Make.Ui<PanelWaitLoading>("Loading", g).gameObject);
            gold.panelLoading.gameObject.SetActive(false);
            // shopGold and SalesAddon are not set here; the caller adds them.
            return shop.Set("shopItem", item).Set("toggleGroup", tabs);
        }

        /// <summary>A toggle per label in a group (the first on), as tabs are.</summary>
        static Toggle[] Toggles(Transform parent, string name, params string[] labels)
        {
            // allowSwitchOff lets a click turn the chosen toggle off. labels must not be empty,
            // because toggles[0] throws IndexOutOfRangeException on an empty array.
            var group = Make.Ui(name, parent).AddComponent<ToggleGroup>();
            group.allowSwitchOff = true;
            var toggles = Array.ConvertAll(labels, l => Make.Toggle(group.transform, l, l));
            foreach (var toggle in toggles) toggle.group = group;
            toggles[0].isOn = true;
            return toggles;
        }
    }
}
