using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Jobs 14 and 15: tournaments (tour, Sitetour, MainMenuTour) and leaderboards (tourWin, tourWinPersonal),
    // from bb00 through the menu and the login, against the game-server stand-in.
    public class TourTests
    {
        // From the menu's tournament button through bbLogin as kenji; the fighter is a White Mr. B. with the given coins.
        static Session ToTournaments(int coins)
        {
            Session s = Run.ToMenu();
            Run.Store("Opp", "Mr. B."); Run.Store("14", "1"); Run.Store("23", coins.ToString());
            s.Do("tap btn_tour");
            Run.LogIn(s, "kenji@example.com", "secret1");
            s.Do("click LOGIN");
            Assert.Equal("bbTour", Application.loadedLevelName);
            s.Do("wait 2");
            return s;
        }

        [Fact]
        public void JoinContinueCreateChallengeReportResultAndLeaderboards()
        {
            using (var s = ToTournaments(30))
            {
                string list = s.Do("screen");
                Assert.Contains("Spring Cup", list);
                Assert.Contains("Tournament closed!", list);
                Assert.Contains("Black Belt Open", list);
                Assert.Contains("But you have not enough coins to join !", s.Do("click Join... 2"));
                s.Do("click OK");
                Run.Store("23", "60");
                Assert.Contains("But your level ''White'' is lower than ''Black'' required", s.Do("click Join... 2"));
                s.Do("click OK");
                Assert.Contains("Fee : 10 + (10 x 0) = 10 c. Confirm to join", s.Do("click Join... 1"));
                Assert.Contains("You successfully joined tournament ''SPR01''", s.Do("click OK"));
                Assert.Equal("50", Run.Decoded("23"));
                Assert.Contains("Continue (fight #1) >White", s.Do("click OK"));

                // Waiting info: the count per fight and the players.
                Assert.Contains("data: 1~1~1", s.Do("click SPR01"));
                Assert.Contains("Kenji (Japan)", s.Do("click Waiting info. list (from quarter final)"));
                s.Do("click Close");

                s.Do("click Continue (fight #1) >White");
                Assert.Equal("bbsitetour", Application.loadedLevelName);
                s.Do("wait 1");
                s.Do("click GO TO: J1");
                Assert.Equal("bbTourNow", Application.loadedLevelName);
                Assert.Contains("TOURNAMENT ''SPR01''; Fight #1/3", s.Do("wait 1"));
                string fight = s.Do("click CREATE A CHALLENGE +5 c.");
                Assert.Contains("scene loaded: bbE02 (additive)", fight);
                Assert.Equal("2", PhotonNetwork.room.customProperties["type"]);
                // The host's +5 c. and the win bonus are kept for the fight.
                Assert.Contains("BONUS: 10+0 c.", fight);
                Assert.Equal("-5", Run.Decoded("19"));

                // The fight waits for an opponent, who never comes here; its end is the fight's own report
                // (AB.Clock.cs WWWTourNow): a KO win over Tom at 30 s with 80 points.
                AB ab = GameObject.Find("DummyCam").GetComponent<AB>();
                Assert.True(ab.tournamentID > 0);
                ab.Duration = 30; ab.OppIDSt = "1003"; ab.TotalPointX = 80;
                Run.Store("94", "Kenji"); Run.Store("13", "Tom");
                ab.StartCoroutine(ab.WWWTourNow(3));
                s.Do("wait 1");
                Assert.Equal("OKAY", ab.RS1A);
                Assert.Equal("0", Run.Decoded("39"));

                s.Do("tap Back");
                s.Do("wait 3");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                s.Do("tap btn_tour");
                Assert.Contains("Continue (fight #2) >White", s.Do("wait 2"));

                // Leaderboards: Kenji leads the points (420 + 80), Maria the KO wins; personal records show the new KO.
                s.Do("tap Top");
                Assert.Contains("Congratulation! you are in the top list, No.# 1", s.Do("wait 1"));
                Assert.Contains("500", s.Do("screen"));
                Assert.Contains("Congratulation! you are in the top list, No.# 2", s.Do("click TOP OF KNOCKOUT (KO)"));
                Assert.Contains("(TOP OF KNOCKOUT (KO) : Top 50)", s.Do("click Top 50 1"));
                s.Do("tap Personal");
                Assert.Contains("s.30", s.Do("wait 1"));
                string log = s.Do("click PERSONAL TOUR. LOG");
                Assert.Contains("SPR01", log);
                Assert.Contains("WinKO at s.30", log);
                Assert.Contains(System.DateTime.Now.ToString("yyyy-MM"), s.Do("click PERSONAL-RANK# MONTHLY"));
                s.Do("tap Back");
                s.Do("tap Back");
                Assert.Equal("bbTour", Application.loadedLevelName);
            }
        }

        // A fight result that could not be sent (no connection at the fight's end) stays pending ("39") and is sent by
        // the tournament list on return; a loss ends the entry, so the list offers "Join..." again.
        [Fact]
        public void PendingResultIsSentFromTheListAndALossEndsTheEntry()
        {
            using (var s = ToTournaments(30))
            {
                s.Do("click Join... 1");
                s.Do("click OK");
                s.Do("click OK");
                s.Do("click Continue (fight #1) >White");
                s.Do("wait 1");
                s.Do("click GO TO: J1");
                s.Do("click CREATE A CHALLENGE +5 c.");
                AB ab = GameObject.Find("DummyCam").GetComponent<AB>();
                ab.Duration = 55; ab.OppIDSt = "1002";
                Run.Store("94", "Kenji"); Run.Store("13", "Maria");
                string server = System.Environment.GetEnvironmentVariable("GAME_SERVER");
                System.Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
                ab.StartCoroutine(ab.WWWTourNow(-1));
                s.Do("wait 1");
                System.Environment.SetEnvironmentVariable("GAME_SERVER", server);
                Assert.Equal("1", Run.Decoded("39"));

                s.Do("tap Back");
                s.Do("wait 3");
                s.Do("tap btn_tour");
                string list = s.Do("wait 2");
                Assert.Equal("0", Run.Decoded("39"));
                Assert.DoesNotContain("Continue (fight", list);
                Assert.Contains("[Join...]", list);
                s.Do("tap Top");
                s.Do("tap Personal");
                Assert.Contains("Lose at s.55", s.Do("click PERSONAL TOUR. LOG"));
            }
        }

        // A guest is never listed and has no personal log.
        [Fact]
        public void GuestIsNeverListedAndHasNoData()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("tap btn_login");
                s.Do("click LOGIN (GUEST)");
                s.Do("wait 3");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                s.Do("tap btn_win");
                Assert.Contains("Guest never listed!", s.Do("wait 1"));
                s.Do("tap Personal");
                Assert.Contains("NO DATA...", s.Do("click PERSONAL TOUR. LOG"));
            }
        }
    }
}