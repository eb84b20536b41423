// The host's part: the scenes in build order and the resources that Resources.Load asks for.
using System;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        public static void Register()
        {
            RegisterResources();
            Engine.RegisterScene("bb00", StartScene);
            Engine.RegisterScene("bbmenuMainC", MainMenu);
        }

        // Blank placeholder art for each name the code loads: skins, textures, materials, clips, and prefabs
        // (sounds play their clip on awake; effects are empty objects).
        static void RegisterResources()
        {
            foreach (string skin in new[] { "GUISkinWin", "GUISkinWin2", "GUISkinWin3" }) Engine.RegisterResource(skin, new GUISkin { name = skin });
            foreach (string tex in new[] { "00", "camera1tex" }) Engine.RegisterResource(tex, Build.Blank(tex));
            foreach (string mat in new[] { "luoi", "luoi1" }) Engine.RegisterResource(mat, new Material { name = mat });
            foreach (string clip in new[] { "endmatch", "fightingbreak01" }) Engine.RegisterResource(clip, Build.Clip(clip));
            foreach (string snd in new[] { "SndTick", "SndFW", "HitConcreteSnd", "HitWoodSnd", "OSndElec", "Tourwelcome_Female", "Tourwelcome_Male", "ufcsay" })
                Engine.Prefab(snd, g => Build.Add<AudioSource>(g, a => a.clip = Build.Clip(snd)));
            foreach (string fx in new[] { "Bloodthtlong", "HitSustain", "HitSustain1", "HitTouch08x", "HitTouch25x", "OElec", "StillCloudHitX" })
                Engine.Prefab(fx, g => { });
            Engine.Prefab("StoneBBVS", g => { Build.Add<Rigidbody>(g); Build.Add<SphereCollider>(g); });
        }

        // bb00: the start. "Main Camera" holds StartVar and online; the frame-rate readout (FPS) is fpsOb.
        static void StartScene()
        {
            GameObject cam = Build.Camera("Main Camera", "MainCamera");
            GameObject btn = Build.Button("Btn", 2, 0.5f, 0.25f, "START");
            GameObject checking = Build.Text("BtnChecking", "CHECKING...", 0.5f, 0.25f);
            GameObject graphic = Build.Text("BtnGraphic", "CHECKING GRAPHIC...", 0.5f, 0.35f);
            GameObject ob1 = Build.Text("ob1", "INITIALIZING GAME...", 0.5f, 0.55f);
            GameObject ob2 = Build.Tex("ob2", 0.5f, 0.45f);
            GameObject bg = Build.Tex("bg", 0.5f, 0.5f, 960, 640);
            GameObject fps = Build.Text("fpsOb", "FPS", 0.05f, 0.05f);
            Build.Add<FPS>(fps);
            foreach (GameObject g in new[] { ob1, ob2, bg }) g.SetActive(false);
            GameObject on = Build.Tex("textonline", 0.9f, 0.95f, 80, 30), off = Build.Tex("textoffline", 0.9f, 0.95f, 80, 30);
            GameObject offText = Build.Text("texoffline", "OFFLINE.", 0.5f, 0.9f);
            Build.Add<StartVar>(cam, s => { s.Btn = btn; s.BtnChecking = checking; s.BtnGraphic = graphic; s.ob1 = ob1; s.ob2 = ob2; s.bg = bg; s.fpsOb = fps; });
            Build.Add<online>(cam, o => { o.textonline = on; o.textoffline = off; o.texoffline = offText; });
        }

        // bbmenuMainC: registered so that the start button has somewhere to go; its content is the main menu's.
        static void MainMenu()
        {
            Build.Camera("Main Camera", "MainCamera");
        }
    }
}
