// The host's part: the stage scenes bbE01…bbE11 (loaded additively on a lobby scene) and the fighter prefabs.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void Stage(string stage) { }
        static void RegisterFightResources() { }
    }
}
