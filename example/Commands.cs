// Typed input, one command a line, acting as the player's finger does (Program steps a player's pause after each):
//   tap PATH              a click on the nearest click handler at or above PATH (Button clicked, Toggle flipped)
//   toggle PATH on|off    a tap on the Toggle at PATH if it is not already so
//   slide PATH VALUE      Slider.value            pick PATH INDEX     Dropdown.value
//   type PATH TEXT        InputField.text (TEXT: the rest of the line; "" for empty)
//   press PATH / release PATH   pointer down / up (mouse button 0 and a touch held between them); released over
//                         another object, the finger entered it: it gets pointer enter (and exit as the finger
//                         lifts), the pressed object pointer up, as in Unity's event system
//   drag PATH X Y         begin drag, drag to (X, Y), one frame, end drag; while pressed, the drag ends at release
//   wait SECONDS          frames of simulated time       show [PATH]   the screen (ScreenText)
//   menu PATH ITEM        the editor's context menu: runs the [ContextMenu(ITEM)] method of a component at PATH
// PATH: names from a root down, "Canvas/PanelMenu/BtnNew"; quote it if a name has spaces and a value follows.
// Controls must be active in the hierarchy; tap, toggle, slide, type and pick need them interactable too.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    public static class Commands
    {
        const string Known = "tap, toggle, slide, type, pick, press, release, drag, wait, show, menu, quit";

        public static void Run(string line)
        {
            int i = 0;
            string verb = Next(line, ref i);
            var t = new List<string>();
            for (int j = i; SkipSpace(line, ref j) < line.Length;) t.Add(Next(line, ref j));
            string last = t.Count > 0 ? t[t.Count - 1] : null;
            float x = 0, y = 0;
            switch (verb)
            {
                case "tap" when t.Count > 0: Tap(PathOf(t, 0)); break;
                case "toggle" when t.Count > 1 && (last == "on" || last == "off"): SetToggle(PathOf(t, 1), last == "on"); break;
                case "slide" when t.Count > 1 && Num(last, out x): Slide(PathOf(t, 1), x); break;
                case "pick" when t.Count > 1 && int.TryParse(last, out int index): Pick(PathOf(t, 1), index); break;
                case "type" when t.Count > 0: Type(t[0], TextAfterPath(line, i)); break;
                case "press" when t.Count > 0: Press(PathOf(t, 0)); break;
                case "release" when t.Count > 0: Release(PathOf(t, 0)); break;
                case "drag" when t.Count > 2 && Num(t[t.Count - 2], out x) && Num(last, out y): Drag(PathOf(t, 2), new Vector2(x, y)); break;
                case "wait" when t.Count == 1 && Num(last, out x) && x >= 0: Player.Wait(x); break;
                case "show": ScreenText.Show(t.Count == 0 ? null : PathOf(t, 0)); break;
                case "menu" when t.Count > 1: Menu(PathOf(t, 1), last); break;
                default: Console.WriteLine("unknown or incomplete command: " + line + " (" + Known + ")"); break;
            }
        }

        // The commands

        static void Tap(string path)
        {
            var go = Active(path);
            if (!go || !Interactable(go, path)) return;
            var (target, handlers) = Handlers<IPointerClickHandler>(go);
            if (target && !Interactable(target, path)) return;
            TapScreen();
            if (handlers.Count == 0) { Console.WriteLine(path + " has no click handler: only the screen is tapped"); return; }
            var e = Pointer();
            foreach (var h in handlers) Call(() => h.OnPointerClick(e));
        }

        static void SetToggle(string path, bool on)
        {
            var toggle = Control<Toggle>(path);
            if (!toggle) return;
            if (toggle.isOn == on) { Console.WriteLine(path + " is already " + (on ? "on" : "off")); return; }
            TapScreen();
            Call(() => toggle.OnPointerClick(Pointer()));
            if (toggle.isOn != on) Console.WriteLine(path + " stays " + (on ? "off" : "on") + " (its group keeps one on)");
        }

        static void Slide(string path, float value)
        {
            var slider = Control<Slider>(path);
            if (!slider) return;
            Call(() => slider.value = value);
            if (slider.value != value) Console.WriteLine(path + " goes from " + F(slider.minValue) + " to " + F(slider.maxValue) + ": set to " + F(slider.value));
        }

        static void Pick(string path, int index)
        {
            var dropdown = Control<Dropdown>(path);
            if (!dropdown) return;
            if (index < 0 || index >= dropdown.options.Count) { Console.WriteLine(path + " has " + dropdown.options.Count + " options (0 to " + (dropdown.options.Count - 1) + ")"); return; }
            Call(() => dropdown.value = index);
        }

        static void Type(string path, string text)
        {
            var field = Control<InputField>(path);
            if (field) field.text = text;
        }

        /// <summary>The object the held finger went down on, and the one it drags (with its event).</summary>
        static GameObject pressed, dragged;
        static PointerEventData dragEvent;

        static void Press(string path)
        {
            var go = Active(path);
            if (!go) return;
            EngineHost.SetMouseButton(0, true);
            Player.FingerDown(EngineHost.MousePosition);
            pressed = go;
            var (_, handlers) = Handlers<IPointerDownHandler>(go);
            var e = Pointer();
            foreach (var h in handlers) Call(() => h.OnPointerDown(e));
        }

        static void Release(string path)
        {
            EngineHost.SetMouseButton(0, false);
            Player.FingerUp();
            var over = Active(path);
            var down = pressed && pressed.activeInHierarchy ? pressed : over;
            var e = Pointer();
            if (over && over != down) foreach (var h in Handlers<IPointerEnterHandler>(over).Item2) Call(() => h.OnPointerEnter(e));
            if (down) foreach (var h in Handlers<IPointerUpHandler>(down).Item2) Call(() => h.OnPointerUp(e));
            if (dragged)
            {
                dragEvent.delta = Vector2.zero;
                foreach (var h in Enabled<IEndDragHandler>(dragged)) Call(() => h.OnEndDrag(dragEvent));
            }
            if (over && over != down) foreach (var h in Handlers<IPointerExitHandler>(over).Item2) Call(() => h.OnPointerExit(e));
            pressed = dragged = null;
        }

        static void Drag(string path, Vector2 to)
        {
            var go = Active(path);
            if (!go) return;
            var (target, _) = Handlers<IDragHandler>(go);
            Vector2 from = EngineHost.MousePosition;
            if (target && dragged != target)
            {
                dragged = target;
                dragEvent = new PointerEventData { position = from };
                foreach (var h in Enabled<IBeginDragHandler>(target)) Call(() => h.OnBeginDrag(dragEvent));
            }
            EngineHost.MousePosition = to;
            Player.FingerMove(to);
            if (target)
            {
                dragEvent.position = to;
                dragEvent.delta = to - from;
                foreach (var h in Enabled<IDragHandler>(target)) Call(() => h.OnDrag(dragEvent));
            }
            Player.Step();
            if (!target) Console.WriteLine(path + " has nothing to drag");
            else if (!pressed)
            {
                dragEvent.delta = Vector2.zero;
                foreach (var h in Enabled<IEndDragHandler>(target)) Call(() => h.OnEndDrag(dragEvent));
                dragged = null;
            }
        }

        static void Menu(string path, string item)
        {
            var go = EngineHost.Find(path);
            if (!go) { Console.WriteLine("no object " + path); return; }
            foreach (var c in go.GetComponents<MonoBehaviour>())
                foreach (var m in c.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                    foreach (ContextMenu a in m.GetCustomAttributes(typeof(ContextMenu), true))
                        if (a.menuItem == item && m.GetParameters().Length == 0) { Call(() => m.Invoke(c, null)); return; }
            Console.WriteLine(path + " has no context menu item " + item);
        }

        // Finding what the finger reaches

        static GameObject Active(string path)
        {
            var go = EngineHost.Find(path);
            if (!go) Console.WriteLine("no object " + path);
            else if (!go.activeInHierarchy) Console.WriteLine(path + " is inactive");
            else return go;
            return null;
        }

        static bool Interactable(GameObject go, string path)
        {
            var s = go.GetComponent<Selectable>();
            if (!s || (s.interactable && s.isActiveAndEnabled)) return true;
            Console.WriteLine(path + " is not interactable");
            return false;
        }

        static T Control<T>(string path) where T : Selectable
        {
            var go = Active(path);
            if (!go) return null;
            var c = go.GetComponent<T>();
            if (!c) { Console.WriteLine(path + " has no " + typeof(T).Name); return null; }
            return Interactable(go, path) ? c : null;
        }

        /// <summary>As Unity's event system: the nearest object at or above go with an enabled handler, and its handlers.</summary>
        static (GameObject, List<T>) Handlers<T>(GameObject go)
        {
            for (var tr = go.transform; tr; tr = tr.parent)
            {
                var list = Enabled<T>(tr.gameObject);
                if (list.Count > 0) return (tr.gameObject, list);
            }
            return (null, new List<T>());
        }

        static List<T> Enabled<T>(GameObject go)
        {
            var list = new List<T>();
            foreach (var c in go.GetComponents<Component>())
                if (c is T h && (c is not Behaviour b || b.isActiveAndEnabled)) list.Add(h);
            return list;
        }

        // Helpers

        /// <summary>The finger touched the screen: Input.GetMouseButtonDown(0) is true in the next frame.</summary>
        static void TapScreen()
        {
            EngineHost.SetMouseButton(0, true);
            EngineHost.SetMouseButton(0, false);
        }

        static PointerEventData Pointer() => new PointerEventData { position = EngineHost.MousePosition };

        /// <summary>An exception in a handler is logged and the input goes on, as in Unity's event system.</summary>
        static void Call(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static string PathOf(List<string> t, int trailing) => string.Join(" ", t.GetRange(0, t.Count - trailing));

        static bool Num(string s, out float v) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);

        static string F(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);

        static int SkipSpace(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            return i;
        }

        /// <summary>The next word, or a "quoted string" without its quotes.</summary>
        static string Next(string s, ref int i)
        {
            SkipSpace(s, ref i);
            int start = i;
            if (i < s.Length && s[i] == '"')
            {
                int end = s.IndexOf('"', i + 1);
                if (end < 0) end = s.Length;
                i = Math.Min(end + 1, s.Length);
                return s.Substring(start + 1, end - start - 1);
            }
            while (i < s.Length && !char.IsWhiteSpace(s[i])) i++;
            return s.Substring(start, i - start);
        }

        static string TextAfterPath(string line, int i)
        {
            Next(line, ref i);
            string text = line.Substring(SkipSpace(line, ref i));
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }
    }
}
