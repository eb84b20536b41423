using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    public class FightTests
    {
        readonly ITestOutputHelper o;
        public FightTests(ITestOutputHelper o) { this.o = o; }

        static string Info(string n)
        {
            GameObject g = GameObject.Find(n);
            if (!g) return n + " missing";
            HitPara h = g.GetComponent<HitPara>(); LookAtOpp l = g.GetComponent<LookAtOpp>();
            return n + " pos " + g.transform.position + " fwd " + g.transform.forward + " hip " + g.transform.Find("Body/Hip").position + " anim " + g.animation.Playing
                + " blood " + h.Blood + " power " + h.Power + " hit " + h.blbhit + " grounded " + h.controller.isGrounded + " ray " + l.hitRayblb + "/" + l.hitRayblb1 + " d " + l.hit.distance + " go " + l.go + " AI " + l.ActionblbA;
        }

        [Fact]
        public void Scratch()
        {
            using (var s = Run.ToMenu())
            {
                foreach (string c in System.IO.File.ReadAllLines("/tmp/fight/cmds.txt"))
                {
                    string r = s.Do(c);
                    if (c.StartsWith("#")) continue;
                    o.WriteLine("> " + c); o.WriteLine(r);
                    o.WriteLine(Info("FighterA")); o.WriteLine(Info("FighterB"));
                }
            }
        }
    }
}
