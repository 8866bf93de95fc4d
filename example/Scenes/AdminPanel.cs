// The admin panel of the "UI_Controller" scene (debug builds): its controls under Back, each wired to the
// PanelAdmin method its name says, and the quest rows; the HUD's BtnAdmin shows it. It starts active with Back hidden, so that in a
// release build PanelAdmin's Start removes it.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the admin panel's hierarchy in code: a PanelAdmin object under the canvas, with one
    /// child, Back, that holds every control. Local functions create each kind of control as a
    /// child of Back and hook its change event to the PanelAdmin method passed in. Chained Set
    /// calls hand the controls to the panel's fields by field name. Buttons get their handlers
    /// through Make.Button. The pet and position dropdowns get no handler and are only stored. Back
    /// is switched off only after every control and quest row exists under it.
    /// </summary>
    public static class AdminPanel
    {
        public static PanelAdmin Build(Transform canvas)
        {
            var admin = Make.Ui<PanelAdmin>("PanelAdmin", canvas);
            var back = Make.Ui("Back", admin.transform);
            var b = back.transform;
            // The name is both the object's name and its label, so a toggle is reached by the same
            // word it shows.
            Toggle Toggle(string name, UnityAction call)
            {
                var t = Make.Toggle(b, name, name);
                t.onValueChanged.AddListener(call);
                return t;
            }
            Slider Slider(string name, UnityAction call)
            {
                var s = Make.Slider(b, name);
                s.onValueChanged.AddListener(call);
                return s;
            }
            // Returns the field, not the button. The button is a separate child of Back, and a
            // click on it runs call. A null button makes only the field.
            InputField Field(string name, string button, UnityAction call)
            {
                var f = Make.Ui(name, b).AddComponent<InputField>();
                if (button != null) Make.Button(b, button, button, call);
                return f;
            }
            // Options are added in array order, so a picked index is the option's position in the
            // array. A null call leaves the dropdown unwired. With no options, pick refuses every
            // index until something fills the list.
            Dropdown Dropdown(string name, UnityAction call, params string[] options)
            {
                var d = Make.Ui(name, b).AddComponent<Dropdown>();
                foreach (var o in options) d.options.Add(new Dropdown.OptionData { text = o });
                if (call != null) d.onValueChanged.AddListener(call);
                return d;
            }

            // The string names a PanelAdmin field, not the object. For example, itemInputField
            // holds the InputField named ItemCount.
            admin.Set("Back", back)
                .Set("itemDropDown", Dropdown("ItemDropDown", admin.ItemDropDownOnValueChanged))
                .Set("itemInputField", Field("ItemCount", "BtnAddItem", admin.BtnAddItem));
            Make.Button(b, "BtnDropAll", "BtnDropAll", admin.BtnDropAll);
            Make.Button(b, "BtnRemoveAll", "BtnRemoveAll", admin.BtnRemoveAll);
            admin.Set("ToggleInfinitySkill", Toggle("ToggleInfinitySkill", admin.ToggleInfinitySkillOnValueChanged))
                .Set("ToggleSkillFireboll", Toggle("ToggleSkillFireboll", admin.ToggleSkillFirebollOnValueChanged))
                .Set("ToggleSkillHeal", Toggle("ToggleSkillHeal", admin.ToggleSkillHealOnValueChanged))
                .Set("ToggleSkillSpeed", Toggle("ToggleSkillSpeed", admin.ToggleSkillSpeedOnValueChanged));
            Make.Button(b, "BtnResetSkillCD", "BtnResetSkillCD", admin.ResetSkillCD);
            admin.Set("ToggleInfinityStat", Toggle("ToggleInfinityStat", admin.ToggleInfinityStatOnValueChanged))
                .Set("sliderHP", Slider("SliderHP", admin.SliderHPOnValueChanged))
                .Set("sliderFood", Slider("SliderFood", admin.SliderFoodOnValueChanged))
                .Set("sliderEnergy", Slider("SliderEnergy", admin.SliderEnergyOnValueChanged))
                .Set("goldInputField", Field("Gold", "BtnSetGold", admin.BtnSetGold))
                .Set("eggInputField", Field("Egg", "BtnSetEgg", admin.BtnSetEgg))
                .Set("bagSizeInputField", Field("BagSize", "BtnBagSize", admin.BtnBagSize))
                .Set("timeInputField", Field("Time", "BtnSetTime", admin.BtnSetTime))
                .Set("ToggleUseCustomWeather", Toggle("ToggleUseCustomWeather", admin.ToggleUseCustomWeatherOnValueChanged))
                .Set("ToggleRainNow", Toggle("ToggleRainNow", admin.ToggleRainNowOnValueChanged))
                .Set("weatherDropDown", Dropdown("WeatherDropDown", admin.WeatherDropDownOnValueChanged, Enum.GetNames(typeof(TOD_WeatherType))))
                .Set("cloudDropDown", Dropdown("CloudDropDown", admin.CloudDropDownOnValueChanged, Enum.GetNames(typeof(TOD_CloudType))[1..]))
                .Set("ToggleUseConsole", Toggle("ToggleUseConsole", admin.ToggleConsoleOnValueChanged))
                .Set("ToggleMemoryLoad", Toggle("ToggleMemoryLoad", admin.ToggleMemoryLoadOnValueChanged))
                .Set("ToggleUseFPS", Toggle("ToggleUseFPS", admin.ToggleFPSOnValueChanged))
                .Set("petDropDown", Dropdown("PetDropDown", null));
            Make.Button(b, "BtnAddPet", "BtnAddPet", admin.BtnAddPet);
            // The position text starts empty. The two fixed points are stored on the panel beside
            // the position controls.
            admin.Set("textPosition", Make.Text(b, "Position", ""))
                .Set("positionDropDown", Dropdown("PositionDropDown", null))
                .Set("points", new[] { new Vector3(20, 0, 180), new Vector3(100, 0, 100) });
            Make.Button(b, "BtnAddPosition", "BtnAddPosition", admin.BtnAddPosition);
            Make.Button(b, "BtnDeletePosition", "BtnDeletePosition", admin.BtnDeletePosition);
            Make.Button(b, "BtnTeleportPosition", "BtnTeleportPosition", admin.BtnTeleportPosition);
            admin.Set("ToggleNoAds", Toggle("ToggleNoAds", admin.ToggleNoAdsOnValueChanged))
                .Set("ToggleNoAdsAB", Toggle("ToggleNoAdsAB", admin.ToggleNoAdsABOnValueChanged));
            Make.Button(b, "BtnTestPush", "BtnTestPush", admin.GenerateTestPush);
            Make.Button(b, "BtnTestEvent", "BtnTestEvent", admin.GenerateTestEvent);
            // A row per quest, each holding its quest (prefab instances placed in the panel).
            foreach (var quest in new[] { "Quest_Rope", "Quest_Bonfire" })
            {
                // Each row is named after its quest and is a child of Back. It holds an Incendent
                // whose Name is that quest name, plus an empty name text and a toggle labelled
                // Done.
                var row = Make.Ui<PanelAdminQuestPrefab>(quest, b);
                row.Set("QuestNameText", Make.Text(row.transform, "Name", "")).Set("QuestToggle", Make.Toggle(row.transform, "Toggle", "Done"))
                    .Set("Incendent", new Survival.Incendent.Incendent { Name = quest });
            }
            Make.Button(b, "BtnClose", "Close", admin.Hide);
            // Only Back goes inactive; the PanelAdmin object stays active. Until Back is shown
            // again, the controls under it are inactive in the hierarchy, so tap, toggle, slide,
            // type and pick report them as inactive.
            back.SetActive(false);
            return admin;
        }
    }
}
