// The start: the data folder is GAME_DATA (default: data/ beside the program); the game server is
// GAME_SERVER, or the server stand-in started here on a free loopback port.
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Environment.GetEnvironmentVariable("GAME_DATA");
            if (string.IsNullOrEmpty(data)) data = Path.Combine(AppContext.BaseDirectory, "data");
            using (Session session = Session.Start(data))
            {
                Console.WriteLine("data folder: " + UnityEngine.Application.persistentDataPath + "; game server: " + Environment.GetEnvironmentVariable("GAME_SERVER"));
                session.Screen.Run(Console.In, Console.Out);
            }
            return 0;
        }
    }
}
