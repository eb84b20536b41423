// One run of the game: a fresh engine on a data folder, the scenes registered, the start scene loaded.
using System;
using System.IO;
using UnityEngine;

namespace Player
{
    public sealed class Session : IDisposable
    {
        public const string StartScene = "bb00";
        GameServer.Server server;
        string previousServer;
        public ConsoleScreen Screen { get; private set; }

        // gameServer: a base URL for every web request; null takes GAME_SERVER, or starts the server stand-in.
        public static Session Start(string dataDir, string gameServer = null)
        {
            Session s = new Session();
            s.previousServer = Environment.GetEnvironmentVariable("GAME_SERVER");
            Engine.Reset(dataDir);
            if (gameServer == null && string.IsNullOrEmpty(s.previousServer))
            {
                s.server = GameServer.Server.Start(Path.Combine(Engine.DataPath, "server", "state.json"));
                gameServer = s.server.BaseUrl;
            }
            if (gameServer != null) Environment.SetEnvironmentVariable("GAME_SERVER", gameServer);
            Scenes.Register();
            s.Screen = new ConsoleScreen(Decode);
            Engine.Load(StartScene);
            return s;
        }

        // How `prefs` shows a signed value: the game's own decoder, which quits on a bad signature.
        static string Decode(string value)
        {
            bool quit = Engine.QuitRequested;
            string plain = DeEnCryp.DeMd5XXSum(value);
            if (Engine.QuitRequested && !quit) { Engine.QuitRequested = false; return value + " (signature does not match)"; }
            return plain;
        }

        public string Do(string command) { return Screen.Execute(command); }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER", previousServer);
            if (server != null) server.Dispose();
        }
    }
}
