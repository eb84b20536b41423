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
            // Build order matters: GameManager goes back to loadedLevel - 1 (the scene that connects) when not connected.
            Engine.RegisterScene("bb00", StartScene);
            Engine.RegisterScene("bbmenuMainC", MainMenu);
            Engine.RegisterScene("bbLogin", Login);
            Engine.RegisterScene("bbNewuser", NewUser);
            Engine.RegisterScene("bbEdituser", EditUser);
            Engine.RegisterScene("bbLostPass", LostPassword);
            Engine.RegisterScene("bbfighter", Fighter);
            Engine.RegisterScene("bbconfig", Config);
            Engine.RegisterScene("bb_gui_preface", () => InfoPage("bb_gui_preface"));
            Engine.RegisterScene("bb_gui_tip", () => InfoPage("bb_gui_tip"));
            Engine.RegisterScene("bb_gui_onlinetour", () => InfoPage("bb_gui_onlinetour"));
            Engine.RegisterScene("bb_gui_credit", () => InfoPage("bb_gui_credit"));
            Engine.RegisterScene("bbShop", Shop);
            Engine.RegisterScene("bbECam", PhotoCamera);
            Engine.RegisterScene("bbEPic", Gallery);
            Engine.RegisterScene("bbWin", Leaderboard);
            Engine.RegisterScene("bbWinPersonal", PersonalRecords);
            Engine.RegisterScene("bbTour", Tournaments);
            Engine.RegisterScene("bbTourNowErr", TournamentError);
            Engine.RegisterScene("bbsitetour", TournamentSite);
            Engine.RegisterScene("bbTourNow", TournamentLobby);
            Engine.RegisterScene("bbsite", Site);
            Engine.RegisterScene("bbPUN", OnlineLobby);
            Engine.RegisterScene("bbPUNoff", SoloSetup);
            for (int i = 1; i <= 11; i++)
            {
                string stage = "E" + i.ToString("00");
                Engine.RegisterScene("bb" + stage, () => Stage(stage));
            }
            RegisterFightResources();
        }

        // Blank placeholder art for each name the code loads: skins, textures, materials, clips, and prefabs
        // (sounds play their clip on awake; effects are empty objects).
        static void RegisterResources()
        {
            foreach (string skin in new[] { "GUISkinWin", "GUISkinWin2", "GUISkinWin3" }) Engine.RegisterResource(skin, new GUISkin { name = skin });
            foreach (string tex in new[] { "00", "camera1tex" }) Engine.RegisterResource(tex, Build.Blank(tex));
            Engine.RegisterResource("unibillInventory", new UnityEngine.Object { name = "unibillInventory" }); // UnibillTht only checks it is there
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
    }
}
