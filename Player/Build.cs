// The host's part: what Unity would load from scene and asset files, made in code. Helpers for the scene builders.
using System;
using UnityEngine;

namespace Player
{
    public static class Build
    {
        public static GameObject Obj(string name, Transform parent = null, string tag = null)
        {
            GameObject g = new GameObject(name);
            if (parent != null) g.transform.parent = parent;
            if (tag != null) g.tag = tag;
            return g;
        }

        public static T Add<T>(GameObject g, Action<T> init = null) where T : Component
        {
            T c = g.AddComponent<T>();
            if (init != null) init(c);
            return c;
        }

        public static Texture2D Blank(string name) { return new Texture2D(2, 2) { name = name }; }
        public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

        // A GUIText at a viewport position (0..1).
        public static GameObject Text(string name, string text, float x, float y, Transform parent = null)
        {
            GameObject g = Obj(name, parent);
            g.transform.position = new Vector3(x, y, 0);
            Add<GUIText>(g, t => t.text = text);
            return g;
        }

        // A GUITexture of w x h pixels centred at a viewport position, with blank art.
        public static GameObject Tex(string name, float x, float y, float w = 120, float h = 60, Transform parent = null)
        {
            GameObject g = Obj(name, parent);
            g.transform.position = new Vector3(x, y, 0);
            g.transform.localScale = Vector3.zero;
            Add<GUITexture>(g, t => { t.texture = Blank(name); t.pixelInset = new Rect(-w / 2, -h / 2, w, h); });
            return g;
        }

        // A menu button: blank art, its label, and LoadPlay with the scene number the code gives it.
        public static GameObject Button(string name, int scnNo, float x, float y, string label = null, Transform parent = null)
        {
            GameObject g = Tex(name, x, y, 120, 60, parent);
            Add<GUIText>(g, t => { t.text = label ?? name; t.anchor = TextAnchor.MiddleCenter; });
            Add<LoadPlay>(g, l => { l.ScnNo = scnNo; l.osound = (GameObject)Resources.Load("SndTick"); });
            return g;
        }

        // A vertical SwipeUD on the object that holds a screen's script: a drag past minSwipeDist sends it ScrollUpDown.
        public static GameObject Swipe(GameObject screen)
        {
            Add<SwipeUD>(screen, s => { s.Code_menuO = screen; s.minSwipeDist = 50; });
            return screen;
        }

        public static GameObject Camera(string name, string tag = null)
        {
            GameObject g = Obj(name, null, tag);
            Add<UnityEngine.Camera>(g);
            Add<AudioListener>(g);
            return g;
        }
    }
}
