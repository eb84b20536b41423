/*
 * Drives a signed-in player from the main menu into the site list, the online lobby and the solo
 * set-up, then checks the loaded scene, the screen text, the stored values and the Photon room
 * state. SignIn writes the stored values the lobby scenes rely on, so each test calls it after
 * Run.ToMenu and before tapping into a lobby scene. Screen text comes back from each s.Do call and
 * is matched by substring. Some steps point GAME_SERVER at an address that does not answer, which
 * makes the site fetch fail.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Jobs 10-12: server sites (Site, PlayerPrefsX, api/srv.php, bb/srvu.php), the online lobby (MainMenuP) and the
    // solo fight set-up (MainMenuOff), through the Player's scenes, the Photon stand-in and the game-server stand-in.
    public class LobbyTests
    {
        // What the login leaves for a signed-in player (bbLogin's job); the menu buttons then open the lobby scenes.
        static void SignIn(int coins = 24)
        {
            // These values stand in for a finished login; the room name and the coin checks later
            // in the tests depend on them.
            Run.Store("Online", "1");
            Run.Store("User", "Kenji");
            Run.Store("21", "1001");
            Run.Store("23", coins.ToString());
        }

        [Fact]
        public void SiteListGoToAndOnlineLobbyCreatesChallenge()
        {
            using (var s = Run.ToMenu())
            {
                // One coin is below the 3 c. fee this set-up asks, so the first CREATE A CHALLENGE
                // is refused and no room exists afterwards.
                SignIn(1);
                s.Do("tap btn_online");
                string screen = s.Do("wait 1");
                Assert.Equal("bbsite", Application.loadedLevelName);
                Assert.Contains("J1\n(0)", screen);
                s.Do("click U2");
                s.Do("click GO TO");
                Assert.Equal("bbPUN", Application.loadedLevelName);
                // The chosen site is stored as one tilde-separated record that starts with the
                // site name; the exact string is compared here.
                Assert.Equal("U2~2~app-us.exitgamescloud.com~5055~YOUR_PHOTON_APP_ID~1.0~U", Run.Decoded("199"));
                Assert.Contains("(Site: U2) (Players online: 1 Challenging/Fighting: 0)", s.Do("wait 1"));

                // Bonus + followed by Bonus - leaves the bonus at 0, while Round + gives the
                // 4-minute round shown.
                s.Do("click Round +");
                s.Do("click Bonus +");
                screen = s.Do("click Bonus -");
                Assert.Contains("''4'' : 4 Min./Rnd.", screen);
                Assert.Contains("win/lose''0''", screen);
                screen = s.Do("click CREATE A CHALLENGE");
                Assert.Contains("You have not enough coins (c.) to challenge (c. balance: 1 < fee: 3)", screen);
                Assert.DoesNotContain("+-- Info.", s.Do("click OK"));
                screen = s.Do("click FIGHT BY ID");   // an empty id: the tap does nothing
                Assert.DoesNotContain("+-- Info.", screen);
                Assert.Null(PhotonNetwork.room);

                s.Do("tap Back");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                // Signing in again with the default 24 coins covers the fee, so the second CREATE
                // A CHALLENGE succeeds.
                SignIn();
                s.Do("tap btn_online");
                s.Do("click GO TO");
                s.Do("click Level -");
                // The stage is the first screen line starting with "  [E", with its brackets and
                // spaces trimmed. It must match both the additive scene "bb" + stage and the
                // room's "stage" property.
                string stage = s.Do("click Stage +").Split('\n').First(l => l.StartsWith("  [E")).Trim('[', ']', ' ');
                screen = s.Do("click CREATE A CHALLENGE");
                Assert.Equal("bbPUN", Application.loadedLevelName);
                Assert.Contains("scene loaded: bb" + stage + " (additive)", screen);
                RoomInfo room = PhotonNetwork.GetRoomList().Single();
                // The room name begins with the id that SignIn stored under "21", followed by the
                // room's custom properties in a fixed order.
                Assert.Equal(new[] { "1001", "Kenji", stage, "3", "0", "1" },
                    new[] { room.name.Substring(0, 4), room.customProperties["player"], room.customProperties["stage"], room.customProperties["round"], room.customProperties["bonus"], room.customProperties["type"] });
                Assert.Contains(room.name + "\n", screen);
                Assert.Contains("[FIGHT -", screen);
                // The lobby reloaded under the stage keeps the challenge's fee and win bonus for the fight.
                Assert.Equal(new[] { "2", "5" }, new[] { Run.Decoded("19"), Run.Decoded("17") });
                Assert.Contains("BONUS: 5+0 c.", screen);

                // Typing the player's own room name into the id field makes FIGHT BY ID refuse a
                // match against oneself.
                s.Do("type 1 " + room.name);
                Assert.Contains("Can't join, because you can not fight with yourself in online mode", s.Do("click FIGHT BY ID"));
            }
        }

        [Fact]
        public void SoloSetUpFightCreatesOfflineRoomAndLoadsStage()
        {
            using (var s = Run.ToMenu())
            {
                SignIn();
                s.Do("tap btn_solo");
                Assert.Equal("bbPUNoff", Application.loadedLevelName);
                s.Do("click Level -");
                s.Do("click Round -");
                s.Do("click Stage +");
                // The opponent's name is read from the screen after Opp. +, so the check below
                // does not depend on which opponent the list holds.
                string opp = s.Do("click Opp. +").Split('\n').First(l => l.Contains("Opponent: ")).Trim().Substring("Opponent: ".Length);
                Assert.Contains(" ''2'' : 2 Min./Rnd.", s.Do("screen"));
                string screen = s.Do("click FIGHT -");
                Assert.True(PhotonNetwork.offlineMode);
                Assert.NotNull(PhotonNetwork.room);
                Assert.Equal("bbPUNoff", Application.loadedLevelName);
                Assert.Contains("scene loaded: bbPUNoff\n", screen);
                // The stage scene's name is "bb" plus the stage value the set-up stored under "S".
                Assert.Contains("scene loaded: bb" + Run.Decoded("S") + " (additive)", screen);
                Assert.Equal(new[] { opp, "2" }, new[] { Run.Decoded("OppOpp"), Run.Decoded("R") });
            }
        }

        // A swipe scrolls the site list; GO TO keeps the position and the next visit starts from it.
        [Fact]
        public void SiteListScrollIsKeptAndRestored()
        {
            using (var s = Run.ToMenu())
            {
                SignIn();
                s.Do("tap btn_online");
                s.Do("swipe up");
                s.Do("click GO TO");
                // The scroll position is kept as "x|y". One swipe up moves y to 300, and on the
                // next visit one swipe down returns it to 0.
                Assert.Equal("0|300", PlayerPrefs.GetString("1999"));
                s.Do("tap Back");
                s.Do("tap btn_online");
                s.Do("swipe down");
                s.Do("click GO TO");
                Assert.Equal("0|0", PlayerPrefs.GetString("1999"));
            }
        }

        // A failed fetch of the site list: the cached list is shown; with no cache the lobby opens with the chosen site.
        [Fact]
        public void SiteFetchFailureUsesCachedListElseGoesOnWithTheSite()
        {
            using (var s = Run.ToMenu())
            {
                SignIn();
                s.Do("tap btn_online");
                // Nothing answers at this address, so Refresh fails and the screen shows "err:"
                // with the cached list.
                Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
                string screen = s.Do("click Refresh");
                Assert.Contains("err:", screen);
                Assert.Contains("U2\n(0)", screen);
                s.Do("click U2");
                // Emptying "s100" leaves no cached list, so the next failed Refresh goes straight
                // to the lobby with U2.
                PlayerPrefs.SetString("s100", "");
                s.Do("click Refresh");
                Assert.Equal("bbPUN", Application.loadedLevelName);
                Assert.StartsWith("U2~2~", Run.Decoded("199"));
            }
        }
    }
}
