// Stand-in of the Unity 4 player's screen: a console that reads typed commands, steps the loop and prints
// what the screen shows (GUI controls of the last OnGUI pass, visible GUIText texts, visible GUITextures, the log).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class ConsoleScreen
    {
        public const int FramesPerCommand = 15;
        readonly Func<string, string> decode;
        readonly List<string> shownLog = new List<string>();

        // decode: how a stored value reads in `prefs` (the game's own decoder of signed values).
        public ConsoleScreen(Func<string, string> decode) { this.decode = decode; }

        public void Run(TextReader input, TextWriter output)
        {
            Steps(FramesPerCommand);
            output.WriteLine(Screen());
            string line;
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                string reply = Execute(line);
                output.WriteLine("> " + line.Trim());
                output.WriteLine(reply);
            }
        }

        public void Steps(int frames) { for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step(); }

        // Runs one command and answers with the screen (or the command's own output).
        public string Execute(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string cmd = w[0].ToLowerInvariant(), rest = line.Trim().Substring(w[0].Length).Trim();
            switch (cmd)
            {
                case "click":
                    int n = 1, k;
                    string text = rest;
                    if (w.Length > 2 && int.TryParse(w[w.Length - 1], out k)) { n = k; text = rest.Substring(0, rest.LastIndexOf(' ')).Trim(); }
                    if (!GUI.Click(text, n)) return "no control shows \"" + text + "\"" + (n > 1 ? " (" + n + ")" : "");
                    Steps(FramesPerCommand);
                    return (GUI.ClickTaken ? "" : "no control took the click on \"" + text + "\"\n") + Screen();
                case "type":
                    int f;
                    if (w.Length < 2 || !int.TryParse(w[1], out f)) return "usage: type N TEXT";
                    if (!GUI.Type(f, rest.Substring(w[1].Length).Trim())) return "no field " + f;
                    break;
                case "tap": case "hold":
                    GameObject g = Target(rest);
                    if (g == null) return "no object " + rest;
                    if (!UnderPointer(g)) return rest + " is not on screen";
                    if (cmd == "tap") Input.Tap(g); else Input.Hold(g);
                    break;
                case "release":
                    Input.Release();
                    break;
                case "key":
                    KeyCode code;
                    if (!Enum.TryParse(rest, true, out code)) return "no key " + rest;
                    Input.Key(code);
                    break;
                case "swipe":
                    Input.Swipe(rest.ToLowerInvariant() == "down" ? -200 : 200);
                    break;
                case "wait":
                    float s;
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) return "usage: wait SECONDS";
                    Steps(Mathf.CeilToInt(s / Engine.FrameTime));
                    return Screen();
                case "screen": return Screen();
                case "prefs": return Prefs(rest);
                case "quit": Engine.QuitRequested = true; return "bye";
                default: return "commands: click TEXT [N], type N TEXT, tap NAME, hold NAME, release NAME, key CODE, swipe up|down, wait S, screen, prefs [KEY], quit";
            }
            Steps(FramesPerCommand);
            return Screen();
        }

        static GameObject Target(string name)
        {
            GameObject g = GameObject.Find(name);
            if (g != null) return g;
            return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
        }

        // As Unity sends touches only to a GUI element under the pointer: one of the object's GUI elements is hit
        // at its centre, and that centre lies on the screen. Other objects (colliders) are taken as they are.
        static bool UnderPointer(GameObject g)
        {
            var elements = g.components.OfType<GUIElement>().ToList();
            return elements.Count == 0 || elements.Any(e =>
            {
                Vector2 c = e.GetScreenRect().center;
                return e.HitTest(c) && c.x >= 0 && c.y >= 0 && c.x < UnityEngine.Screen.width && c.y < UnityEngine.Screen.height;
            });
        }

        public string Prefs(string key)
        {
            var sb = new StringBuilder();
            foreach (string k in PlayerPrefs.Keys.Where(k => key.Length == 0 || k == key))
            {
                string raw = PlayerPrefs.GetString(k);
                sb.AppendLine(k + " = " + (raw.Contains("$") && decode != null ? decode(raw) : raw));
            }
            return sb.Length == 0 ? "(no stored value" + (key.Length > 0 ? " " + key : "") + ")" : sb.ToString().TrimEnd();
        }

        public static bool OnScreen(GUIElement e)
        {
            Rect r = e.GetScreenRect();
            return r.xMax > 0 && r.yMax > 0 && r.x < UnityEngine.Screen.width && r.y < UnityEngine.Screen.height;
        }

        public static IEnumerable<GUIElement> Visible<T>() where T : GUIElement
        {
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(e => e.enabled && OnScreen(e)).Cast<GUIElement>();
        }

        public string Screen()
        {
            var sb = new StringBuilder();
            sb.AppendLine("== " + Engine.LoadedLevelName + " ==  (" + Time.realtimeSinceStartup.ToString("0.0", CultureInfo.InvariantCulture) + " s)");
            int field = 0;
            foreach (GUIControl c in GUI.LastPass)
            {
                switch (c.Kind)
                {
                    case "label": if (c.Text.Trim().Length > 0) sb.AppendLine("  " + c.Text.Replace("\n", "\n  ")); break;
                    case "button": sb.AppendLine("  [" + c.Text.Replace("\n", " ") + "]"); break;
                    case "toggle": sb.AppendLine("  [" + c.Value + "] " + c.Text); break;
                    case "cell": sb.AppendLine("  (" + (c.Value == "*" ? "*" : " ") + ") " + c.Text); break;
                    case "field": case "password": sb.AppendLine("  field " + (++field) + ": \"" + (c.Kind == "password" ? new string('*', c.Value.Length) : c.Value) + "\""); break;
                    case "window": sb.AppendLine("  +-- " + c.Text + " --"); break;
                    case "endwindow": sb.AppendLine("  +--"); break;
                }
            }
            foreach (GUIText t in Visible<GUIText>().Cast<GUIText>().Where(t => !string.IsNullOrEmpty(t.text)))
                sb.AppendLine("  \"" + t.text.Trim().Replace("\n", " / ") + "\"" + (Tappable(t) ? "  <tap " + t.name + ">" : ""));
            var pictures = Visible<GUITexture>().ToList();
            var taps = pictures.Where(Tappable).Select(Picture).Distinct().ToList();
            var others = pictures.Where(p => !Tappable(p)).Select(Picture).Distinct().ToList();
            if (taps.Count > 0) sb.AppendLine("  taps: " + string.Join(", ", taps));
            if (others.Count > 0) sb.AppendLine("  pictures: " + string.Join(", ", others));
            var log = Engine.TakeLog();
            shownLog.AddRange(log);
            foreach (string l in log) sb.AppendLine("  | " + l);
            return sb.ToString().TrimEnd();
        }

        // A GUITexture by its object's name, and the name of the texture it shows where that differs.
        static string Picture(GUIElement e)
        {
            Texture t = ((GUITexture)e).texture;
            return t == null || string.IsNullOrEmpty(t.name) || t.name == e.name ? e.name : e.name + " (" + t.name + ")";
        }

        // A GUI element takes taps when a script on its object answers OnMouseDown/Up.
        static bool Tappable(GUIElement e)
        {
            return e.gameObject.components.Any(c => c is MonoBehaviour && (Engine.FindMethod(c.GetType(), "OnMouseDown") != null || Engine.FindMethod(c.GetType(), "OnMouseUp") != null));
        }

        public IReadOnlyList<string> Log { get { return shownLog; } }
    }
}
