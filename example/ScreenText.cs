// The screen as text (`show [PATH]`): every active object under PATH (or, after "(fog)" or "(no fog)" and the skybox's
// two front textures and their blend, every root, under its scene's name in brackets) indented by depth, then what
// its enabled components show:
//   Title "Survival"        a Text
//   Icon [image coin]       an Image with a sprite (and "fill 0.5" below 1); images without a sprite are left out
//   BtnNew [button]         [button not interactable], [toggle on], [slider 0.5], [input "Bob"], [dropdown 1 "High"]
//   Music [audio 0.5]       a sound source at its volume; Dodo [animator State 3, WalkSpeed 1]: an animator's values
//   Player at (1, 0, 2)     a world object (no RectTransform) away from its parent: its world position, and
//                           "turned (0, 135, 0)" (its Euler angles) when turned from its parent
// Inactive objects are not on screen and are left out with their children.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class ScreenText
    {
        const int MaxText = 80;

        public static void Show(string path)
        {
            if (path == null)
            {
                string scene = null;
                var sky = RenderSettings.skybox;
                Console.WriteLine((RenderSettings.fog ? "(fog)" : "(no fog)") + (sky == null ? "" : " (sky " + sky.GetTexture("_FrontTex")?.name
                    + " to " + sky.GetTexture("_FrontTex1")?.name + ", blend " + F(sky.GetFloat("_Blend")) + ")"));
                foreach (var root in EngineHost.RootObjects())
                {
                    if (!root.activeSelf) continue;
                    if (root.scene.name != scene) Console.WriteLine("[" + (scene = root.scene.name) + "]");
                    Print(root, 0);
                }
                if (scene == null) Console.WriteLine("(nothing on screen)");
                return;
            }
            var go = EngineHost.Find(path);
            if (!go) Console.WriteLine("no object " + path);
            else if (!go.activeInHierarchy) Console.WriteLine(path + " is inactive");
            else Print(go, 0);
        }

        static void Print(GameObject go, int depth)
        {
            if (!go.activeSelf) return;
            Console.WriteLine(new string(' ', 2 * depth) + go.name + Describe(go));
            var t = go.transform;
            for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i).gameObject, depth + 1);
        }

        static string Describe(GameObject go)
        {
            var parts = new List<string>();
            var tr = go.transform;
            if (tr is not RectTransform && tr.localPosition != Vector3.zero)
                parts.Add("at (" + F(tr.position.x) + ", " + F(tr.position.y) + ", " + F(tr.position.z) + ")");
            if (tr is not RectTransform && tr.localRotation.eulerAngles != Vector3.zero)
                parts.Add("turned (" + Angle(tr.rotation.eulerAngles.x) + ", " + Angle(tr.rotation.eulerAngles.y) + ", " + Angle(tr.rotation.eulerAngles.z) + ")");
            foreach (var c in go.GetComponents<Behaviour>())
            {
                if (!c.enabled) continue;
                switch (c)
                {
                    case Text t: parts.Add(Quote(t.text)); break;
                    case Image i when i.sprite: parts.Add("[image" + (i.sprite.name != "" ? " " + i.sprite.name : "") + (i.fillAmount < 1 ? " fill " + F(i.fillAmount) : "") + "]"); break;
                    case Button b: parts.Add(Control("button", b)); break;
                    case Toggle t: parts.Add(Control("toggle " + (t.isOn ? "on" : "off"), t)); break;
                    case Slider s: parts.Add(Control("slider " + F(s.value), s)); break;
                    case AudioSource a: parts.Add("[audio " + F(a.volume) + "]"); break;
                    case Animator an:
                        var values = new List<string>();
                        foreach (var p in an.parameters)
                            values.Add(p.name + " " + (p.type == AnimatorControllerParameterType.Int ? an.GetInteger(p.name).ToString() : F(an.GetFloat(p.name))));
                        values.Sort(StringComparer.Ordinal);
                        if (values.Count > 0) parts.Add("[animator " + string.Join(", ", values) + "]");
                        break;
                    case InputField f: parts.Add(Control("input " + Quote(f.text), f)); break;
                    case Dropdown d:
                        string shown = d.value < d.options.Count ? " " + Quote(d.options[d.value].text) : "";
                        parts.Add(Control("dropdown " + d.value + shown, d));
                        break;
                }
            }
            return parts.Count == 0 ? "" : " " + string.Join(" ", parts);
        }

        static string Control(string what, Selectable s) => "[" + what + (s.interactable ? "" : " not interactable") + "]";

        static string Quote(string s)
        {
            s = (s ?? "").Replace("\r", "").Replace("\n", "\\n");
            return "\"" + (s.Length > MaxText ? s.Substring(0, MaxText) + "..." : s) + "\"";
        }

        static string F(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);

        /// <summary>An angle from 0 up to 360, to three decimals.</summary>
        static string Angle(float v) => F((float)(Math.Round(v, 3) % 360 + 360) % 360);
    }
}
