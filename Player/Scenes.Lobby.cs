// The host's part: server sites, the online lobby and the solo fight set-up.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void Site() { Build.Camera("Main Camera", "MainCamera"); }
        static void OnlineLobby() { Build.Camera("Main Camera", "MainCamera"); }
        static void SoloSetup() { Build.Camera("Main Camera", "MainCamera"); }
    }
}
