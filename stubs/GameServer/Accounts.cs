// Stand-in of the game's web server: the account endpoints, bb/login.php (Login.cs),
// bb/loginNew.php (LoginNew.cs), account/loginEdit.php (LoginEdit.cs), api/lostp.php (LostPass.cs),
// bb/loginEditPic.php (UpLoadPic.cs), bb/userinfo.php (online.cs), stats/userinfo.php (AB.Generators.cs),
// bb/likeu.php (AB.cs) and shop/userm.php (BonusShop.cs), answered as those callers parse.
using System;
using System.Linq;

namespace GameServer
{
    public sealed partial class Server
    {
        Account ById(int id) => st.Accounts.Find(a => a.Id == id);
        Account ByEmail(string e) => st.Accounts.Find(a => string.Equals(a.Email, e, StringComparison.OrdinalIgnoreCase));
        bool NickTaken(string nick, int self) => st.Accounts.Exists(a => a.Id != self && string.Equals(a.Nick, nick, StringComparison.OrdinalIgnoreCase));

        // "place/players" by points among those who fought; "n/a" before the first fight.
        string Rank(Account a)
        {
            var fought = st.Accounts.Where(x => x.Fights > 0).ToList();
            return a.Fights == 0 ? "n/a" : fought.Count(x => x.Points > a.Points) + 1 + "/" + fought.Count;
        }

        // fights~wins~wins by KO~draws~losses~losses by KO (AB.Generators.cs shows "(f) w/ko - d - l/ko").
        static string Record(Account a) => string.Join("~", a.Fights, a.Wins, a.WinKO, a.Draws, a.Losses, a.LossKO);

        // The 13 fields that online.cs SaveUserSett (v1-v13) and AB.Generators.cs (replyFields[0]-[12]) read:
        // guest~joined~OKAYs~rank~record(6)~points~0~championship.
        string Stats(Account a) => string.Join("~", 0, a.Joined, a.Likes, Rank(a), Record(a), a.Points, 0, a.Champ);

        // Login.cs: "OKAY" + id~nick~fullname~place~OKAYs~picture~0~locked~rank~championship~record(6)~joined
        // (fields 0-16, nothing cut). Anything else is shown as invalid user / wrong password.
        string Login(Req q)
        {
            var a = ByEmail(q["email"]);
            if (a == null || a.Password != q["password"]) return "NO";
            return "OKAY" + string.Join("~", a.Id, a.Nick, a.Fullname, a.Place, a.Likes, a.Pic, 0, a.Locked ? 1 : 0, Rank(a), a.Champ, Record(a), a.Joined);
        }

        // LoginNew.cs: "OK" + new id; "EXISTS" for a taken email, "EXISTS0" for a taken nickname.
        string LoginNew(Req q)
        {
            if (q["email"] == "" || q["username"] == "" || q["password"] == "") return "NO";
            if (ByEmail(q["email"]) != null) return "EXISTS";
            if (NickTaken(q["username"], 0)) return "EXISTS0";
            var a = new Account
            {
                Id = st.NextId++, Email = q["email"], Password = q["password"], Nick = q["username"],
                Fullname = q["fullname"], Place = q["country"], Joined = Now(), Gift = st.Gift,
            };
            a.Pic = a.Id + "_1.png";
            st.Accounts.Add(a);
            return "OK" + a.Id;
        }

        // LoginEdit.cs: the account of the (uneditable) email gets the new nickname, full name,
        // password and place; same replies as loginNew.
        string LoginEdit(Req q)
        {
            var a = ByEmail(q["email"]);
            if (a == null || q["username"] == "" || q["password"] == "") return "NO";
            if (NickTaken(q["username"], a.Id)) return "EXISTS0";
            a.Nick = q["username"]; a.Fullname = q["fullname"]; a.Password = q["password"]; a.Place = q["country"];
            return "OK" + a.Id;
        }

        // LostPass.cs: "OK" for a registered email (no mail is sent here), "NO" otherwise.
        string LostPass(Req q) => ByEmail(q["email"]) != null ? "OK" : "NO";

        // UpLoadPic.cs: the account's picture becomes "<id>_<n>.png" (Login.cs reads n from it).
        string EditPic(Req q)
        {
            var a = ById(q.Int("id"));
            if (a == null || q["pic"] == "") return "NO";
            a.Pic = q["pic"];
            return "OK";
        }

        // online.cs SaveUserSett: "OKAY" + 13 stats~locked~gift~phpEn(id~gift) + one character that
        // the caller cuts. The gift (coins sent to the player) is given once.
        string UserInfo(Req q)
        {
            var a = ById(q.Int("userid"));
            if (a == null) return "NO";
            int gift = a.Gift;
            a.Gift = 0;
            return "OKAY" + Stats(a) + "~" + (a.Locked ? 1 : 0) + "~" + gift + "~" + Php.En(a.Id + "~" + gift) + "\n";
        }

        // AB.Generators.cs: "OKAY" + the opponent's 13 stats.
        string StatsInfo(Req q)
        {
            var a = ById(q.Int("userid"));
            return a == null ? "NO" : "OKAY" + Stats(a);
        }

        // AB.cs LikeThisOpp: one more OKAY for the opponent (reply unread).
        string Like(Req q)
        {
            var a = ById(q.Int("userid"));
            if (a == null) return "NO";
            a.Likes++;
            return "OKAY\n";
        }

        // BonusShop.cs WWWRecBuy: records the item bought; "OKAY" + one character that is cut.
        string Buy(Req q)
        {
            var a = ById(q.Int("playerid"));
            if (a == null) return "NO";
            a.Buys.Add(q.Int("my"));
            return "OKAY\n";
        }
    }
}
