// "UI_Controller": SceneController with the in-game HUD (the menu hides it): quick food, a blinking hint, share,
// admin, and stand-ins for the player's walk up to a gate, a workbench, a box on the ground, into water, for a hit,
// a bow shot, the fireball skill, walking, and putting up the bag's building; the camera's touch area, the item notices, the panels its Awake sets up (death,
// after-resurrect, loot, bed, system message, building), the share dialog, the admin panel and the cave effect.
using Survival.Interface.Game;
using Survival.Interface.Game.AfterResurrect;
using Survival.Interface.Game.Building;
using Survival.Interface.Game.Die;
using Survival.Interface.Game.NewItem;
using Survival.Interface.Game.PlayerChest;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    public static class ControllerScene
    {
        public static void Build()
        {
            var canvas = Make.Canvas("Controller").transform;
            var touch = Make.Ui<PanelOnPointerEvent>("TouchArea", canvas);
            var cave = Make.Image(canvas, "CaveEffect", "UI/cave").gameObject;
            var hud = Make.Ui<PanelController>("HUD", canvas);
            var h = hud.transform;
            // Inventory and Settings open SceneOption's panel on their tab.
            var inventory = Make.Button(h, "BtnInventory", "Inventory", () => SceneOption.instance.panelOption.ShowGroup(OptionTabs.Inventory));
            Make.Button(h, "BtnSettings", "Settings", () => SceneOption.instance.panelOption.ShowGroup(OptionTabs.Settings));
            // Walking into the region's gate, as its trigger's event does.
            Make.Button(h, "BtnGate", "Gate", () => SceneLoading.instance.LoadScene(IslandScene.GateTarget(SceneIsland.instance.Region), SceneLoading.spawnMode.GATE));
            // Walking up to a workbench, as its trigger does: the craft tab on the station's recipes.
            Make.Button(h, "BtnWorkbench", "Workbench", () =>
            {
                SceneOption.instance.panelOption.ShowGroup(OptionTabs.Craft);
                SceneOption.instance.panelCraft.SetCraftPlace("Workbench");
            });
            // Wading into water and out again, as the water's trigger does.
            Make.Button(h, "BtnWater", "Water", () => UserControlPerson.instance.m_Character.inWater ^= true);
            // Walking up to a box on the ground, as its trigger does.
            Make.Button(h, "BtnBox", "Box", () => SceneController.instance.panelLoot.Show(SceneIsland.instance.saveManager.GetBox(SceneIsland.instance.player.position)));
            // The player's hands and feet: a hit on the target in reach, the bow drawn while pressed and shot when
            // released (as the animation's events do), the fireball skill, and walking ahead while pressed.
            Make.Button(h, "BtnHit", "Hit", () => MyPlayer.instance.Attack(SceneIsland.instance.playerAutoTarget.GetTarget(),
                (int)MyPlayer.instance.stats.GetStatValue(StatEnum.ATTACK), string.Empty, string.Empty));
            Make.Button(h, "BtnShoot", "Shoot").gameObject
                .On(EventTriggerType.PointerDown, () => ShootController.instance.ShootStart()).On(EventTriggerType.PointerUp, () => ShootController.instance.ShootEvent());
            Make.Button(h, "BtnFireball", "Fireball", () => MyPlayer.instance.skills.Use(SkillsEnum.Fireboll));
            Make.Button(h, "BtnWalk", "Walk").gameObject.On(EventTriggerType.PointerDown, () => UserControlPerson.instance.m_Character.isMovig = true)
                .On(EventTriggerType.PointerUp, () => UserControlPerson.instance.m_Character.isMovig = false);
            // Putting up the bag's building where the player stands, as the build mode's place button does.
            var building = Make.Ui<PanelBuilding>("PanelBuilding", canvas);
            Make.Button(h, "BtnBuild", "Build", building.Place);
            Food(h);
            // The inventory button's hint blinks: on 1 s, off 5 s.
            var hint = Make.Image(inventory.transform, "Hint", "UI/glow").gameObject;
            Make.Object<SatActiveObjectFromTime>("HintBlink", h).Set("target", hint);
            var share = Share(canvas);
            Make.Button(h, "BtnShare", "Share", share.Show);
            Make.Button(h, "BtnAdmin", "Admin", AdminPanel.Build(canvas).Show);
            Notices(canvas);

            var die = Make.Ui<PanelDie>("PanelDie", canvas);
            Make.Text(die.transform, "Text", "You died");
            Make.Button(die.transform, "BtnRespawn", "Respawn", die.Respawn);
            var after = Make.Ui<PanelAfterResurrect>("PanelAfterResurrect", canvas);
            Make.Text(after.transform, "Text", "Your things stay in a box where you fell.");
            after.Set("toggleNotShow", Make.Toggle(after.transform, "ToggleNotShow", "Don't show again"));
            Make.Button(after.transform, "BtnClose", "OK", after.Hide);
            after.gameObject.SetActive(false);
            var bed = Make.Ui<PanelSavePosition>("PanelSavePosition", canvas);
            Make.Text(bed.transform, "Text", "Sleep here and come back here after a fall?");
            Make.Button(bed.transform, "BtnYes", "Yes", bed.SavePosition);
            Make.Button(bed.transform, "BtnNo", "No", bed.Hide);
            Make.Object<SceneController>("SceneController")
                .Set("panelOnPointerEvent", touch).Set("panelController", hud)
                .Set("panelDie", die).Set("panelAfterResurrect", after)
                .Set("panelPlayerChest", Make.Ui<PanelPlayerChest>("PanelPlayerChest", canvas))
                .Set("panelLoot", Loot(canvas))
                .Set("panelSavePosition", bed)
                .Set("panelBigSystemMsg", Message(canvas))
                .Set("panelBuilding", building).Set("buildScript", Make.Object<BuildScript>("BuildScript"))
                .Set("caveEffect", cave);
        }

        /// <summary>The share dialog: the day count, share, share a screenshot, close.</summary>
        static PanelShare Share(Transform canvas)
        {
            var share = Make.Ui<PanelShare>("PanelShare", canvas);
            var s = share.transform;
            share.Set("Main", Make.Text(s, "Text", "")).Set("GameName", "Survival Island").Set("GameUrl", "https://apps.example/survival");
            Make.Button(s, "BtnShare", "Share", share.Buttonshare);
            Make.Button(s, "BtnScreenshot", "Screenshot", share.StartShareScreenShot);
            Make.Button(s, "BtnClose", "Close", share.CloseWindow);
            share.gameObject.SetActive(false);
            return share;
        }

        /// <summary>The food button (held: the picker, one icon per food of the game's data) and its count.</summary>
        static void Food(Transform hud)
        {
            var food = Make.Ui<PanelFood>("PanelFood", hud);
            var button = Make.Image(food.transform, "BtnFood", "UI/food_empty");
            button.gameObject.On(EventTriggerType.PointerDown, food.FoodBtnDown).On(EventTriggerType.PointerUp, food.FoodBtnUp);
            var back = Make.Ui("TextBack", button.transform);
            back.SetActive(false);
            var picker = Make.Ui("Picker", food.transform);
            var icons = System.Array.ConvertAll(new[] { "Apple", "Berries", "Meat" }, name =>
            {
                var image = Make.Image(picker.transform, name, "icon/" + name);
                var icon = image.gameObject.AddComponent<FoodIcons>();
                image.gameObject.On(EventTriggerType.PointerEnter, icon.FoodIconEnter).On(EventTriggerType.PointerExit, icon.FoodIconExit);
                var select = Make.Image(image.transform, "Select", "UI/select").gameObject;
                select.SetActive(false);
                return icon.Set("FoodName", name).Set("FoodImage", image).Set("textFoodCount", Make.Text(image.transform, "Count", "")).Set("Select", select);
            });
            picker.SetActive(false);
            food.Set("panelFood", picker).Set("imgCurrentFood", button).Set("textBack", back)
                .Set("txtCurrentCount", Make.Text(back.transform, "Count", "")).Set("emptySprite", button.sprite).Set("AllFoodIcons", icons);
        }

        /// <summary>The notices of item and currency changes: a template the panel clones under itself.</summary>
        static void Notices(Transform canvas)
        {
            var panel = Make.Ui<PanelNewItem>("PanelNewItem", canvas);
            var notice = Make.Ui<PanelNewItemSlotTemplate>("Notice", panel.transform);
            var t = notice.transform;
            var deleted = Make.Image(t, "Deleted", "UI/delete").gameObject;
            notice.Set("panelNewItem", panel).Set("imgIcon", Make.Image(t, "Icon")).Set("textCount", Make.Text(t, "Count", "")).Set("imgDelete", deleted);
            notice.gameObject.SetActive(false);
            panel.Set("template", notice.gameObject);
        }

        /// <summary>The system message: its text and Close.</summary>
        static PanelBigSystemMsg Message(Transform canvas)
        {
            var message = Make.Ui<PanelBigSystemMsg>("PanelBigSystemMsg", canvas);
            message.Set("textMsg", Make.Text(message.transform, "Text", ""));
            Make.Button(message.transform, "BtnClose", "Close", message.Hide);
            message.gameObject.SetActive(false);
            return message;
        }

        /// <summary>The loot window: entries that toggle on their own, and Close.</summary>
        static PanelLoot Loot(Transform canvas)
        {
            var loot = Make.Ui<PanelLoot>("PanelLoot", canvas);
            var icons = new LootItemIconTemplate[6];
            for (int i = 0; i < icons.Length; i++)
            {
                var toggle = Make.Ui("Loot_" + i, loot.transform).AddComponent<Toggle>();
                var t = toggle.transform;
                var icon = toggle.gameObject.AddComponent<LootItemIconTemplate>();
                toggle.onValueChanged.AddListener(icon.OnValueChange);
                var selected = Make.Image(t, "Selected", "UI/select").gameObject;
                selected.SetActive(false);
                icons[i] = icon.Set("panelLoot", loot).Set("Selected", selected).Set("Icon", Make.Image(t, "Icon"))
                    .Set("Durability", Make.Slider(t, "Durability")).Set("Count", Make.Text(t, "Count", ""));
            }
            Make.Button(loot.transform, "BtnClose", "Close", () => loot.gameObject.SetActive(false));
            return loot.Set("icons", icons);
        }
    }
}
