// Test helpers: a session of the Player on a fresh data folder. The engine is one per process, so tests run one at a time.
using System;
using System.IO;
using Player;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Run
    {
        public static string NewDataFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Starts at bb00 on a fresh (or the given) data folder; PlayerPrefs.SetString before a start is not possible, so a test writes after.
        public static Session Start(string data = null, string gameServer = null)
        {
            return Session.Start(data ?? NewDataFolder(), gameServer);
        }

        // From bb00 through the start button to the main menu (a first start waits for the settings and the frame-rate check).
        public static Session ToMenu(string data = null)
        {
            Session s = Start(data);
            s.Do("wait 1");   // StartVar.Start hides the start button first
            for (int i = 0; i < 30 && !GameObject.Find("Btn"); i++) s.Do("wait 1");
            s.Do("tap Btn");
            Xunit.Assert.Equal("bbmenuMainC", Application.loadedLevelName);
            return s;
        }

        public static string Decoded(string key) { return DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString(key)); }
        public static void Store(string key, string value) { PlayerPrefs.SetString(key, DeEnCryp.Md5XSum(key, value)); }

        // Waits a second at a time (at most max) until the screen shows the text; returns that screen.
        public static string Until(Session s, string text, int max = 60)
        {
            string screen = s.Do("screen");
            for (int i = 0; i < max && !screen.Contains(text); i++) screen = s.Do("wait 1");
            Xunit.Assert.Contains(text, screen);
            return screen;
        }

        // The login form's two fields (bbLogin, and the tournament button's login).
        public static void LogIn(Session s, string email, string password)
        {
            s.Do("type 1 " + email);
            s.Do("type 2 " + password);
        }

        // From the menu: SOLO as a guest → the set-up clicks → FIGHT; the stage is loaded on top of bbPUNoff.
        public static Session Fight(Session s, params string[] setup)
        {
            s.Do("tap btn_solo");
            s.Do("click LOGIN (GUEST)");
            s.Do("wait 3");
            Xunit.Assert.Equal("bbPUNoff", Application.loadedLevelName);
            foreach (string c in setup) s.Do("click " + c);
            s.Do("click FIGHT -");
            return s;
        }

        public static HitPara Fighter(string name) { return GameObject.Find(name).GetComponent<HitPara>(); }
    }
}
