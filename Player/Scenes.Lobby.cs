// The host's part: server sites, the online lobby and the solo fight set-up.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // bbsite: Site draws the site list on the camera object.
        static void Site()
        {
            Build.Add<global::Site>(Build.Swipe(Build.Camera("Main Camera", "MainCamera")));
        }

        // bbPUN: MainMenuP on "Code_menu"; BackToLobby leaves the room of a fight loaded on top of this scene.
        static void OnlineLobby()
        {
            Build.Add<MainMenuP>(LobbyMenu(45022), Stages);
            Build.Add<BackToLobby>(Build.Tex("BackToLobby", 0.9f, 0.2f));
        }

        // bbPUNoff: the same set-up with MainMenuOff.
        static void SoloSetup()
        {
            Build.Add<MainMenuOff>(LobbyMenu(35022), Stages);
        }

        // Common to both menus: the camera, the status line "guiProperties", the back button (LoadPlay 4 finds
        // "Code_menu" and sends it DisconnectFromPhotonNow), the tips button (its LoadPlay number stores this scene
        // for the tip page's BACK) and "Code_menu" itself. The stage loaded on top brings the "Main Camera" (and
        // the fighters their "Camera") that the fight code finds, so this one has another name.
        static GameObject LobbyMenu(int tips)
        {
            Build.Camera("MenuCamera");
            Build.Text("guiProperties", "", 0.02f, 0.1f);
            Build.Button("Back", 4, 0.9f, 0.08f, "BACK");
            Build.Button("btn_tip", tips, 0.75f, 0.08f, "TIPS");
            return Build.Swipe(Build.Obj("Code_menu"));
        }

        // The Inspector fields E01_Texture…E11_Texture of the stage picker: blank placeholder art.
        static void Stages(MonoBehaviour menu)
        {
            for (int i = 1; i <= 11; i++)
                menu.GetType().GetField("E" + i.ToString("00") + "_Texture").SetValue(menu, Build.Blank("E" + i.ToString("00")));
        }
    }
}
