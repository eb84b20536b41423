// The host's part: the account scenes (log in, new account, edit account, lost password).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // Login, LoginNew and LostPass find "Main CameraXX" and its online.
        static GameObject AccountCamera()
        {
            GameObject cam = Build.Camera("Main CameraXX", "MainCamera");
            Build.Add<online>(cam);
            return cam;
        }

        // bbLogin: the form (Login) with its online marker; new player (7), lost password (2014), back to the menu (2).
        static void Login()
        {
            GameObject cam = AccountCamera();
            GameObject marker = Build.Tex("ObjonlineOpen01", 0.9f, 0.95f, 80, 30);
            Build.Add<Login>(cam, l => l.ObjonlineOpen01 = marker);
            Build.Button("btn_newuser", 7, 0.2f, 0.1f, "NEW PLAYER");
            Build.Button("btn_lostpass", 2014, 0.5f, 0.1f, "LOST PASSWORD");
            Build.Button("btn_back", 2, 0.8f, 0.1f, "BACK");
        }

        // bbNewuser and bbLostPass go back to the login (6 keeps NextAction).
        static void NewUser()
        {
            Build.Add<LoginNew>(Build.Swipe(AccountCamera()));
            Build.Button("btn_back", 6, 0.8f, 0.1f, "BACK");
        }

        // bbEdituser: the form (LoginEdit) shows the stored picture in myPic; back to the menu (2).
        static void EditUser()
        {
            GameObject pic = Build.Tex("myPic", 0.85f, 0.6f, 160, 160);
            Build.Add<LoginEdit>(Build.Swipe(Build.Camera("Main Camera", "MainCamera")), l => l.myPic = pic);
            Build.Button("btn_back", 2, 0.8f, 0.1f, "BACK");
        }

        static void LostPassword()
        {
            Build.Add<LostPass>(Build.Swipe(AccountCamera()));
            Build.Button("btn_back", 6, 0.8f, 0.1f, "BACK");
        }
    }
}
