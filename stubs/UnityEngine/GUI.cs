// Stand-in of the Unity 4 engine: immediate-mode GUI. Each OnGUI pass records its controls for the console
// screen, and answers from the console's pending input (a click on a control's text, a typed field).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextAlignment { Left, Center, Right }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class GUIStyleState { public Color textColor = Color.white; public Texture2D background; }
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState(), onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap, richText, stretchWidth = true, stretchHeight;
        public float fixedHeight, fixedWidth;
        public RectOffset padding = new RectOffset(), margin = new RectOffset(), border = new RectOffset(), overflow = new RectOffset();
        public Font font;
        public ImagePosition imagePosition;
        public Vector2 contentOffset;
        public string name = "";
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { if (other != null) { fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap; normal = other.normal; } }
        public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
        public static GUIStyle none { get { return new GUIStyle(); } }
        public Vector2 CalcSize(GUIContent c) { return new Vector2((c.text ?? "").Length * 8, 20); }
        public float CalcHeight(GUIContent c, float width) { return 20; }
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle box = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle(), textArea = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle(), window = new GUIStyle(), horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle(), verticalSlider = new GUIStyle(), verticalSliderThumb = new GUIStyle(), horizontalScrollbar = new GUIStyle(), verticalScrollbar = new GUIStyle(), scrollView = new GUIStyle();
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle GetStyle(string name) { return customStyles.FirstOrDefault(s => s.name == name) ?? new GUIStyle { name = name }; }
        public GUIStyle FindStyle(string name) { return GetStyle(name); }
    }

    public class GUIContent
    {
        public string text = "", tooltip = "";
        public Texture image;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
        public static GUIContent none { get { return new GUIContent(); } }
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
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static bool enabled = true, changed;
        public static int depth;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static string tooltip = "";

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

        internal static void BeginPass() { inPass = true; recording = new List<GUIControl>(); clickables = fields = 0; currentSkin = null; color = Color.white; enabled = true; depth = 0; }
        internal static void BeginBehaviour() { currentSkin = null; color = Color.white; enabled = true; offScreen = false; }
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
            bool hit = clickIndex == c.Clickable && string.Equals(clickText, Shown(c.Text), StringComparison.OrdinalIgnoreCase) && enabled;
            if (hit) { clickIndex = -1; changed = true; ClickTaken = true; }
            return hit;
        }
        internal static string Field(string kind, string value)
        {
            CheckOnGUI();
            if (offScreen) return value;
            var c = new GUIControl { Kind = kind, Text = "", Field = fields++ };
            string v;
            if (typed.TryGetValue(c.Field, out v)) { value = v; typed.Remove(c.Field); changed = true; }
            c.Value = value ?? "";
            recording.Add(c);
            return value;
        }
        internal static string TextOf(GUIContent c) { return c == null ? "" : !string.IsNullOrEmpty(c.text) ? c.text : c.image != null ? c.image.name : ""; }
        internal static string TextOf(Texture t) { return t == null ? "" : t.name; }

        public static void Label(Rect r, string text) { Record("label", text); }
        public static void Label(Rect r, string text, GUIStyle s) { Record("label", text); }
        public static void Label(Rect r, Texture t) { }
        public static void Label(Rect r, Texture t, GUIStyle s) { }
        public static void Label(Rect r, GUIContent c) { Record("label", TextOf(c)); }
        public static void Label(Rect r, GUIContent c, GUIStyle s) { Record("label", TextOf(c)); }
        public static void Box(Rect r, string text) { Record("label", text); }
        public static void Box(Rect r, string text, GUIStyle s) { Record("label", text); }
        public static void Box(Rect r, Texture t) { }
        public static void Box(Rect r, GUIContent c) { Record("label", TextOf(c)); }
        public static void DrawTexture(Rect r, Texture t) { }
        public static void DrawTexture(Rect r, Texture t, ScaleMode m) { }
        public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha) { }
        public static bool Button(Rect r, string text) { return Clickable("button", text); }
        public static bool Button(Rect r, string text, GUIStyle s) { return Clickable("button", text); }
        public static bool Button(Rect r, Texture t) { return Clickable("button", TextOf(t)); }
        public static bool Button(Rect r, Texture t, GUIStyle s) { return Clickable("button", TextOf(t)); }
        public static bool Button(Rect r, GUIContent c) { return Clickable("button", TextOf(c)); }
        public static bool Button(Rect r, GUIContent c, GUIStyle s) { return Clickable("button", TextOf(c)); }
        public static bool RepeatButton(Rect r, string text) { return Clickable("button", text); }
        public static string TextField(Rect r, string text) { return Field("field", text); }
        public static string TextField(Rect r, string text, int max) { return Field("field", text); }
        public static string TextField(Rect r, string text, GUIStyle s) { return Field("field", text); }
        public static string TextField(Rect r, string text, int max, GUIStyle s) { return Field("field", text); }
        public static string TextArea(Rect r, string text) { return Field("field", text); }
        public static string PasswordField(Rect r, string text, char mask) { return Field("password", text); }
        public static bool Toggle(Rect r, bool v, string text) { return Clickable("toggle", text, v ? "x" : " ") ? !v : v; }
        public static bool Toggle(Rect r, bool v, string text, GUIStyle s) { return Toggle(r, v, text); }
        public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount) { return Grid(selected, texts); }
        public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount, GUIStyle s) { return Grid(selected, texts); }
        public static int Toolbar(Rect r, int selected, string[] texts) { return Grid(selected, texts); }
        internal static int Grid(int selected, string[] texts)
        {
            int result = selected;
            for (int i = 0; i < texts.Length; i++) if (Clickable("cell", texts[i], i == selected ? "*" : "")) result = i;
            return result;
        }
        public static float HorizontalSlider(Rect r, float v, float min, float max) { return v; }
        public static float VerticalSlider(Rect r, float v, float min, float max) { return v; }
        public static Rect Window(int id, Rect r, WindowFunction f, string title) { return GUILayout.Window(id, r, f, title); }
        public static Rect ModalWindow(int id, Rect r, WindowFunction f, string title) { return GUILayout.Window(id, r, f, title); }
        public static void DragWindow() { }
        public static void DragWindow(Rect r) { }
        public static void BringWindowToFront(int id) { }
        public static void FocusWindow(int id) { }
        public static void SetNextControlName(string name) { }
        public static string GetNameOfFocusedControl() { return ""; }
        public static void FocusControl(string name) { }
        public static void BeginGroup(Rect r) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view) { return pos; }
        public static void EndScrollView() { }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }
        public static GUILayoutOption MinWidth(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption MaxWidth(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption MinHeight(float h) { return new GUILayoutOption(); }
        public static GUILayoutOption MaxHeight(float h) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandWidth(bool e) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandHeight(bool e) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] o) { GUI.Record("label", text); }
        public static void Label(string text, GUIStyle s, params GUILayoutOption[] o) { GUI.Record("label", text); }
        public static void Label(Texture t, params GUILayoutOption[] o) { }
        public static void Label(Texture t, GUIStyle s, params GUILayoutOption[] o) { }
        public static void Label(GUIContent c, params GUILayoutOption[] o) { GUI.Record("label", GUI.TextOf(c)); }
        public static void Label(GUIContent c, GUIStyle s, params GUILayoutOption[] o) { GUI.Record("label", GUI.TextOf(c)); }
        public static void Box(string text, params GUILayoutOption[] o) { GUI.Record("label", text); }
        public static void Box(string text, GUIStyle s, params GUILayoutOption[] o) { GUI.Record("label", text); }
        public static void Box(Texture t, params GUILayoutOption[] o) { }
        public static void Box(Texture t, GUIStyle s, params GUILayoutOption[] o) { }
        public static bool Button(string text, params GUILayoutOption[] o) { return GUI.Clickable("button", text); }
        public static bool Button(string text, GUIStyle s, params GUILayoutOption[] o) { return GUI.Clickable("button", text); }
        public static bool Button(Texture t, params GUILayoutOption[] o) { return GUI.Clickable("button", GUI.TextOf(t)); }
        public static bool Button(Texture t, GUIStyle s, params GUILayoutOption[] o) { return GUI.Clickable("button", GUI.TextOf(t)); }
        public static bool Button(GUIContent c, params GUILayoutOption[] o) { return GUI.Clickable("button", GUI.TextOf(c)); }
        public static bool Button(GUIContent c, GUIStyle s, params GUILayoutOption[] o) { return GUI.Clickable("button", GUI.TextOf(c)); }
        public static bool RepeatButton(string text, params GUILayoutOption[] o) { return GUI.Clickable("button", text); }
        public static string TextField(string text, params GUILayoutOption[] o) { return GUI.Field("field", text); }
        public static string TextField(string text, int max, params GUILayoutOption[] o) { return GUI.Field("field", text); }
        public static string TextField(string text, GUIStyle s, params GUILayoutOption[] o) { return GUI.Field("field", text); }
        public static string TextField(string text, int max, GUIStyle s, params GUILayoutOption[] o) { return GUI.Field("field", text); }
        public static string TextArea(string text, params GUILayoutOption[] o) { return GUI.Field("field", text); }
        public static string PasswordField(string text, char mask, params GUILayoutOption[] o) { return GUI.Field("password", text); }
        public static string PasswordField(string text, char mask, int max, params GUILayoutOption[] o) { return GUI.Field("password", text); }
        public static string PasswordField(string text, char mask, GUIStyle s, params GUILayoutOption[] o) { return GUI.Field("password", text); }
        public static bool Toggle(bool v, string text, params GUILayoutOption[] o) { return GUI.Toggle(new Rect(), v, text); }
        public static bool Toggle(bool v, string text, GUIStyle s, params GUILayoutOption[] o) { return GUI.Toggle(new Rect(), v, text); }
        public static bool Toggle(bool v, Texture t, params GUILayoutOption[] o) { return GUI.Toggle(new Rect(), v, GUI.TextOf(t)); }
        public static bool Toggle(bool v, GUIContent c, params GUILayoutOption[] o) { return GUI.Toggle(new Rect(), v, GUI.TextOf(c)); }
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] o) { return GUI.Grid(selected, texts); }
        public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle s, params GUILayoutOption[] o) { return GUI.Grid(selected, texts); }
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] o) { return GUI.Grid(selected, texts); }
        public static float HorizontalSlider(float v, float min, float max, params GUILayoutOption[] o) { return v; }
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] o) { }
        public static void BeginHorizontal(GUIStyle s, params GUILayoutOption[] o) { }
        public static void BeginHorizontal(string s, params GUILayoutOption[] o) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] o) { }
        public static void BeginVertical(GUIStyle s, params GUILayoutOption[] o) { }
        public static void BeginVertical(string s, params GUILayoutOption[] o) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect r) { }
        public static void BeginArea(Rect r, string text) { if (!string.IsNullOrEmpty(text)) GUI.Record("label", text); }
        public static void BeginArea(Rect r, GUIStyle s) { }
        public static void BeginArea(Rect r, string text, GUIStyle s) { BeginArea(r, text); }
        public static void BeginArea(Rect r, Texture t) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 pos, params GUILayoutOption[] o) { return pos; }
        public static Vector2 BeginScrollView(Vector2 pos, GUIStyle s, params GUILayoutOption[] o) { return pos; }
        public static Vector2 BeginScrollView(Vector2 pos, bool h, bool v, params GUILayoutOption[] o) { return pos; }
        public static Vector2 BeginScrollView(Vector2 pos, GUIStyle h, GUIStyle v, params GUILayoutOption[] o) { return pos; }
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
        public static Rect Window(int id, Rect r, GUI.WindowFunction f, string title, GUIStyle s, params GUILayoutOption[] o) { return Window(id, r, f, title); }
    }

    public static class GUIUtility
    {
        public static int hotControl, keyboardControl;
        public static Vector2 GUIToScreenPoint(Vector2 p) { return p; }
        public static void RotateAroundPivot(float angle, Vector2 pivot) { }
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { }
    }

    public struct Matrix4x4
    {
        public static Matrix4x4 identity { get { return new Matrix4x4(); } }
        public static Matrix4x4 TRS(Vector3 p, Quaternion q, Vector3 s) { return new Matrix4x4(); }
    }
}
