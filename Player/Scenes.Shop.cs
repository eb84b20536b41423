// The host's part: the shop.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void Shop() { Build.Camera("Main Camera", "MainCamera"); }
    }
}
