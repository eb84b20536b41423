// Stand-in of the game's web server: the data it keeps (settings, sites, accounts, tournaments,
// entries, fight records, champions), read from and written to one JSON file; and the game's own
// request/reply checksum (DeEnCryp.phpEn).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
    internal sealed class State
    {
        public List<string> Settings = new(); // the 36 fields of bb/sett.php, in online.cs order
        public int Gift;                      // coins a new account is sent once (bb/userinfo.php)
        public List<string> Sounds = new();   // names served by snd/<name>
        public List<Site> Sites = new(), TourSites = new();
        public List<Tour> Tours = new();
        public List<Champion> Champions = new();
        public List<Account> Accounts = new();
        public List<Entry> Entries = new();
        public List<FightRec> Fights = new();
        public int NextId = 1001;
    }

    internal sealed class Site { public string Id, Host, Port, App, Version, Prefix; public int Users, Max; }

    internal sealed class Account
    {
        public int Id;
        public string Email, Password, Nick, Fullname, Place, Pic, Joined, Champ = "none";
        public bool Locked;
        public int Likes, Fights, Wins, WinKO, Draws, Losses, LossKO, Points, Gift;
        public List<int> Buys = new();
    }

    internal sealed class Tour
    {
        public int Id, Level, Set, Fights, LevelUpAt, Round2At, Round3At, Challenger, Winner, Fee, Prize, Status, MinLevel, Max, Open;
        public string Code, Name, From, To, Url = "", Stage;
    }

    // A player in a tournament: Fight is the next fight# (Fights + 1 once the final is won).
    internal sealed class Entry { public int Tour, Player, Fight, Level; public string Joined; }

    internal sealed class FightRec
    {
        public string Tour, Stage, Date, Player, Opponent, Character;
        public int Fight, Win, AtSec, Points, PlayerId, OpponentId;
    }

    internal sealed class Champion { public string Stage, Tour, Player, Date; public int TourId; }

    internal static class Php
    {
        // What DeEnCryp.phpEn (Game/DeEnCryp.cs) computes: MD5, lowercase hex, of the value
        // wrapped in the same two strings.
        public static string En(string v) =>
            Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes("PREFIX_PLACEHOLDER$" + v + "$SUFFIX_PLACEHOLDER")));
    }
}
