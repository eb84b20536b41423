// The host's part: the main menu and its pages (fighter choice, settings, info pages).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void MainMenu() { Build.Camera("Main Camera", "MainCamera"); }
        static void Fighter() { Build.Camera("Main Camera", "MainCamera"); }
        static void Config() { Build.Camera("Main Camera", "MainCamera"); }
        static void InfoPage(string scene) { Build.Camera("Main Camera", "MainCamera"); }
    }
}
