// The host's part: tournaments (list, site, lobby, error) and leaderboards.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // bbTour: tour draws the list; "guiProperties" is its status line (blinks through BlinkText2 when coins change);
        // "Main CameraXX" holds online; back to the menu (LoadPlay 2), to the leaderboards (LoadPlay 332 returns here) and
        // to the tips (55022 returns here).
        static void Tournaments()
        {
            Build.Add<tour>(TourPage(2, true));
            Build.Button("Top", 332, 0.75f, 0.08f, "TOP");
            Build.Button("btn_tip", 55022, 0.6f, 0.08f, "TIPS");
        }

        // bbTourNowErr: MainMenuTourErr's message and the way back to the menu.
        static void TournamentError()
        {
            Build.Add<MainMenuTourErr>(Build.Camera("Main Camera", "MainCamera"));
            Build.Button("Back", 2, 0.9f, 0.08f, "BACK");
        }

        // bbsitetour: Sitetour draws the tournament site list on the camera object.
        static void TournamentSite()
        {
            Build.Add<Sitetour>(Build.Swipe(Build.Camera("Main Camera", "MainCamera")));
        }

        // bbTourNow: "Code_menu" holds MainMenuTour with the stage pictures; the stage scene of a fight loads on top of it.
        static void TournamentLobby()
        {
            Build.Add<MainMenuTour>(LobbyMenu(65022), Stages);
        }

        // bbWin: tourWin; to the personal records (LoadPlay 330) and back where it came from (LoadPlay 333).
        static void Leaderboard()
        {
            Build.Add<tourWin>(TourPage(333));
            Build.Button("Personal", 330, 0.75f, 0.08f, "PERSONAL");
        }

        // bbWinPersonal: tourWinPersonal; back to the leaderboards (LoadPlay 332).
        static void PersonalRecords()
        {
            Build.Add<tourWinPersonal>(TourPage(332));
        }

        // The common part of the list pages: "Main CameraXX" with online, the status line and a back button. Returns the camera.
        static GameObject TourPage(int back, bool blink = false)
        {
            GameObject cam = Build.Camera("Main CameraXX", "MainCamera");
            Build.Add<online>(cam);
            GameObject prop = Build.Text("guiProperties", "", 0.02f, 0.1f);
            if (blink) Build.Add<BlinkText2>(prop);
            Build.Button("Back", back, 0.9f, 0.08f, "BACK");
            return Build.Swipe(cam);
        }
    }
}
