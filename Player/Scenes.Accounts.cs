// The host's part: the account scenes (log in, new account, edit account, lost password).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void Login() { Build.Camera("Main Camera", "MainCamera"); }
        static void NewUser() { Build.Camera("Main Camera", "MainCamera"); }
        static void EditUser() { Build.Camera("Main Camera", "MainCamera"); }
        static void LostPassword() { Build.Camera("Main Camera", "MainCamera"); }
    }
}
