// The host's part: the shop.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // bbShop: the store (UnibillTht on "Unibill"), its status line and the fighter's properties (BlinkText2);
        // the BonusShop buttons in the order of their NoX (the product index of UnibillTht) and the bonus claim (-1);
        // the test commands of LoadPlay, enabled by the code typed in UnibillTht's field; back to the menu (2).
        static void Shop()
        {
            Build.Camera("Main Camera", "MainCamera");
            Build.Text("guistatus", "", 0.5f, 0.9f);
            Build.Add<BlinkText2>(Build.Text("guiProperties", "", 0.05f, 0.98f));
            string[] buy = { "b_buy2", "b_buy4", "b_buy8", "b_buy16", "b_buy32", "b_buyBlack2", "btn_buyone" };
            string[] label = { "120 c.", "260 c.", "530 c.", "1100 c.", "2300 c.", "BLACK BELT", "ALL STYLES" };
            for (int i = 0; i < buy.Length; i++) ShopButton(buy[i], i, 0.1f + 0.16f * (i % 6), i < 6 ? 0.7f : 0.5f, label[i]);
            // The claim bounces only while a bonus waits: BonusShop.Start turns ani_stuff on for it.
            ShopButton("b_bonus", -1, 0.4f, 0.5f, "GET BONUS").GetComponent<ani_stuff>().blbrun = false;
            Build.Button("Gui+5", 10200, 0.1f, 0.2f, "+5 c.");
            Build.Button("Gui-5", 10201, 0.26f, 0.2f, "-5 c.");
            Build.Button("GuiLevel+", 101, 0.42f, 0.2f, "LEVEL +");
            Build.Button("GuiLevel-", 102, 0.58f, 0.2f, "LEVEL -");
            Build.Button("GuiF1", 102001, 0.74f, 0.2f, "FULL");
            Build.Button("btn_back", 2, 0.9f, 0.05f, "BACK");
            Build.Add<UnibillTht>(Build.Obj("Unibill"));
        }

        static GameObject ShopButton(string name, int noX, float x, float y, string label)
        {
            GameObject g = Build.Tex(name, x, y);
            Build.Add<GUIText>(g, t => { t.text = label; t.anchor = TextAnchor.MiddleCenter; });
            Build.Add<BonusShop>(g, b => b.NoX = noX);
            Build.Add<ani_stuff>(g);
            return g;
        }
    }
}
