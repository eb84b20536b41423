// The host's part: the profile-photo camera and the screenshot gallery.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void PhotoCamera() { Build.Camera("Main Camera", "MainCamera"); }
        static void Gallery() { Build.Camera("Main Camera", "MainCamera"); }
    }
}
