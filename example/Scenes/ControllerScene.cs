// "UI_Controller": SceneController with the in-game HUD (hidden in the menu), the camera's touch area, the
// panels its Awake sets up, and the cave effect.
using Survival.Interface.Game;
using Survival.Interface.Game.Die;
using Survival.Interface.Game.PlayerChest;
using UnityEngine;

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
            Make.Button(h, "BtnInventory", "Inventory", () => SceneOption.instance.panelOption.ShowGroup(OptionTabs.Inventory));
            Make.Button(h, "BtnSettings", "Settings", () => SceneOption.instance.panelOption.ShowGroup(OptionTabs.Settings));
            // Walking into the region's gate, as its trigger's event does.
            Make.Button(h, "BtnGate", "Gate", () => SceneLoading.instance.LoadScene(IslandScene.GateTarget(SceneIsland.instance.Region), SceneLoading.spawnMode.GATE));
            hud.gameObject.SetActive(false);

            Make.Object<SceneController>("SceneController")
                .Set("panelOnPointerEvent", touch).Set("panelController", hud)
                .Set("panelDie", Make.Ui<PanelDie>("PanelDie", canvas))
                .Set("panelPlayerChest", Make.Ui<PanelPlayerChest>("PanelPlayerChest", canvas))
                .Set("panelLoot", Make.Ui<PanelLoot>("PanelLoot", canvas))
                .Set("panelSavePosition", Make.Ui<PanelSavePosition>("PanelSavePosition", canvas))
                .Set("caveEffect", cave);
        }
    }
}
