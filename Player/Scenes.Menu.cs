// The host's part: the main menu and its pages (fighter choice, settings, info pages).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static readonly string[] FighterTiles = { "Mr. M.", "Ms. J.", "Mr. T.", "Mr. B.", "Mr. R.", "Ms. A.", "Mr. D.", "Ms. I." };

        // A GUIText that texttype types into (its Inspector lines are an empty list).
        static GameObject TypedText(string name, float x, float y)
        {
            GameObject g = Build.Text(name, "", x, y);
            Build.Add<texttype>(g, t => t.additionalLines = new string[0]);
            return g;
        }

        // bbmenuMainC: "Main CameraXX" holds online (markers, b_bbvs); the status line (guiProperties), the message board
        // (guiMsg), the bonus/shop button (NewBonus, ani_stuff), tell-a-friend and its links, and a LoadPlay per destination.
        static void MainMenu()
        {
            GameObject cam = Build.Camera("Main CameraXX", "MainCamera");
            Build.Add<BlinkText2>(Build.Text("guiProperties", "", 0.02f, 0.98f));
            TypedText("guiMsg", 0.45f, 0.88f);
            Build.Tex("MyPic", 0.06f, 0.66f, 80, 80);
            GameObject bbvs = Build.Tex("b_bbvs", 0.2f, 0.66f, 100, 50);
            Build.Add<ani_film>(bbvs, a => a.texFwd = new[] { Build.Blank("b_bbvs0"), Build.Blank("b_bbvs1") });
            GameObject on = Build.Tex("textonline", 0.8f, 0.95f, 80, 30), off = Build.Tex("textoffline", 0.8f, 0.95f, 80, 30);
            GameObject offText = Build.Text("texoffline", "OFFLINE.", 0.5f, 0.9f);
            Build.Add<online>(cam, o => { o.textonline = on; o.textoffline = off; o.texoffline = offText; o.b_bbvs = bbvs; });

            string[] labels = { "ONLINE", "TOURNAMENT", "SOLO", "SHOP", "MY FIGHTER", "SETTINGS", "LOGIN", "NEW ACCOUNT", "EDIT ACCOUNT",
                "LEADERBOARD", "PHOTOS", "FANPAGE", "HOW TO PLAY", "TIPS", "ONLINE TOUR", "CREDITS", "QUIT", "LEVEL UP" };
            string[] names = { "btn_online", "btn_tour", "btn_solo", "btn_menuBonusShop", "btn_fighter", "btn_config", "btn_login", "btn_newuser",
                "btn_edituser", "btn_win", "btn_photo", "btn_fanpage", "btn_preface", "btn_tip", "btn_onlinetour", "btn_credit", "btn_quit", "btn_levelup" };
            int[] scnNo = { 3, 33, 3234, 77, 8, 515, 66, 7, 19, 332, 1020, 1019, 5501, 5502, 5503, 5504, 9, 323 };
            for (int i = 0; i < names.Length; i++) Build.Button(names[i], scnNo[i], 0.14f + 0.24f * (i % 4), 0.5f - 0.1f * (i / 4), labels[i]);

            GameObject shop = GameObject.Find("btn_menuBonusShop");
            GameObject info = Build.Text("guiinfo", "", 0.5f, 0.58f), fire = Build.Tex("firefootage", 0.38f, 0.58f, 60, 20);
            Build.Add<ani_stuff>(shop);
            Build.Add<NewBonus>(shop, b => { b.guiinfo = info; b.firefootage = fire; });

            GameObject osound = (GameObject)Resources.Load("SndTick");
            Build.Add<TellAfriendLink>(Build.Tex("TellAFriend", 0, 0, 50, 50), t => { t.T00 = Build.Blank("tellafriend0"); t.T01 = Build.Blank("tellafriend1"); t.osound = osound; });
            string[] links = { "LinkFB", "LinkGoogle", "LinkTwitter" };
            string[] urls = { "https://www.facebook.com/sharer/sharer.php?u=http://www.fanpage.example", "https://plus.google.com/share?url=http://www.fanpage.example",
                "https://twitter.com/intent/tweet?url=http://www.fanpage.example" };
            for (int i = 0; i < links.Length; i++)
            {
                string url = urls[i];
                Build.Add<OpenUrlSt>(Build.Tex(links[i], 0, 0, 50, 50), o => { o.StrX = url; o.osound = osound; });
            }
        }

        // bbfighter: a MyFighter tile per fighter (the first four right-aligned to their position, as MyFighterOff puts them back),
        // "Main Camera" with MyFighterOff (their Cam), the big picture "fmain" (AnistuffGrowF), the profile "GUIResult", the status line.
        static void Fighter()
        {
            GameObject cam = Build.Camera("Main Camera", "MainCamera");
            GameObject fmain = Build.Tex("fmain", 0.5f, 0.5f, 240, 320);
            Build.Add<AnistuffGrowF>(fmain);
            TypedText("GUIResult", 0.3f, 0.3f);
            Build.Text("guiProperties", "", 0.02f, 0.98f);
            var tiles = new GameObject[8];
            var normal = new Texture2D[8];
            for (int i = 0; i < 8; i++)
            {
                string fighter = FighterTiles[i], name = fighter.Replace(". ", "").TrimEnd('.');
                GameObject g = tiles[i] = Build.Tex(name, i < 4 ? 0.15f : 0.85f, 0.8f - 0.18f * (i % 4), 100, 100);
                GUITexture t = g.guiTexture;
                t.pixelInset = new Rect(i < 4 ? -100 : 0, -50, 100, 100);
                normal[i] = (Texture2D)t.texture;
                Build.Add<MyFighter>(g, f => { f.NameOpp = fighter; f.O1 = Build.Blank(name + "_on"); f.Cam = cam; f.Texfighter = Build.Blank(name + "_big"); });
            }
            Build.Add<MyFighterOff>(cam, o =>
            {
                o.osound = (GameObject)Resources.Load("SndTick");
                o.O1x = tiles[0]; o.O2x = tiles[1]; o.O3x = tiles[2]; o.O4x = tiles[3]; o.O5x = tiles[4]; o.O6x = tiles[5]; o.O7x = tiles[6]; o.O8x = tiles[7];
                o.O1 = normal[0]; o.O2 = normal[1]; o.O3 = normal[2]; o.O4 = normal[3]; o.O5 = normal[4]; o.O6 = normal[5]; o.O7 = normal[6]; o.O8 = normal[7];
            });
            Build.Button("btn_back", 2, 0.5f, 0.08f, "BACK");
        }

        // bbconfig: the three LoadPlayOnPhonePad toggles (pad size "102", quality "103", vibration "999") and back to the menu.
        static void Config()
        {
            Build.Camera("Main Camera", "MainCamera");
            string[] labels = { "PAD SIZE", "QUALITY", "VIBRATION" };
            for (int kind = 1; kind <= 3; kind++)
            {
                GameObject g = Build.Tex("btn_pad" + kind, 0.5f, 0.8f - 0.2f * kind, 120, 60);
                int k = kind;
                Build.Add<GUIText>(g, t => { t.text = labels[k - 1]; t.anchor = TextAnchor.MiddleCenter; });
                Build.Add<LoadPlayOnPhonePad>(g, p =>
                {
                    p.Kind = k; p.osound = (GameObject)Resources.Load("SndTick");
                    p.T1 = Build.Blank(g.name + "_1"); p.T2 = Build.Blank(g.name + "_2"); p.T3 = Build.Blank(g.name + "_3");
                });
            }
            Build.Button("btn_back", 2, 0.5f, 0.08f, "BACK");
        }

        // The info pages: the preface leads to the others; tip and credit go back where "guiNext" says (75022),
        // the online-tour page back to the preface; each has a way back to the menu.
        static void InfoPage(string scene)
        {
            Build.Camera("Main Camera", "MainCamera");
            if (scene == "bb_gui_preface")
            {
                Build.Button("btn_tip", 5502, 0.2f, 0.25f, "TIPS");
                Build.Button("btn_onlinetour", 5503, 0.5f, 0.25f, "ONLINE TOUR");
                Build.Button("btn_credit", 5504, 0.8f, 0.25f, "CREDITS");
            }
            else if (scene == "bb_gui_onlinetour") Build.Button("btn_preface", 5501, 0.2f, 0.08f, "BACK");
            else Build.Button("guiNext", 75022, 0.2f, 0.08f, "BACK");
            Build.Button("btn_menu", 2, 0.8f, 0.08f, "MENU");
        }
    }
}
