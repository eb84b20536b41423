// The host's part: the shop.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // bbShop: the store (UnibillTht on "Unibill"), its status line and the fighter's properties (BlinkText2);
        // the BonusShop buttons in the order of their NoX (the product index of UnibillTht) and the bonus claim (-1);
        // back to the menu (2). None of LoadPlay's test buttons (Gui+5, Gui-5, GuiLevel+/-, GuiF1): they let coins in
        // without a purchase, and UnibillTht shows their code field only when Gui+5 is there.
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
