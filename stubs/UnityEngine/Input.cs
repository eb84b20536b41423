// Stand-in of the Unity 4 engine: touches, mouse and keys, fed by the console's tap/hold/release/key/swipe commands.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    /// <summary>
    /// Only four key codes, numbered 0 to 3; in Unity, D, F and S carry their lowercase ASCII codes
    /// (100, 102, 115).
    /// </summary>
    public enum KeyCode { None, D, F, S }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        public TouchPhase phase { get; internal set; }
        public int fingerId { get { return 0; } }
    }

    public static class Input
    {
        class Finger { public GameObject target; public Vector2 pos, delta; public TouchPhase phase; public bool release, autoRelease; public Vector2[] path; public int step; }
        static Finger finger;
        static readonly Queue<Finger> queued = new Queue<Finger>();
        static KeyCode pendingKey, keyThisFrame;

        internal static void Reset() { finger = null; queued.Clear(); pendingKey = keyThisFrame = KeyCode.None; }

        // ---- fed by the console ----
        public static void Tap(GameObject target) { queued.Enqueue(new Finger { target = target, pos = ScreenPoint(target), autoRelease = true }); }
        public static void Hold(GameObject target) { queued.Enqueue(new Finger { target = target, pos = ScreenPoint(target) }); }
        public static void Release() { if (finger != null) finger.release = true; }
        public static void Key(KeyCode k) { pendingKey = k; }
        public static void Swipe(float dy)
        {
            Vector2 c = new Vector2(Screen.width / 2, Screen.height / 2);
            queued.Enqueue(new Finger { pos = c, path = new[] { c + new Vector2(0, dy / 2), c + new Vector2(0, dy) }, autoRelease = true });
        }

        static Vector2 ScreenPoint(GameObject g)
        {
            GUIElement e = g == null ? null : g.GetComponent<GUIElement>();
            if (e != null) return e.GetScreenRect().center;
            Camera cam = Camera.main;
            return g != null && cam != null ? (Vector2)cam.WorldToScreenPoint(g.transform.position) : new Vector2(Screen.width / 2, Screen.height / 2);
        }

        internal static void BeginFrame()
        {
            keyThisFrame = pendingKey; pendingKey = KeyCode.None;
            if (finger == null && queued.Count > 0) { finger = queued.Dequeue(); finger.phase = TouchPhase.Began; return; }
            if (finger == null) return;
            finger.delta = Vector2.zero;
            if (finger.path != null && finger.step < finger.path.Length)
            {
                finger.delta = finger.path[finger.step] - finger.pos; finger.pos = finger.path[finger.step++]; finger.phase = TouchPhase.Moved;
            }
            else if (finger.release || finger.autoRelease) finger.phase = TouchPhase.Ended;
            else finger.phase = TouchPhase.Stationary;
        }

        // OnMouse… messages, as Unity sends them for the touched GUI element or collider.
        internal static void Dispatch()
        {
            if (finger == null || finger.target == null || finger.target.destroyed) return;
            GameObject g = finger.target;
            if (finger.phase == TouchPhase.Began) { Send(g, "OnMouseEnter"); Send(g, "OnMouseDown"); }
            else if (finger.phase == TouchPhase.Ended) { Send(g, "OnMouseUp"); Send(g, "OnMouseUpAsButton"); Send(g, "OnMouseExit"); }
            else { Send(g, "OnMouseOver"); Send(g, "OnMouseDrag"); }
        }
        static void Send(GameObject g, string m) { if (!g.destroyed) g.SendMessage(m, SendMessageOptions.DontRequireReceiver); }

        internal static void EndFrame() { if (finger != null && finger.phase == TouchPhase.Ended) finger = null; }

        public static int touchCount { get { return finger == null ? 0 : 1; } }
        public static Touch[] touches { get { return finger == null ? new Touch[0] : new[] { GetTouch(0) }; } }
        public static Touch GetTouch(int i)
        {
            if (finger == null || i != 0) throw new ArgumentException("Index out of bounds.");
            return new Touch { position = finger.pos, deltaPosition = finger.delta, phase = finger.phase };
        }
        public static bool GetMouseButton(int b) { return b == 0 && finger != null && finger.phase != TouchPhase.Ended; }
        public static bool GetKey(KeyCode k) { return keyThisFrame == k && k != KeyCode.None; }
        public static bool GetKeyDown(KeyCode k) { return GetKey(k); }
        /// <summary>
        /// Always 0 here; Unity returns the named axis's current value from the input settings and
        /// throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axis) { return 0; }
    }
}
