// Stand-in of the game's web server: the start-up and site endpoints, bb/checkip.php and
// bb/sett.php (online.cs), api/srv.php, api/srvtour.php, bb/srvu.php, bb/srvtouru.php
// (Site.cs, Sitetour.cs, MainMenuP/MainMenuOff/MainMenuTour), answered as they parse.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public sealed partial class Server
    {
        // online.cs Online: the caller's address; a reply of at most 15 characters means "online".
        string CheckIp(Req q) => q.Address;

        // The 0-based settings that online.cs SaveSett joins into vvv (v1-v12, v17-v23, v26-v29,
        // v35, v36) before comparing v37 with DeEnCryp.phpEn(vvv).
        static readonly int[] Signed = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 16, 17, 18, 19, 20, 21, 22, 25, 26, 27, 28, 34, 35 };

        // online.cs SaveSett: "OKAY" + 36 '~' fields + the checksum as field 37.
        string Sett(Req q) =>
            "OKAY" + string.Join("~", st.Settings) + "~" + Php.En(string.Join("~", Signed.Select(i => st.Settings[i])));

        // Site.cs / Sitetour.cs: "OKAY" + sites by '|', each id~host~port~app id~version~users~prefix~max;
        // the callers cut 2 trailing characters.
        static string SiteList(List<Site> sites) =>
            Rows(sites.Select(s => string.Join("~", s.Id, s.Host, s.Port, s.App, s.Version, s.Users, s.Prefix, s.Max)), "\r\n");

        // bb/srvu.php, bb/srvtouru.php: the players counted in a site's lobby (reply unread).
        static string SiteUsers(List<Site> sites, Req q)
        {
            var s = sites.Find(x => x.Id == q["siteid"]);
            if (s == null) return "NO";
            s.Users = Math.Max(0, q.Int("cnt"));
            return "OKAY\n";
        }
    }
}
