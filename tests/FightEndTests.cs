using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The fight ends (KO, points, time-out), is settled (coins, level, injury, streak bonus) and the
    // player goes on to the next fight of a streak or back to the main menu; the extras a fight offers.
    public class FightEndTests
    {
        // bb00 → menu → SOLO as a guest → the set-up clicks → FIGHT. The seed, set before bb00 picks the guest's
        // fighter, makes a run repeatable.
        static Player.Session Solo(int seed, params string[] setup)
        {
            UnityEngine.Random.seed = seed;
            return Run.Fight(Run.ToMenu(), setup);
        }

        static AB Ab() { return GameObject.Find("DummyCam").GetComponent<AB>(); }

        // The stopped A.I. (1 coin) stands still: FighterA walks up to it and punches until done.
        static void PunchTheStoppedAI(Player.Session s, Func<bool> done)
        {
            Run.Until(s, "PLS DONT FIGHT");
            s.Do("click PLS DONT FIGHT");
            Run.Until(s, "btn_FWD");
            GameObject a = GameObject.Find("FighterA"), b = GameObject.Find("FighterB");
            for (int i = 0; i < 150 && !done(); i++)
                if ((a.transform.position - b.transform.position).magnitude > 16) { s.Do("hold btn_FWD"); s.Do("release"); }
                else { s.Do("tap btn_P"); s.Do("wait 1"); }
        }

        [Fact]
        public void KnockoutWinIsAnnouncedAndSettledThenTheMenuComesBack()
        {
            using (var s = Solo(7, "Round -", "Round -"))
            {
                int coins = int.Parse(Run.Decoded("23"));
                PunchTheStoppedAI(s, () => Ab().blbEndEnd);
                AB ab = Ab();
                Assert.True(ab.KO);
                Assert.Equal(1, ab.WinInt);
                Run.Until(s, "THE WINNER is ..YOU");
                Assert.Contains(s.Screen.Log, l => l == "sound: SndWINKOPerfect" || l == "sound: SndWINKO");
                Assert.Contains("sound: SndCongratulation", s.Screen.Log);
                Assert.Contains("sound: SndClap", s.Screen.Log);
                Assert.Equal((coins - 1).ToString(), Run.Decoded("23"));

                Run.Until(s, "BACK TO MAIN MENU IN");
                string menu = Run.Until(s, "VERSION:");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                Assert.Contains("Coins (c.): " + (coins - 1), menu);
            }
        }

        // Time out: the clock of a 2-minute fight reaches 0 with both standing, and the points decide; the fight's
        // own limit ("112") outlasts it. During the intro the pad is off screen and takes no tap.
        [Fact]
        public void PointsDecideWhenTheClockRunsOut()
        {
            using (var s = Solo(7, "Round -"))
            {
                Assert.Equal("btn_K is not on screen", s.Do("tap btn_K"));
                int coins = int.Parse(Run.Decoded("23"));
                // A quarter of the A.I.'s blood gives more than the 100 points a decision needs.
                PunchTheStoppedAI(s, () => Run.Fighter("FighterB").Blood <= 75);
                Assert.InRange(Run.Fighter("FighterB").Blood, 1, 75);
                Assert.Equal("Blood: " + Run.Fighter("FighterB").Blood, GameObject.Find("GuiBloodB").guiText.text.Substring(1));

                string result = Run.Until(s, "THE WINNER is ..YOU", 150);
                Assert.Equal(0, Ab().X);
                Assert.False(Ab().KO);
                Assert.Contains(".:Decision (unanimous): point-var.>100 to win:.", result);
                // The crowd's sound came from the server (8-bit) at second 5 and is kept as a 16-bit WAV of the same samples.
                byte[] served = new WWW("http://media.example/snd/gohome.mp3").bytes, kept = System.IO.File.ReadAllBytes(Application.persistentDataPath + "/BBVS_snd/gohome.wav");
                Assert.Equal(BitConverter.ToInt32(served, 24), BitConverter.ToInt32(kept, 24));
                Assert.Equal(served.Skip(44).Select(b => b - 128), Enumerable.Range(0, (kept.Length - 44) / 2).Select(i => (int)Math.Round(BitConverter.ToInt16(kept, 44 + 2 * i) / 256.0)));
                // The 2-minute fight's fee (1 c.) and the stopped A.I. (1 c.).
                Assert.Contains("Coins (c.): " + (coins - 2), Run.Until(s, "VERSION:"));
                Assert.DoesNotContain(s.Screen.Log, l => l.StartsWith("ERROR"));
            }
        }

        // A streak of two fights won by the A.I. fighting for the player (1 coin each): after the first win the
        // next fight starts by itself, after the last one the streak bonus ("17") goes to the bonus to claim ("16").
        [Fact]
        public void WonStreakGoesOnByItselfAndPaysTheBonus()
        {
            using (var s = Solo(25, "Round -", "TAP ME to fight for bonus"))
            {
                int bonus = int.Parse(Run.Decoded("17")), toClaim = int.Parse(Run.Decoded("16"));
                Assert.True(bonus > 0);
                Assert.Equal("2", Run.Decoded("159"));
                Run.Until(s, "FIGHT FOR ME");
                s.Do("click FIGHT FOR ME");
                AB first = Ab();
                Run.Until(s, "GO TO NEXT FIGHT #2 IN", 150);
                Assert.Equal(1, first.WinInt);
                for (int i = 0; i < 30 && (!GameObject.Find("DummyCam") || Ab() == first); i++) s.Do("wait 1");
                Assert.NotSame(first, Ab());
                Assert.Equal("1", Run.Decoded("159"));

                Run.Until(s, "FIGHT FOR ME");
                s.Do("click FIGHT FOR ME");
                string result = Run.Until(s, "GOOD JOB!, you may have a BONUS", 150);
                Assert.Contains("THE WINNER is ..YOU", result);
                Assert.Equal((toClaim + bonus).ToString(), Run.Decoded("16"));
                Assert.Equal("0", Run.Decoded("159"));
                Run.Until(s, "BACK TO MAIN MENU IN");
                Run.Until(s, "VERSION:");
            }
        }

        // A streak fight lost: the streak ends ("159" back to 0) and the main menu comes back instead of the next fight.
        [Fact]
        public void LostStreakFightEndsTheStreak()
        {
            using (var s = Solo(1, "Round -", "TAP ME to fight for bonus"))
            {
                Assert.Equal("2", Run.Decoded("159"));
                Run.Until(s, "THE WINNER is not YOU", 150);
                Assert.Equal("0", Run.Decoded("159"));
                Run.Until(s, "VERSION:");
            }
        }

        // The injury keys "01"-"08", by the fighter's tag (HitPara.UpdateFighterInjuredValue).
        static readonly string[] InjuryTags = { "Player_I", "Player_D", "Player_A", "Player_R", "Player_Tomo", "Player_Big", "Player_Kururu", "Player_Marcus" };

        [Fact]
        public void KnockedOutPlayerLosesAndTheInjuryIsKept()
        {
            using (var s = Solo(1, "Round -", "Round -"))
            {
                string result = Run.Until(s, "Please heal or let him (her) take a rest in minutes", 90);
                int injured = Ab().InjuredCurrentLevel;
                Assert.Equal(2, Ab().WinInt);
                Assert.Contains("THE WINNER is not YOU", result);
                Assert.Contains("WARNING! Your fighter INJURED at #" + injured, result);
                string key = "0" + (Array.IndexOf(InjuryTags, GameObject.Find("FighterA").tag) + 1);
                Assert.True(int.Parse(Run.Decoded(key)) > 0);
                Assert.Contains("sound: SndLoss", s.Screen.Log);

                string menu = Run.Until(s, "VERSION:");
                Assert.Contains(" injured#" + injured + "! ", menu);

                // The next fight offers to heal it (2 c.): one level less, here none left.
                Run.Fight(s, "Round -", "Round -");
                int coins = Ab().CoinB;
                Run.Until(s, "HEAL -2 c.");
                s.Do("tap btn_Heal");
                Assert.Equal(injured - 1, Ab().InjuredCurrentLevel);
                Assert.Equal(coins - 2, Ab().CoinB);
                Assert.Equal("0", Run.Decoded(key));
            }
        }

        // The A.I. is stopped, the player walks off the ring onto the ring-out floor and drops there (pretend).
        static void DropOutOfTheRing(Player.Session s)
        {
            Run.Until(s, "PLS DONT FIGHT");
            s.Do("click PLS DONT FIGHT");
            Run.Until(s, "btn_FWD");
            s.Do("hold btn_BCK");
            s.Do("wait 5");
            s.Do("release");
            Assert.Equal(-1, GameObject.Find("FighterA").transform.position.y, 2);
            s.Do("tap GuiTextPretendSwitch");
        }

        // Ring-out: a part lying on the ring-out floor touches it a 5th time (offline) and the fight is lost before
        // the clock runs out.
        [Fact]
        public void PlayerDroppedOutOfTheRingLosesByRingout()
        {
            using (var s = Solo(7, "Round -", "Round -"))
            {
                DropOutOfTheRing(s);
                Run.Until(s, "THE WINNER is not YOU");
                Assert.True(Run.Fighter("FighterA").LostYY);
                Assert.Equal(2, Ab().WinInt);
                Assert.False(Ab().KO);
                Assert.True(Ab().X > 0);
                Assert.Contains("sound: SndLossRingout", s.Screen.Log);
            }
        }

        // Two rounds offer the NO RINGOUT pop-up; taken, a ring-out only puts both fighters back and the fight goes on.
        [Fact]
        public void NoRingoutPutsTheFightersBackInstead()
        {
            using (var s = Solo(7, "Round -"))
            {
                Run.Until(s, "NO RINGOUT");
                s.Do("wait 1");
                s.Do("tap btnShowNoRingout");
                AB ab = Ab();
                Assert.True(ab.Ready1RO && ab.Ready2RO);
                DropOutOfTheRing(s);
                // Put back on its start mark (it then stands on the floor below it).
                Transform a = GameObject.Find("FighterA").transform, mark = ab.CubeAX.transform;
                for (int i = 0; i < 30 && a.position.z != mark.position.z; i++) s.Do("wait 1");
                Assert.Equal(mark.position.x, a.position.x);
                Assert.Equal(mark.position.z, a.position.z);
                Run.Until(s, "btn_FWD");
                Assert.False(Run.Fighter("FighterA").LostYY);
                Assert.Equal(0, ab.WinInt);
                Assert.True(ab.X > 10);
            }
        }

        // With 5 coins: the auto-fight pop-up (2 c.) and the A.I.'s changing style (2 c.) are bought, health-plus
        // (1 c.) heals 5 blood, then with no coin left health-plus and the replay camera are refused; the pretend
        // switch drops and raises the fighter; the style switch has no second style to go to; the camera button
        // cycles the fighter's two cameras.
        [Fact]
        public void ExtrasCostCoinsAndAreRefusedWithoutThem()
        {
            UnityEngine.Random.seed = 1;
            Player.Session menu = Run.ToMenu();
            Run.Store("23", "5");
            using (var s = Run.Fight(menu, "Round -", "Round -"))
            {
                AB ab = Ab();
                // The free pop-ups (they answer half a second after the fighters start): the opponent's blood shown,
                // the light flickering once the clock runs.
                Run.Until(s, "OPP. BLOOD");
                s.Do("wait 1");
                s.Do("tap btnShowHealthInfo");
                Assert.True(ab.blbShowBlood1 && ab.blbShowBlood2);
                s.Do("tap btnShowLightonoff");
                Assert.True(ab.Ready1Light && ab.Ready2Light);
                Run.Until(s, "AUTO FIGHT -2 c.");
                s.Do("tap btnShowAutoFight");
                Assert.True(ab.AutoFight);
                Assert.Equal(3, ab.CoinB);
                Run.Until(s, "FIGHT FOR ME");
                Assert.DoesNotContain("-1c.", s.Do("screen"));

                // Once hit, the A.I. is stopped (free now), made to change its style, and health-plus is bought with
                // the last coin.
                HitPara me = Run.Fighter("FighterA");
                for (int i = 0; i < 120 && me.Blood == 100; i++) s.Do("wait 0.5");
                Assert.True(GameObject.Find("Directional light").GetComponent<LightOnOff>().ActiveX);
                s.Do("click PLS DONT FIGHT!");
                for (int i = 0; i < 20 && me.blbhit; i++) s.Do("wait 0.5");
                s.Do("click CHANGE STYLE -2c.");
                Assert.True(ab.AutoStyle);
                Assert.Equal(1, ab.CoinB);

                // Away from the A.I. first: health-plus shows only with the fighters apart, and a body that falls on
                // the other one takes that as a hit, which ends the pretence.
                s.Do("hold btn_BCK");
                s.Do("wait 2");
                s.Do("release");
                Run.Until(s, "btn_healthplus");
                float blood = me.Blood;
                s.Do("tap btn_healthplus");
                Assert.Equal(blood + 5, me.Blood);
                Assert.Equal("0", Run.Decoded("23"));
                s.Do("wait 1");
                Assert.Contains("Coin: 0(-0) not enough!", s.Do("tap btn_healthplus"));
                Assert.Equal(blood + 5, me.Blood);
                s.Do("tap btnShowCamReplay");
                Assert.False(ab.ActiveCam);

                s.Do("tap GuiTextPretendSwitch");
                Assert.True(me.Pretended);
                s.Do("wait 1");
                s.Do("tap GuiTextPretendSwitch");
                Assert.False(me.Pretended);

                Assert.Contains(".: NO MORE STYLE :.", s.Do("tap btnswitchstyle"));

                GameObject main = GameObject.Find("Main Camera");
                s.Do("tap btn_switchcam");
                Assert.False(main.camera.enabled);
                Assert.True(GameObject.Find("CameraA").camera.enabled);
                s.Do("wait 2");
                s.Do("tap btn_switchcam");
                Assert.True(GameObject.Find("CameraA1").camera.enabled);
                s.Do("wait 2");
                s.Do("tap btn_switchcam");
                Assert.True(main.camera.enabled);
            }
        }

        // A level-up run with a White fighter (chosen in MY FIGHTER): two fights won by punching the A.I. whenever it
        // comes close; the second one raises the belt, which the main menu then shows.
        [Fact]
        public void WonLevelUpRunRaisesTheBelt()
        {
            UnityEngine.Random.seed = 2;
            Player.Session menu = Run.ToMenu();
            menu.Do("tap btn_fighter");
            menu.Do("wait 2");
            menu.Do("tap MrM");
            menu.Do("tap btn_back");
            Assert.Equal("1", Run.Decoded("28"));
            using (var s = Run.Fight(menu, "Round -", "TAP ME to level-up"))
            {
                for (int f = 0; f < 2; f++)
                {
                    Run.Until(s, "btn_FWD");
                    AB ab = Ab();
                    Assert.True(ab.LevelUpOff);
                    GameObject a = GameObject.Find("FighterA"), b = GameObject.Find("FighterB");
                    for (int i = 0; i < 300 && !ab.blbEndEnd; i++)
                        if ((a.transform.position - b.transform.position).magnitude >= 17 || !s.Do("tap btn_P").StartsWith("==")) s.Do("wait 0.5");
                    Assert.Equal(1, ab.WinInt);
                }
                Run.Until(s, "THE WINNER is ..YOU / CONGRATULATION, new LEVEL! now your belt is ''GREEN BELT''");
                Assert.Equal("2", Run.Decoded("28"));
                Assert.Contains("Mr. M. Guest", Run.Until(s, "(Green) / Coins"));
            }
        }
    }
}
