// "UI_Menu": the main menu with its new-game and load panels and their three slots, and the menu's
// SceneContext (MenuInstaller, PetInstaller with the pets' PetTimerChecker), run once the UI has loaded.
using Survival.Interface.Game.Pet;
using Survival.Interface.Menu;
using Survival.Menu;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Example
{
    /// <summary>
    /// Builds the whole menu scene in one pass. The three panels are created first so that the
    /// menu's buttons can call into the other two. All of them are hidden before the scene's
    /// objects are made.
    /// </summary>
    public static class MenuScene
    {
        public static void Build()
        {
            // All three panels share one canvas. PanelNewGame and PanelLoad must exist before the
            // menu's buttons below, which take their Show methods as click handlers.
            var canvas = Make.Canvas("Menu").transform;
            var menu = Make.Ui<PanelMenu>("PanelMenu", canvas);
            var newGame = Make.Ui<PanelNewGame>("PanelNewGame", canvas);
            var load = Make.Ui<PanelLoad>("PanelLoad", canvas);
            var m = menu.transform;
            Make.Text(m, "Title", "Survival");
            var btnContinue = Make.Button(m, "BtnContinue", "Continue", menu.StartGame);
            var btnLoad = Make.Button(m, "BtnLoad", "Load", load.Show);
            Make.Button(m, "BtnNew", "New game", newGame.Show);
            // This button gets no listener here. The menu receives it only as its btnOtherApp
            // field.
            var btnOtherApp = Make.Button(m, "BtnOtherApp", "Other app");

            // The new-game panel: slots, overwrite question, cloud file question, tutorial question.
            var n = newGame.transform;
            Make.Text(n, "Title", "New game");
            // Each panel has its own array of three slots. The loop index is the slot's id, and
            // Slot names it one higher, so index 0 becomes "Slot_1".
            var slots = new PanelMenuSlot[3];
            for (int i = 0; i < 3; i++)
            {
                var slot = Slot<PanelNewGameSlot>(n, i);
                // Each new-game slot holds its panel in panelNewGame, and its own button's click
                // goes to ClickSlot.
                slot.Set("panelNewGame", newGame).GetComponent<Button>().OnClick(slot.ClickSlot);
                slots[i] = slot;
            }
            Make.Toggle(n, "ToggleHardcore", "Hardcore").onValueChanged.AddListener(newGame.SetDifficult);
            // The overwrite question's No only hides it. Yes hides it and then calls
            // CreateNewGame.
            var accept = Dialog(n, "PanelAccept", "The slot holds a game. Overwrite it?", newGame.PanelAcceptHide);
            accept.Yes.OnClick(newGame.PanelAcceptHide).OnClick(newGame.CreateNewGame);
            // Both answers to the cloud question hide it and then open the tutorial question. Only
            // the flag passed to UseCloud differs: false for No, true for Yes.
            var cloud = Dialog(n, "PanelCloudSave", "Keep this game in the cloud too?", () => newGame.UseCloud(false), newGame.CloudSaveHide, newGame.TutorialShow);
            cloud.Yes.OnClick(() => newGame.UseCloud(true)).OnClick(newGame.CloudSaveHide).OnClick(newGame.TutorialShow);
            // No calls NoTutorial and Yes calls YesTutorial. Either way the new-game panel is
            // hidden afterwards.
            var tutorial = Dialog(n, "TutorialWindow", "Play the tutorial?", newGame.NoTutorial, newGame.Hide);
            tutorial.Yes.OnClick(newGame.YesTutorial).OnClick(newGame.Hide);
            Make.Button(n, "BtnBack", "Back", newGame.Hide);
            // The new-game panel receives the menu, its three question panels and its slot array.
            // The menu receives two of these same question objects further down, not copies.
            newGame.Set("panelMenu", menu).Set("panelAccept", accept.Panel).Set("panelCloudSave", cloud.Panel)
                .Set("TutorialWindow", tutorial.Panel).Set("slots", slots);

            // The load panel: a tap on a slot loads it and closes the panel.
            var l = load.transform;
            Make.Text(l, "Title", "Load");
            // This is a new array, so the new-game panel's slots field keeps the first three
            // slots.
            slots = new PanelMenuSlot[3];
            for (int i = 0; i < 3; i++)
            {
                var slot = Slot<PanelLoadSlot>(l, i);
                // A load slot holds the menu panel, not the load panel. Its click runs ClickSlot
                // first and then hides the load panel.
                slot.Set("panelMenu", menu).GetComponent<Button>().OnClick(slot.ClickSlot).OnClick(load.Hide);
                // The cloud button is a child of the slot's own button and calls LoadFromCloud on
                // that same slot.
                slot.Set("btnCloudLoad", Make.Button(slot.transform, "BtnCloudLoad", "From cloud", slot.LoadFromCloud));
                slots[i] = slot;
            }
            Make.Button(l, "BtnBack", "Back", load.Hide);
            load.Set("slots", slots);

            // The menu's own copies of the two questions are the new-game panel's.
            menu.Set("btnContinue", btnContinue).Set("btnLoad", btnLoad).Set("btnOtherApp", btnOtherApp)
                .Set("panelAccept", accept.Panel).Set("TutorialWindow", tutorial.Panel);
            // All three panels start inactive. SceneMenu, made last, receives the menu panel.
            menu.gameObject.SetActive(false);
            newGame.gameObject.SetActive(false);
            load.gameObject.SetActive(false);

            // The SceneContext's two installers are added as components on the context's own
            // GameObject and appended to its Installers list.
            var context = Make.Object<SceneContext>("SceneContext");
            var timers = Make.Object<PetTimerChecker>("PetTimerChecker");
            context.Installers.Add(context.gameObject.AddComponent<MenuInstaller>());
            // The PetTimerChecker object is created before this line so that the PetInstaller's
            // _petTimerChecker field can point at it.
            context.Installers.Add(context.gameObject.AddComponent<PetInstaller>().Set("_petTimerChecker", timers));
            Make.Object<SceneMenu>("SceneMenu").Set("panelMenu", menu).Set("Context", context);
        }

        /// <summary>A save slot: a button with its number, a line, the play time in a container, and "Empty".</summary>
        static T Slot<T>(Transform parent, int id) where T : PanelMenuSlot
        {
            // The slot's root is a button, so the callers' GetComponent<Button>() finds it. Its
            // name uses the 1-based number; for example, id 2 gives "Slot_3".
            var go = Make.Button(parent, "Slot_" + (id + 1)).gameObject;
            var t = go.transform;
            // The "Texts" container holds only the save-time text and is passed as
            // SlotTextContainer. The number, line and Empty texts sit directly under the slot.
            var container = Make.Ui("Texts", t);
            var slot = go.AddComponent<T>();
            // SlotNumber and SaveTime start with empty text. Only the "Empty" label has text at
            // build time.
            slot.Set("id", id).Set("SlotNumber", Make.Text(t, "SlotNumber", ""))
                .Set("panelLine", Make.Image(t, "Line", "UI/line"))
                .Set("SlotTextContainer", container)
                .Set("textSaveTime", Make.Text(container.transform, "SaveTime", ""))
                .Set("textNotEnable", Make.Text(t, "Empty", "Empty"));
            return slot;
        }

        /// <summary>A question with Yes and No; the given calls go to No, the caller adds Yes's.</summary>
        static (GameObject Panel, Button Yes) Dialog(Transform parent, string name, string question, params UnityEngine.Events.UnityAction[] no)
        {
            var panel = Make.Ui(name, parent);
            Make.Text(panel.transform, "Text", question);
            var yes = Make.Button(panel.transform, "BtnYes", "Yes");
            var btnNo = Make.Button(panel.transform, "BtnNo", "No");
            // Each call given goes to No, in the order given. Yes gets no listener here.
            foreach (var call in no) btnNo.OnClick(call);
            // Every dialog starts inactive. The panel is returned for its owner's fields, and Yes
            // for the caller's listeners.
            panel.SetActive(false);
            return (panel, yes);
        }
    }
}
