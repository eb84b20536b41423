// Stand-in of the Unity 4 engine: immediate-mode GUI. Each OnGUI pass records its controls for the console
// screen, and answers from the console's pending input (a click on a control's text, a typed field).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, MiddleCenter = 4 }
    public enum TextAlignment { Left, Center }

    public class GUIStyleState { public Color textColor = Color.white; public Texture2D background; }
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), onHover = new GUIStyleState();
        public RectOffset padding = new RectOffset();
        public Font font;
    }

    public class GUISkin : Object { }

    public class GUIContent
    {
        public string text = "";
        public GUIContent(string text) { this.text = text; }
    }

    public sealed class GUILayoutOption { internal GUILayoutOption() { } }

    // One recorded control of an OnGUI pass.
    public sealed class GUIControl
    {
        public string Kind;     // label, button, toggle, cell, field, password, window, box
        public string Text;
        public string Value;    // a field's text, a toggle's/cell's state
        public int Clickable = -1, Field = -1;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        static GUISkin defaultSkin = new GUISkin();
        public static GUISkin skin { get { return currentSkin ?? defaultSkin; } set { currentSkin = value; } }
        static GUISkin currentSkin;
        public static Color color = Color.white;
        public static int depth;

        static List<GUIControl> recording = new List<GUIControl>();
        public static List<GUIControl> LastPass { get; private set; } = new List<GUIControl>();
        static string clickText; static int clickIndex = -1;
        static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
        static int clickables, fields;
        static bool inPass; // controls exist only inside OnGUI: Unity throws for one made elsewhere
        internal static bool offScreen; // inside a window parked off the screen: drawn, neither seen nor clickable

        internal static void ResetState() { LastPass = new List<GUIControl>(); recording = new List<GUIControl>(); clickIndex = -1; typed.Clear(); }

        // The console asks: press the Nth clickable control of the last pass whose text, as the screen prints it
        // (line breaks as spaces), matches, case aside; the next pass takes the click if that control still shows it.
        public static bool Click(string text, int n)
        {
            var all = LastPass.Where(c => c.Clickable >= 0).ToList();
            text = Shown(text);
            var hits = all.Where(c => string.Equals(Shown(c.Text), text, StringComparison.OrdinalIgnoreCase)).ToList();
            if (hits.Count == 0) hits = all.Where(c => Shown(c.Text).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            if (n < 1 || n > hits.Count) return false;
            clickText = Shown(hits[n - 1].Text); clickIndex = hits[n - 1].Clickable; ClickTaken = false;
            return true;
        }
        public static bool ClickTaken { get; private set; }
        static string Shown(string text) { return text.Replace("\n", " ").Trim(); }
        public static bool Type(int n, string text)
        {
            if (!LastPass.Any(c => c.Field == n - 1)) return false;
            typed[n - 1] = text;
            return true;
        }

        internal static void BeginPass() { inPass = true; recording = new List<GUIControl>(); clickables = fields = 0; currentSkin = null; color = Color.white; depth = 0; }
        internal static void BeginBehaviour() { currentSkin = null; color = Color.white; offScreen = false; }
        internal static void EndPass()
        {
            LastPass = recording;
            inPass = false;
            clickIndex = -1;
            typed.Clear();
        }

        static void CheckOnGUI() { if (!inPass) throw new ArgumentException("You can only call GUI functions from inside OnGUI."); }
        internal static void Record(string kind, string text, string value = null) { CheckOnGUI(); if (!offScreen) recording.Add(new GUIControl { Kind = kind, Text = text ?? "", Value = value }); }
        internal static bool Clickable(string kind, string text, string value = null)
        {
            CheckOnGUI();
            if (offScreen) return false;
            var c = new GUIControl { Kind = kind, Text = text ?? "", Value = value, Clickable = clickables++ };
            recording.Add(c);
            bool hit = clickIndex == c.Clickable && string.Equals(clickText, Shown(c.Text), StringComparison.OrdinalIgnoreCase);
            if (hit) { clickIndex = -1; ClickTaken = true; }
            return hit;
        }
        internal static string Field(string kind, string value)
        {
            CheckOnGUI();
            if (offScreen) return value;
            var c = new GUIControl { Kind = kind, Text = "", Field = fields++ };
            string v;
            if (typed.TryGetValue(c.Field, out v)) { value = v; typed.Remove(c.Field); }
            c.Value = value ?? "";
            recording.Add(c);
            return value;
        }
        internal static string TextOf(GUIContent c) { return c == null ? "" : c.text; }
        internal static string TextOf(Texture t) { return t == null ? "" : t.name; }

        public static void Label(Rect r, string text) { Record("label", text); }
        /// <summary>
        /// Draws nothing and records nothing, so a texture never shows on the console screen; Unity
        /// draws it in the rectangle.
        /// </summary>
        public static void DrawTexture(Rect r, Texture t) { }
        public static bool Button(Rect r, string text) { return Clickable("button", text); }
        public static bool Button(Rect r, GUIContent c) { return Clickable("button", TextOf(c)); }
        public static string TextField(Rect r, string text) { return Field("field", text); }
        public static bool Toggle(Rect r, bool v, string text) { return Clickable("toggle", text, v ? "x" : " ") ? !v : v; }
        public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount) { return Grid(selected, texts); }
        public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount, GUIStyle s) { return Grid(selected, texts); }
        internal static int Grid(int selected, string[] texts)
        {
            int result = selected;
            for (int i = 0; i < texts.Length; i++) if (Clickable("cell", texts[i], i == selected ? "*" : "")) result = i;
            return result;
        }
        /// <summary>
        /// The name is ignored here; Unity gives the next control this name for keyboard focus.
        /// </summary>
        public static void SetNextControlName(string name) { }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] o) { GUI.Record("label", text); }
        public static bool Button(string text, params GUILayoutOption[] o) { return GUI.Clickable("button", text); }
        public static bool Button(Texture t, params GUILayoutOption[] o) { return GUI.Clickable("button", GUI.TextOf(t)); }
        public static string TextField(string text, params GUILayoutOption[] o) { return GUI.Field("field", text); }
        /// <summary>
        /// The maximum length is ignored and typed text comes back whole; Unity's field keeps at
        /// most max characters.
        /// </summary>
        public static string TextField(string text, int max, params GUILayoutOption[] o) { return GUI.Field("field", text); }
        /// <summary>
        /// The mask and maximum length are ignored; Unity shows each character as the mask and
        /// keeps at most max characters.
        /// </summary>
        public static string PasswordField(string text, char mask, int max, params GUILayoutOption[] o) { return GUI.Field("password", text); }
        public static bool Toggle(bool v, string text, params GUILayoutOption[] o) { return GUI.Toggle(new Rect(), v, text); }
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] o) { return GUI.Grid(selected, texts); }
        public static void Space(float pixels) { }
        /// <summary>
        /// Layout groups, areas and spacing do nothing here, so no control gets a position; Unity
        /// arranges the controls inside them.
        /// </summary>
        public static void BeginHorizontal(params GUILayoutOption[] o) { }
        public static void EndHorizontal() { }
        public static void BeginArea(Rect r) { }
        public static void EndArea() { }
        /// <summary>
        /// Returns the position it is given; Unity returns the new position after the user scrolls.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 pos, params GUILayoutOption[] o) { return pos; }
        public static void EndScrollView() { }
        public static Rect Window(int id, Rect r, GUI.WindowFunction f, string title, params GUILayoutOption[] o)
        {
            bool was = GUI.offScreen;
            GUI.offScreen |= r.xMax <= 0 || r.yMax <= 0 || r.x >= Screen.width || r.y >= Screen.height;
            GUI.Record("window", title);
            f(id);
            GUI.Record("endwindow", "");
            GUI.offScreen = was;
            return r;
        }
    }
}
