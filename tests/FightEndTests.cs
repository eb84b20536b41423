using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    public class FightEndTests
    {
        readonly ITestOutputHelper o;
        public FightEndTests(ITestOutputHelper o) { this.o = o; }

        [Fact]
        public void Scratch()
        {
            using (var s = Run.ToMenu())
            {
                UnityEngine.Random.seed = 7;
                s.Do("tap btn_solo");
                s.Do("click LOGIN (GUEST)");
                s.Do("wait 3");
                s.Do("click Round -"); s.Do("click Round -");
                s.Do("click FIGHT -");
                string screen = "";
                for (int i = 0; i < 10 && !screen.Contains("PLS DONT FIGHT"); i++) screen = s.Do("wait 1");
                s.Do("click PLS DONT FIGHT");
                for (int i = 0; i < 40 && !s.Do("wait 1").Contains("btn_FWD"); i++) { }
                s.Do("wait 3");
                GameObject a = GameObject.Find("FighterA"), b = GameObject.Find("FighterB");
                HitPara hb = b.GetComponent<HitPara>(), ha = a.GetComponent<HitPara>();
                foreach (string k in new[] { "btn_P", "btn_K", "btn_S1", "btn_S2", "btn_S3" })
                    for (int n = 0; n < 6; n++)
                    {
                        s.Do("hold btn_FWD");
                        for (int i = 0; i < 20 && (a.transform.position - b.transform.position).magnitude > 16; i++) s.Do("wait 0.5");
                        s.Do("release");
                        float before = hb.Blood;
                        s.Do("tap " + k);
                        s.Do("wait 1.5");
                        o.WriteLine(k + ": " + before + " -> " + hb.Blood + " power " + ha.Power + " dist " + (a.transform.position - b.transform.position).magnitude + " t " + Time.time);
                    }
            }
        }
    }
}
