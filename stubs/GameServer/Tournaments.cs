// Stand-in of the game's web server: tournaments and leaderboards, bb/touruser.php,
// bb/tourusernew.php, bb/touruserfight.php, bb/tourwaitingcnt.php, bb/tourwaitinglist.php (tour.cs,
// AB.Clock.cs), bb/tourcham.php (AB.cs), api/top.php (tourWin.cs), game/toprec.php and
// game/topmonrank.php (tourWinPersonal.cs), answered as those callers parse.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class Server
    {
        Tour TourOf(Req q) => st.Tours.Find(t => t.Id == q.Int("tourid"));
        Entry EntryOf(int tour, int player) => st.Entries.Find(e => e.Tour == tour && e.Player == player);

        // The fields of tour.cs's checksum: z27 = phpEn(z0~z3~z5~z8~z9~z10~z11~z12~z13~z14~z26).
        static readonly int[] TourSigned = { 0, 3, 5, 8, 9, 10, 11, 12, 13, 14, 26 };

        // tour.cs WWWLogin / OnGUI: one row per tournament, 28 '~' fields: id, from, name, level,
        // set, fights, info url, -, level-up fight#, round-2 fight#, round-3 fight#, challenger
        // coins, winner coins, fee, champion coins, -, stage, status (0 open 1 locked 2 closed 3
        // soon), to, minimum level, the player's next fight# (0 = not joined), -, joined, maximum,
        // code, the player's joined level, open fight limit (0 = none), checksum. The caller drops
        // "\n" and then the last character.
        string TourUser(Req q)
        {
            int player = q.Int("userid");
            return Rows(st.Tours.Select(t =>
            {
                var e = EntryOf(t.Id, player);
                var z = new object[]
                {
                    t.Id, t.From, t.Name, t.Level, t.Set, t.Fights, t.Url, "", t.LevelUpAt, t.Round2At, t.Round3At,
                    t.Challenger, t.Winner, t.Fee, t.Prize, "", t.Stage, t.Status, t.To, t.MinLevel, e?.Fight ?? 0, "",
                    st.Entries.Count(x => x.Tour == t.Id), t.Max, t.Code, e?.Level ?? 0, t.Open,
                };
                return string.Join("~", z) + "~" + Php.En(string.Join("~", TourSigned.Select(i => z[i])));
            }), "\r\n");
        }

        // tour.cs WWWNewTouruser (join): the player enters at fight #1 with the level sent.
        string TourUserNew(Req q)
        {
            var t = TourOf(q);
            int player = q.Int("playerid");
            if (t == null || t.Status != 0 || ById(player) == null || EntryOf(t.Id, player) != null
                || st.Entries.Count(e => e.Tour == t.Id) >= t.Max) return "NO";
            st.Entries.Add(new Entry { Tour = t.Id, Player = player, Fight = 1, Level = q.Int("leveljoin"), Joined = Now() });
            return "OKAY\n";
        }

        // tour.cs and AB.Clock.cs: kind 1 = continue (a level > 0 registers the fighter's level),
        // kind 2 = back from the tournament lobby, kind 3 = the result of fight# "round" (win 3 KO,
        // 2 points, 1 draw, -1 lost, -2 lost by KO). A result already recorded is acknowledged again.
        string TourUserFight(Req q)
        {
            var t = TourOf(q);
            var e = t == null ? null : EntryOf(t.Id, q.Int("playerid"));
            if (t == null || (q["kind"] == "1" && e == null)) return "NO";
            if (q["kind"] == "1" && q.Int("leveljoin") > 0) e.Level = q.Int("leveljoin");
            if (q["kind"] == "3" && e != null && e.Fight == q.Int("round")) Result(t, e, q);
            return "OKAY\n";
        }

        // A win moves the entry to the next fight (past the last one: champion), a loss ends it.
        void Result(Tour t, Entry e, Req q)
        {
            int win = q.Int("win"), point = q.Int("point");
            var a = ById(e.Player);
            var rec = new FightRec
            {
                Tour = t.Code, Stage = t.Stage, Date = Now(), Player = q["playername"] == "" ? a?.Nick ?? "" : q["playername"],
                Opponent = q["opponent"], Character = q["character"], Fight = e.Fight, Win = win, AtSec = q.Int("atSec"),
                Points = point, PlayerId = e.Player, OpponentId = q.Int("opponentid"),
            };
            st.Fights.Add(rec);
            if (a != null)
            {
                a.Fights++; a.Points += point;
                if (win >= 2) a.Wins++;
                if (win == 3) a.WinKO++;
                if (win == 1) a.Draws++;
                if (win < 0) a.Losses++;
                if (win == -2) a.LossKO++;
            }
            if (win < 0) st.Entries.Remove(e);
            else if (win >= 2 && ++e.Fight > t.Fights)
            {
                st.Champions.Add(new Champion { Stage = t.Stage, TourId = t.Id, Tour = t.Name.Split('$')[0], Player = rec.Player, Date = rec.Date });
                if (a != null) a.Champ = t.Code;
            }
        }

        // tour.cs waiting count: tourid~fight#~players waiting for it.
        string WaitingCount(Req q)
        {
            var t = TourOf(q);
            if (t == null) return "NO";
            return Rows(st.Entries.Where(e => e.Tour == t.Id && e.Fight <= t.Fights).GroupBy(e => e.Fight).OrderBy(g => g.Key)
                .Select(g => t.Id + "~" + g.Key + "~" + g.Count()), "\r\n");
        }

        // tour.cs waiting list from the last "Rndback" fights on: date~tourid~fight#~id~nick~nick (place).
        string WaitingList(Req q)
        {
            var t = TourOf(q);
            if (t == null) return "NO";
            int back = q["Rndback"] == "" ? 2 : q.Int("Rndback");
            return Rows(st.Entries.Where(e => e.Tour == t.Id && e.Fight <= t.Fights && e.Fight >= t.Fights - back)
                .OrderByDescending(e => e.Fight).Select(e =>
                {
                    var a = ById(e.Player);
                    return string.Join("~", e.Joined[..10], t.Id, e.Fight, e.Player, a?.Nick, a?.Nick + " (" + a?.Place + ")");
                }), "\r\n");
        }

        // AB.cs ShowInfoOfStage: the stage's champions, tournament~tourid~champion~date.
        string StageChampions(Req q) =>
            Rows(st.Champions.Where(c => c.Stage == q["stage"]).Select(c => string.Join("~", c.Tour, c.TourId, c.Player, c.Date)), "");

        // tourWin.cs: the top "cnt" players by points (kind 1), wins (2), KO wins (3) or OKAYs (4):
        // no~nick~place~record(6)~points~OKAYs~-~-~championship~id.
        string Top(Req q)
        {
            Func<Account, int> key = q["kind"] switch { "2" => a => a.Wins, "3" => a => a.WinKO, "4" => a => a.Likes, _ => a => a.Points };
            return Rows(st.Accounts.Where(a => a.Fights > 0 || a.Likes > 0).OrderByDescending(key).Take(Count(q))
                .Select((a, i) => string.Join("~", i + 1, a.Nick, a.Place, Record(a), a.Points, a.Likes, "", "", a.Champ, a.Id)), "\r\n");
        }

        static int Count(Req q) => q.Int("cnt") > 0 ? q.Int("cnt") : 20;

        // tourWinPersonal.cs: kind 1 = fastest KO wins, otherwise kind is a player id and the rows
        // are that player's fights, newest first: no~tour~stage~date~player~opponent~fight#~result~
        // at second~character~player id~opponent id.
        string TopRec(Req q)
        {
            int kind = q.Int("kind");
            var fights = kind == 1 ? st.Fights.Where(f => f.Win == 3).OrderBy(f => f.AtSec) : st.Fights.Where(f => f.PlayerId == kind).Reverse();
            return Rows(fights.Take(Count(q)).Select((f, i) => string.Join("~",
                i + 1, f.Tour, f.Stage, f.Date[..10], f.Player, f.Opponent, f.Fight, f.Win, f.AtSec, f.Character, f.PlayerId, f.OpponentId)), "\r\n");
        }

        // tourWinPersonal.cs monthly rank of player "kind": month~place/players~wins-draws-losses~points~OKAYs.
        string TopMonRank(Req q)
        {
            int id = q.Int("kind");
            int likes = ById(id)?.Likes ?? 0;
            return Rows(st.Fights.Where(f => f.PlayerId == id).GroupBy(f => f.Date[..7]).OrderByDescending(g => g.Key).Take(Count(q)).Select(g =>
            {
                var all = st.Fights.Where(f => f.Date.StartsWith(g.Key)).GroupBy(f => f.PlayerId).Select(p => p.Sum(f => f.Points)).ToList();
                int mine = g.Sum(f => f.Points);
                return string.Join("~", g.Key, all.Count(p => p > mine) + 1 + "/" + all.Count,
                    g.Count(f => f.Win >= 2) + "-" + g.Count(f => f.Win == 1) + "-" + g.Count(f => f.Win < 0), mine, likes);
            }), "\r\n");
        }
    }
}
