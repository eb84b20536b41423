using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The solo fight starts on a stage scene with both fighters, the intro and the clock run, and the pad
    // drives the fighter (a strike's effect on the other side's blood: FightEndTests).
    public class FightTests
    {
        // bb00 → menu → SOLO (as a guest) → FIGHT: the stage is loaded on top of bbPUNoff.
        static Player.Session ToFight()
        {
            Player.Session s = Run.ToMenu();
            UnityEngine.Random.seed = 7;
            Run.Fight(s);
            Assert.Contains(s.Screen.Log, l => l.StartsWith("scene loaded: bbE"));
            return s;
        }

        [Fact]
        public void SoloFightStartsWithBothFightersClockAndPad()
        {
            using (var s = ToFight())
            {
                s.Do("wait 1");
                AB ab = GameObject.Find("DummyCam").GetComponent<AB>();
                GameObject a = GameObject.Find("FighterA"), b = GameObject.Find("FighterB");
                Assert.True(ab.go);
                Assert.Same(a, ab.O1);
                Assert.Same(b, ab.O2);
                Assert.Same(a.transform.Find("Body/Hip"), ab.O1hip);
                Assert.Equal(ab.StyleSt(Run.Decoded("Opp")), ab.StyleStByTag(a.tag));
                Assert.Equal(ab.StyleSt(Run.Decoded("OppOpp")), ab.StyleStByTag(b.tag));
                Assert.Equal("Blood: 100", GameObject.Find("GuiBloodB").guiText.text.Substring(1));
                Assert.Contains("03:00/3", s.Do("screen"));

                Run.Until(s, "btn_FWD", 40);   // the intro ends with the pad laid out
                for (int i = 0; i < 10 && !ab.blb_timer; i++) s.Do("wait 0.5");
                Assert.True(ab.blb_timer);
                Assert.Contains("taps: ", s.Do("screen"));

                // A kick swings (its sound) and costs power; the guard holds while btn_H is down.
                HitPara me = Run.Fighter("FighterA");
                float power = me.Power;
                s.Do("tap btn_K");
                Assert.Contains(s.Screen.Log.Skip(s.Screen.Log.Count - 20), l => l.StartsWith("sound: SndSlash"));
                Assert.True(me.Power < power);
                s.Do("hold btn_H");
                Assert.True(me.BtnH);
                s.Do("release");
                Assert.False(me.BtnH);

                // Walking costs power and moves FighterA along its facing; the clock counts down meanwhile.
                Vector3 from = a.transform.position, facing = a.transform.forward;
                s.Do("hold btn_FWD");
                Assert.True(Vector3.Dot(a.transform.position - from, facing) > 1);
                Assert.True(me.BtnFwd);
                Assert.Matches("\"02:5[0-9]/3\"", s.Do("release"));
            }
        }
    }
}
