// "UI_Option": the options screen (a tab toggle and a group per OptionTabs entry) with the inventory, the
// player's equipment and statistics, crafting, the pets, the shop, the settings, the shop's parts that SceneOption's Awake sets up, and the sales checker started once the UI has loaded.
using Survival.Interface.Game;
using Survival.Interface.Game.Inventory;
using Survival.Interface.Game.Player;
using Survival.Interface.Game.Sales;
using Survival.Interface.Game.Settings;
using Survival.Interface.Game.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class OptionScene
    {
        /// <summary>
        /// Builds the option screen. First come one tab toggle and one inactive group object per
        /// OptionTabs name. Then each group is filled with its tab's panel. SceneOption is made
        /// last and receives the built panels and the sales checker.
        /// </summary>
        public static void Build()
        {
            var canvas = Make.Canvas("Option").transform;
            var option = Make.Ui<PanelOption>("PanelOption", canvas);
            var o = option.transform;
            var tabs = Make.Ui("Tabs", o);
            var group = tabs.AddComponent<ToggleGroup>();
            // The casts such as (int)OptionTabs.Shop index these arrays. This lines up because
            // Enum.GetNames orders names by value, provided the values run 0, 1, 2 and so on.
            var names = System.Enum.GetNames(typeof(OptionTabs));
            var toggles = new Toggle[names.Length];
            var groups = new GameObject[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // Each toggle is named "Tab" plus the enum name and labelled with the plain name.
                // All the toggles join the one group on "Tabs".
                toggles[i] = Make.Toggle(tabs.transform, "Tab" + names[i], names[i]);
                toggles[i].group = group;
                groups[i] = Make.Ui(names[i], o);
                // Every group starts inactive. PanelOption receives both arrays as toggleGroup and
                // groups.
                groups[i].SetActive(false);
            }
            // Besides closing the option panel, this button is passed to Craft below.
            var close = Make.Button(o, "BtnClose", "Close", option.Close);
            var header = Make.Ui<PanelOptionPlaceHeader>("PlaceHeader", o);
            // The place header starts inactive with an empty text.
            header.Set("textPlace", Make.Text(header.transform, "Text", "")).gameObject.SetActive(false);
            option.Set("toggleGroup", toggles).Set("groups", groups).Set("TogglesMenu", tabs).Set("PlaceHeader", header);

            // The gold display is made inside the Shop group before the shop itself, because Shop
            // takes it as an argument.
            var gold = Make.Ui<PanelShopGold>("ShopGold", groups[(int)OptionTabs.Shop].transform);
            var shop = Shop(groups[(int)OptionTabs.Shop], gold);
            // The sales addon is a child of the shop, and its sale panel is a child of the addon.
            // The same addon is set on both the gold display and the shop.
            var sale = Make.Ui<SalesPanelAddon>("SalesAddon", shop.transform);
            var salePanel = Make.Ui("PanelSale", sale.transform);
            sale.Set("panelSale", salePanel).Set("textSale", Make.Text(salePanel.transform, "Text", ""));
            // gold.Set returns the gold display itself, so shopGold receives it with its
            // SalesAddon already set.
            shop.Set("shopGold", gold.Set("SalesAddon", sale)).Set("SalesAddon", sale);
            // PlayerTab's return value is not kept. Its PanelPlayer stays on the Player group's
            // object.
            PlayerTab(groups[(int)OptionTabs.Player]);
            // The running sale: gold packs give half as much again.
            var checker = Make.Object<SalesChecker>("SalesChecker").Set("BonusCategories",
                new System.Collections.Generic.List<CategoryBonusSaleParams> { new CategoryBonusSaleParams { SaleCategory = ShopCategory.GOLD, SaleQuantityCoef = 1.5f } });
            // The checker's object starts inactive. Its one bonus category pairs GOLD with the
            // factor 1.5; for example, 100 would become 150.
            checker.gameObject.SetActive(false);

            // Inventory, Craft, PetTab and Settings run here in the order of the Set calls, after
            // the shop and player tabs are built.
            Make.Object<SceneOption>("SceneOption")
                .Set("panelOption", option)
                .Set("panelInventory", Inventory(groups[(int)OptionTabs.Inventory]))
                .Set("panelShop", shop)
                .Set("panelCraft", Craft(groups[(int)OptionTabs.Craft], close))
                .Set("panelPet", PetTab(groups[(int)OptionTabs.Pet]))
                .Set("panelSettings", Settings(groups[(int)OptionTabs.Settings]))
                .Set("Checker", checker);
        }

        /// <summary>The bag: a slot per place, cloned from the template, and the selected item's details.</summary>
        static PanelInventory Inventory(GameObject go)
        {
            // Content is the parent for the slots. The template is its sibling under the bag, not
            // inside Content.
            var content = Make.Ui("Content", go.transform);
            var template = Make.Ui("SlotTemplate", go.transform);
            var toggle = template.AddComponent<Toggle>();
            // The template's toggle joins a group on Content. With allowSwitchOff set, the chosen
            // slot can be turned off so that none is chosen.
            toggle.group = content.AddComponent<ToggleGroup>();
            toggle.group.allowSwitchOff = true;
            var slot = template.AddComponent<PanelInventoySlotTemplate>();
            // BtnClick receives the toggle's new on or off value.
            toggle.onValueChanged.AddListener(slot.BtnClick);
            var equipped = Make.Image(template.transform, "Equipped", "UI/equipped").gameObject;
            // The drag proxy is an image directly under the bag. It starts inactive and is given
            // to the template as fakeItem.
            var proxy = Make.Image(go.transform, "DragProxy");
            proxy.gameObject.SetActive(false);
            slot.Set("_thisToogle", toggle).Set("imgIcon", Make.Image(template.transform, "Icon"))
                .Set("textCount", Make.Text(template.transform, "Count", ""))
                .Set("sliderDurability", Make.Slider(template.transform, "Durability"))
                .Set("imgEquiped", equipped).Set("fakeItem", proxy);
            // The template is deactivated only after all its children and fields are set.
            template.SetActive(false);
            var info = Make.Ui<PanelInventoryInfo>("Info", go.transform);
            info.Set("textName", Make.Text(info.transform, "Name", "")).Set("textInfo", Make.Text(info.transform, "Description", ""));
            var inventory = go.AddComponent<PanelInventory>();
            // The template's panelInventory needs the PanelInventory just added to the bag's own
            // object, so this Set comes after it.
            slot.Set("panelInventory", inventory);
            return inventory.Set("panelContentRectTransform", content).Set("panelTemplateRectTransform", template).Set("panelInfo", info);
        }

        /// <summary>The equipment slots (one toggle each, one on at a time), the items that fit the chosen slot with
        /// the empty entry that unequips, and the statistics page shown while no slot is chosen.</summary>
        static PanelPlayer PlayerTab(GameObject go)
        {
            // PanelPlayer is added first because every slot below points back at it through
            // panelPlayer.
            var p = go.AddComponent<PanelPlayer>();
            var t = go.transform;
            // The equipment slots share one group with switch-off allowed, so at most one is on
            // and none may be.
            var slots = Make.Ui("Slots", t).AddComponent<ToggleGroup>();
            slots.allowSwitchOff = true;
            var list = Make.Ui("List", t);
            // The list entries share a second group. It keeps Unity's default allowSwitchOff of
            // false, so once an entry is on, one stays on.
            var entries = list.AddComponent<ToggleGroup>();
            // The labelled "Empty" entry lives in the list, in the same group as the item entries.
            var empty = Slot<PanelPlayerSlotTemplate>(list.transform, "Empty", entries, "Empty");
            empty.GetComponent<Toggle>().onValueChanged.AddListener(empty.BtnClick);
            empty.Set("panelPlayer", p);
            // A null label makes a bare Toggle with no text. The template is made under the tab
            // rather than the list, joins the list's group, and is then deactivated.
            var template = Slot<PanelPlayerSlotTemplate>(t, "SlotTemplate", entries, null);
            template.GetComponent<Toggle>().onValueChanged.AddListener(template.BtnClick);
            template.Set("panelPlayer", p).gameObject.SetActive(false);
            // There are eight equipment places. Each becomes a slot named and labelled after its
            // enum value, and EquipSlot receives them in this order.
            var equip = new[] { EquipedSlot.RightArm, EquipedSlot.LeftArm, EquipedSlot.Quiver, EquipedSlot.Head, EquipedSlot.Head2,
                EquipedSlot.Body, EquipedSlot.HightLeg, EquipedSlot.BottomLeg };
            var equipSlots = System.Array.ConvertAll(equip, e =>
            {
                var slot = Slot<PanelPlayerEquipSlotTemplate>(slots.transform, e.ToString(), slots, e.ToString());
                slot.GetComponent<Toggle>().onValueChanged.AddListener(slot.BtnClick);
                var back = Make.Image(slot.transform, "Back", "UI/slot_back").gameObject;
                back.SetActive(false);
                // Only the Quiver slot gets showCount true. Each slot carries a "Back" image that
                // starts inactive.
                return slot.Set("panelPlayer", p).Set("slotName", e).Set("showCount", e == EquipedSlot.Quiver).Set("backImage", back);
            });
            var info = Make.Ui("Statistics", t);
            // There are seven statistics rows. Each row is a name text with its value text as a
            // child, so textInfoName[i] and textInfoCount[i] belong to the same row.
            var names = new Text[7];
            var counts = new Text[7];
            for (int i = 0; i < 7; i++)
            {
                names[i] = Make.Text(info.transform, "Name_" + i, "");
                counts[i] = Make.Text(names[i].transform, "Value", "");
            }
            // panelContentRectTransform is a new "Content" object made inside List while this
            // chain runs.
            return p.Set("panelList", list).Set("panelInfo", info).Set("textInfoName", names).Set("textInfoCount", counts)
                .Set("emptySlot", empty).Set("EquipSlot", equipSlots)
                .Set("panelContentRectTransform", Make.Ui("Content", list.transform)).Set("panelTemplateRectTransform", template);
        }

        /// <summary>An item slot: a toggle in group with its label (if any), an icon, a count and a durability bar
        /// (both hidden).</summary>
        static T Slot<T>(Transform parent, string name, ToggleGroup group, string label) where T : SlotTemplate
        {
            // With a label, Make.Toggle builds the toggle. With null, a plain UI object gets a
            // bare Toggle component.
            var toggle = label != null ? Make.Toggle(parent, name, label) : Make.Ui(name, parent).AddComponent<Toggle>();
            toggle.group = group;
            var t = toggle.transform;
            var icon = Make.Image(t, "Icon");
            var count = Make.Text(t, "Count", "");
            var durability = Make.Slider(t, "Durability");
            // The count and durability bar start inactive, while the icon stays visible.
            count.gameObject.SetActive(false);
            durability.gameObject.SetActive(false);
            // T goes on the toggle's own object, so the callers' GetComponent<Toggle>() finds this
            // same toggle.
            return toggle.gameObject.AddComponent<T>().Set("_thisToogle", toggle).Set("imgIcon", icon)
                .Set("textCount", count).Set("sliderDurability", durability);
        }

        /// <summary>The settings the panel shows again when it opens (each control writes its own), the social links,
        /// move to bed, Save and exit, and the cloud link.</summary>
        static PanelSettings Settings(GameObject go)
        {
            var s = go.AddComponent<PanelSettings>();
            var t = go.transform;
            var cloud = Make.Ui("PanelCloud", t);
            // The quality slider runs from 0 to the last index of QualitySettings.names, in whole
            // steps. For example, six quality levels give 0 to 5.
            var quality = Make.Slider(t, "SliderQuality", 0, QualitySettings.names.Length - 1, 1);
            quality.wholeNumbers = true;
            // The language button has no label; its Image is passed as imglang. langLocaliz holds
            // one sprite per Language name, loaded from "Flags/" in the order Enum.GetNames
            // returns.
            var lang = Make.Button(t, "BtnLanguage", null, s.SwitchLang).GetComponent<Image>();
            var hardcore = Make.Toggle(t, "ToggleHardcore", "Hardcore");
            // SetDifficult is tied to a pointer click, not to onValueChanged. Changing isOn from
            // code alone therefore does not reach it.
            hardcore.gameObject.On(UnityEngine.EventSystems.EventTriggerType.PointerClick, s.SetDifficult);
            // The auto-distance slider gets a "Fill" image as its child, passed as
            // fillAutoDistance.
            var distance = Make.Slider(t, "SliderAutoDistance");
            s.Set("sliderMusic", Make.Slider(t, "SliderMusic")).Set("sliderSound", Make.Slider(t, "SliderSound"))
                .Set("sliderSensitivity", Make.Slider(t, "SliderSensitivity"))
                .Set("toggleFog", Make.Toggle(t, "ToggleFog", "Fog")).Set("toggleAutoTarget", Make.Toggle(t, "ToggleAutoTarget", "Auto target"))
                .Set("sliderAutoDistance", distance).Set("fillAutoDistance", Make.Image(distance.transform, "Fill"))
                .Set("toggleHardcore", hardcore)
                .Set("QualitySlider", quality).Set("QualityText", Make.Text(t, "QualityText", ""))
                .Set("imglang", lang).Set("langLocaliz", System.Array.ConvertAll(System.Enum.GetNames(typeof(Language)), n => Resources.Load<Sprite>("Flags/" + n)))
                .Set("panelCloud", cloud);
            // These listeners are added after the Set chain and read the controls back through s's
            // fields. Each handler receives the control's new value.
            s.sliderMusic.onValueChanged.AddListener(s.SliderMusic);
            s.sliderSound.onValueChanged.AddListener(s.SliderSound);
            s.sliderSensitivity.onValueChanged.AddListener(s.SliderSensitivity);
            s.toggleFog.onValueChanged.AddListener(s.ToggleFog);
            s.toggleAutoTarget.onValueChanged.AddListener(s.ToggleAutoTarget);
            distance.onValueChanged.AddListener(s.SliderAutoDistance);
            quality.onValueChanged.AddListener(s.ChangeQualityLevel);
            // The cloud toggle is a child of PanelCloud, so hiding that panel hides the toggle
            // with it.
            Make.Toggle(cloud.transform, "ToggleCloud", "Cloud save").onValueChanged.AddListener(s.ToggleCloud);
            // The social links, the move to bed and Save and exit are plain buttons, and none of
            // them is stored in a field.
            Make.Button(t, "BtnVK", "VK", s.FollowVK);
            Make.Button(t, "BtnFacebook", "Facebook", s.FollowFB);
            Make.Button(t, "BtnYoutube", "YouTube", s.FollowYoutube);
            Make.Button(t, "BtnMoveToBed", "Move to bed", s.MoveToBed);
            Make.Button(t, "BtnSaveExit", "Save and exit", s.SaveAndExit);
            return s;
        }
    }
}
