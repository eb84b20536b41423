/*
 * Each test starts a fresh Player session at the main menu through Run.ToMenu, drives it with taps
 * and clicks, and checks the loaded scene name, on-screen text and decoded stored values. Values
 * are written with Run.Store, then the menu is reloaded or re-entered so it reads them again. Each
 * session is disposed at the end of its using block.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    // Jobs 2, 7, 8, 9: the main menu (LoadPlay, NewBonus, online, TellAfriendLink, OpenUrlSt), the fighter choice (MyFighter,
    // MyFighterOff), the settings (LoadPlayOnPhonePad) and the info pages, through the Player's scenes from bb00.
    public class MenuTests
    {
        /// <summary>
        /// GameObject.Find returns null for a missing name, so a wrong name throws here instead of
        /// failing an assertion.
        /// </summary>
        static string Text(string name) { return GameObject.Find(name).guiText.text; }

        [Fact]
        public void MenuShowsStatusMessagesAndGiftsAndEveryButtonLoadsItsScene()
        {
            using (var s = Run.ToMenu())
            {
                // Five seconds lets the menu post its status lines; the returned screen text is
                // kept for the gift and welcome checks.
                string screen = s.Do("wait 5");
                // The decoded chosen fighter is the first word of the properties text.
                string opp = Run.Decoded("Opp");
                // The server's settings send a first gift of 24 coins and a black belt (605 = 10 of 10).
                Assert.StartsWith(opp + " Player:None (Black)\nCoins (c.): 24", Text("guiProperties"));
                Assert.Contains("BBVS gifts you 24 coin(s)!!!", screen);
                Assert.Contains("Welcome to BlackBelt VS / Have a nice day!", screen);
                Assert.False(GameObject.Find("texoffline").guiText.enabled);
                Assert.False(GameObject.Find("textonline").guiTexture.enabled);

                // After the fanpage tap and four seconds, the stored value under "16" is expected
                // to be 10.
                Assert.Contains("URL opened: http://www.fanpage.example", s.Do("tap btn_fanpage"));
                s.Do("wait 4");
                Assert.Equal("10", Run.Decoded("16"));
                Assert.True(GameObject.Find("firefootage"));
                // Coins the server sent ("38") wait on a button that moves them to the bonus.
                Run.Store("38", "5");
                // Reloading the menu makes it read the stored "38"; the click label must match
                // exactly, including the doubled quotes, and adds its 5 to "16": 10 + 5 = 15, with
                // "38" reset to 0.
                Application.LoadLevel("bbmenuMainC");
                s.Do("wait 1");
                s.Do("click BBVS sent 5 coin(s), TAP ME to tranfer to your ''Bonus''");
                Assert.Equal("15", Run.Decoded("16"));
                Assert.Equal("0", Run.Decoded("38"));

                // The first tap slides the share links into view (y between 0 and Screen.height -
                // 50); the second moves them off the top (y >= Screen.height).
                s.Do("tap TellAFriend");
                s.Do("wait 1");
                foreach (string link in new[] { "LinkFB", "LinkGoogle", "LinkTwitter" })
                    Assert.InRange(GameObject.Find(link).guiTexture.pixelInset.y, 0, Screen.height - 50);
                Assert.Contains("URL opened: https://twitter.com/", s.Do("tap LinkTwitter"));
                s.Do("tap TellAFriend");
                s.Do("wait 1");
                Assert.True(GameObject.Find("LinkFB").guiTexture.pixelInset.y >= Screen.height);

                // Not logged in, the online, tournament and solo buttons lead to the login first; LOGIN forgets where the
                // tournament button was going, so the guest log-in is back.
                foreach (string step in new[] { "btn_online bbLogin", "btn_tour bbLogin", "btn_login bbLogin", "btn_solo bbLogin", "btn_menuBonusShop bbShop",
                    "btn_newuser bbNewuser", "btn_edituser bbEdituser", "btn_win bbWin", "btn_photo bbEPic", "Online", "btn_online bbsite", "btn_tour bbTour",
                    "btn_solo bbPUNoff", "btn_levelup bbsite" })
                {
                    // Each entry is "button expectedScene"; a one-word entry stores Online=1, so
                    // the same buttons then lead to their own scenes, e.g. btn_online goes to
                    // bbLogin before it and bbsite after.
                    string[] w = step.Split(' ');
                    if (w.Length == 1) { Run.Store("Online", "1"); continue; }
                    screen = s.Do("tap " + w[0]);
                    Assert.Equal(w[1], Application.loadedLevelName);
                    if (w[0] == "btn_login") Assert.Contains("[LOGIN (GUEST)]", screen);
                    // The menu is reloaded after every step, so each tap starts from the same
                    // scene.
                    Application.LoadLevel("bbmenuMainC");
                    s.Do("wait 1");
                }
                Assert.Contains("application quit", s.Do("tap btn_quit"));
            }
        }

        [Fact]
        public void NewerVersionHoldsTheOnlineButtonsBack()
        {
            using (var s = Run.ToMenu())
            {
                // A stored version above the running one is read only after the config round trip
                // reloads the menu.
                Run.Store("61", "1.4");
                s.Do("tap btn_config");
                s.Do("tap btn_back");
                Assert.Contains("NEW VERSION: V1.4 TO CONTINUE ''ONLINE'' (VERSION: V1.3)", s.Do("wait 1").ToUpperInvariant());
                // With the newer version pending, tour and online taps leave the menu in place,
                // while the fighter button still works.
                s.Do("tap btn_tour");
                s.Do("tap btn_online");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                s.Do("tap btn_fighter");
                Assert.Equal("bbfighter", Application.loadedLevelName);
            }
        }

        [Fact]
        public void ChoosingAFighterChangesOppAndHealingTakesTwoCoins()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("wait 2");
                // pick is the fighter not currently chosen; the tile name drops ". " and a
                // trailing dot: "Ms. A." → "MsA", "Mr. T." → "MrT". Each fighter has its own
                // injury key.
                string pick = Run.Decoded("Opp") == "Ms. A." ? "Mr. T." : "Ms. A.", tile = pick.Replace(". ", "").TrimEnd('.');
                string injury = pick == "Ms. A." ? "03" : "05";
                s.Do("tap btn_fighter");
                s.Do("wait 2");
                Run.Store(injury, "100");   // 60 < 100 <= 120: injured#2
                s.Do("tap " + tile);
                Assert.Equal(pick, Run.Decoded("Opp"));
                Assert.Equal(pick + " injured#2! (Health 50%) (White)\nCoins (c.): 24.", Text("guiProperties"));

                // Healing takes 2 from "23" (24 → 22) and lowers the injury from 100 to 60, which
                // shows injured#1.
                s.Do("click Heal injured fighter (-2 c.)");
                s.Do("wait 1");
                Assert.Equal("22", Run.Decoded("23"));
                Assert.Equal("60", Run.Decoded(injury));
                Assert.StartsWith(pick + " injured#1!", Text("guiProperties"));

                // With 1 coin the heal is refused; after the message clears, neither the coins nor
                // the injury have changed.
                Run.Store("23", "1");
                s.Do("click Heal injured fighter (-2 c.)");
                Assert.Equal("NOT ENOUGH MONEY!", Text("guiProperties").ToUpperInvariant());
                s.Do("wait 3");
                Assert.Equal("1", Run.Decoded("23"));
                Assert.Equal("60", Run.Decoded(injury));

                s.Do("tap btn_back");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                Assert.StartsWith(pick + " Player:None injured#1! (White)\nCoins (c.): 1", Text("guiProperties"));
            }
        }

        [Fact]
        public void SettingsTogglesCycleTheirStoredValues()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("tap btn_config");
                Assert.Equal("bbconfig", Application.loadedLevelName);
                // The quality is read first because btn_pad2 advances it from whatever it was: 1 →
                // 2, 2 → 3, 3 → 1.
                string quality = PlayerPrefs.GetString("103");
                // Each entry is "button key expected". The order matters: btn_pad1 cycles key 102
                // through 2, 3, 1, and btn_pad3 toggles key 999 between 2 and 1.
                foreach (string step in new[] { "btn_pad1 102 2", "btn_pad1 102 3", "btn_pad1 102 1", "btn_pad3 999 2", "btn_pad3 999 1" })
                {
                    string[] w = step.Split(' ');
                    s.Do("tap " + w[0]);
                    s.Do("wait 0.5");
                    Assert.Equal(w[2], PlayerPrefs.GetString(w[1]));
                }
                s.Do("tap btn_pad2");
                Assert.Equal(quality == "3" ? "1" : (int.Parse(quality) + 1).ToString(), PlayerPrefs.GetString("103"));
                s.Do("tap btn_back");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
            }
        }

        [Fact]
        public void InfoPagesMoveBetweenThemAndBack()
        {
            using (var s = Run.ToMenu())
            {
                // Entries are pairs of (button to tap, scene expected next); guiNext from the tip
                // or credit page leads to the preface.
                var path = new[] { "btn_preface", "bb_gui_preface", "btn_tip", "bb_gui_tip", "guiNext", "bb_gui_preface", "btn_credit", "bb_gui_credit",
                    "guiNext", "bb_gui_preface", "btn_onlinetour", "bb_gui_onlinetour", "btn_preface", "bb_gui_preface", "btn_menu", "bbmenuMainC",
                    "btn_tip", "bb_gui_tip", "btn_menu", "bbmenuMainC", "btn_onlinetour", "bb_gui_onlinetour", "btn_menu", "bbmenuMainC",
                    "btn_credit", "bb_gui_credit", "guiNext", "bb_gui_preface" };
                for (int i = 0; i < path.Length; i += 2)
                {
                    s.Do("tap " + path[i]);
                    Assert.Equal(path[i + 1], Application.loadedLevelName);
                }
                // The tip page goes back where the scene that opened it said: here the solo set-up's TIPS.
                s.Do("tap btn_menu");
                // Online=1 sends btn_solo to bbPUNoff instead of bbLogin, so the tip page opened
                // there returns to bbPUNoff.
                Run.Store("Online", "1");
                s.Do("tap btn_solo");
                s.Do("tap btn_tip");
                s.Do("tap guiNext");
                Assert.Equal("bbPUNoff", Application.loadedLevelName);
            }
        }
    }
}
