// The host's part: tournaments (list, site, lobby, error) and leaderboards.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void Tournaments() { Build.Camera("Main Camera", "MainCamera"); }
        static void TournamentError() { Build.Camera("Main Camera", "MainCamera"); }
        static void TournamentSite() { Build.Camera("Main Camera", "MainCamera"); }
        static void TournamentLobby() { Build.Camera("Main Camera", "MainCamera"); }
        static void Leaderboard() { Build.Camera("Main Camera", "MainCamera"); }
        static void PersonalRecords() { Build.Camera("Main Camera", "MainCamera"); }
    }
}
