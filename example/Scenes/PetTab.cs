// The Option scene's Pet tab: an entry per tameable animal (icon, name, status) and the chosen pet's details: HP and
// attack, the 3D preview that a touch drag turns, the tame or resurrect cost with the revival timer, the colours
// with their prices, call and dismiss, and the description page.
using Survival.Interface.Game.Pet;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class OptionScene
    {
        static PanelPet PetTab(GameObject go)
        {
            // PanelPet goes on the Pet group's object. PanelPetTame is a child that shows the
            // chosen pet's details.
            var pets = go.AddComponent<PanelPet>();
            var t = go.transform;
            var tame = Make.Ui<PanelPetTame>("PetTame", t);
            // The entry template is a button whose click calls the entry's Click. Its four status
            // sprites load from Resources under "UI/".
            var entry = Make.Button(t, "PetTemplate").gameObject.AddComponent<PanelPetTemplate>();
            var e = entry.transform;
            entry.GetComponent<Button>().OnClick(entry.Click);
            var selected = Make.Image(e, "Selected", "UI/select").gameObject;
            entry.Set("panelPet", pets).Set("imgIcon", Make.Image(e, "Icon")).Set("imgStatus", Make.Image(e, "Status")).Set("txtName", Make.Text(e, "Name", ""))
                .Set("objSelect", selected).Set("spNotTame", Sprite("pet_not_tame")).Set("spAlive", Sprite("pet_alive"))
                .Set("spDie", Sprite("pet_die")).Set("spCall", Sprite("pet_call"));
            // The template starts inactive. PanelPet receives it along with a new "Content" object
            // and the tame panel.
            entry.gameObject.SetActive(false);
            pets.Set("panelContentRectTransform", Make.Ui("Content", t)).Set("panelTemplateRectTransform", entry).Set("panelPetTame", tame);

            var p = tame.transform;
            var window = Make.Ui("Window", p);
            var w = window.transform;
            // The preview root is a world object outside the canvas. The preview camera is created
            // as its child and passed as PetUiCamera.
            var preview = Make.Object("PetPreview");
            var touch = Make.Ui<PetPanelUITouch>("PreviewTouch", w);
            var buy = Make.Ui("PanelBuy", w);
            var cost = Make.Ui<PanelPetTameBuy>("TameBuy", buy.transform);
            // The tame button's label doubles as textStatus.
            var tameButton = Make.Button(cost.transform, "BtnTame", null, tame.BtnBuyClick);
            cost.Set("textStatus", Make.Text(tameButton.transform, "Text", "")).Set("textCount", Make.Text(cost.transform, "Count", ""))
                .Set("iconItem", Make.Image(cost.transform, "Icon"));
            // The revival timer sits beside the cost inside PanelBuy.
            var timer = Make.Ui<PanelPetResTimerPanel>("ResTimer", buy.transform);
            timer.Set("textTime", Make.Text(timer.transform, "Time", ""));
            var colors = Make.Ui("Colors", w);
            var swatch = Make.Button(w, "ColorTemplate").gameObject.AddComponent<PanelPetTameColor>();
            swatch.GetComponent<Button>().OnClick(swatch.Click);
            // The price is a Text object that also gets a Button. Clicking it first selects the
            // colour through Click and then calls BtnBuyColor.
            var price = Make.Ui("Cost", swatch.transform, typeof(Text)).AddComponent<Button>().OnClick(swatch.Click).OnClick(tame.BtnBuyColor);
            var mark = Make.Image(swatch.transform, "Selected", "UI/select").gameObject;
            swatch.Set("panelPetTame", tame).Set("imgIcon", swatch.GetComponent<Image>()).Set("textCost", price).Set("selectIcon", mark);
            // Both the colour swatch and its "Selected" mark belong to the template, which starts
            // inactive.
            swatch.gameObject.SetActive(false);
            var call = Make.Button(w, "BtnCall", "Call", tame.BtnSelectPet);
            var info = Make.Ui<PanelPetInfo>("Info", p);
            info.Set("textName", Make.Text(info.transform, "Name", "")).Set("textInfo", Make.Text(info.transform, "Text", ""));
            // Back hides the info page and then sets the window active again.
            Make.Button(info.transform, "BtnBack", "Back", info.Hide).OnClick(() => window.SetActive(true));
            info.gameObject.SetActive(false);
            // The call button is set twice, as btnSelectPet and as CallButton.
            tame.Set("txtName", Make.Text(w, "Name", "")).Set("txtHP", Make.Text(w, "HP", "")).Set("txtDamage", Make.Text(w, "Attack", ""))
                .Set("NpcParent", preview.transform).Set("PetUiCamera", Make.Object("PetUiCamera", preview.transform, typeof(Camera)))
                .Set("panelPetWindow", window).Set("panelPet", pets).Set("panelPetTameBuy", cost).Set("panelPetInfo", info).Set("panelBuy", buy)
                .Set("btnSelectPet", call).Set("btnUnSelectPet", Make.Button(w, "BtnDismiss", "Dismiss", tame.BtnDeselectPet))
                .Set("panelContentRectTransform", colors).Set("panelTemplateRectTransform", swatch).Set("ResPanel", timer)
                .Set("PetPanelTouch", touch).Set("CallButton", call).Set("TameButton", tameButton)
                .Set("InfoButton", Make.Button(w, "BtnInfo", "Info", tame.ShowInfo));
            return pets;
        }

        /// <summary>
        /// Loads a sprite from Resources by the "UI/" path plus the given name.
        /// </summary>
        static Sprite Sprite(string name) => Resources.Load<Sprite>("UI/" + name);
    }
}
