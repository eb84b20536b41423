using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Job 16: the shop (bbShop: BonusShop, UnibillTht) from the main menu's shop button.
    public class ShopTests
    {
        const string P = "com.dalraren.blackbeltvs.";
        static string Status() { return GameObject.Find("guistatus").guiText.text; }

        static Session ToShop()
        {
            Session s = Run.ToMenu();
            Run.Store("Opp", "Mr. M."); Run.Store("28", "1"); Run.Store("778", "0~"); Run.Store("23", "100"); Run.Store("16", "7");
            Run.Store("21", "1001"); // signed in as kenji: a purchase is recorded on the server
            s.Do("tap btn_menuBonusShop");
            Assert.Equal("bbShop", Application.loadedLevelName);
            return s;
        }

        [Fact]
        public void PurchasesEndUnpaidUnlessCompletedAndBonusIsClaimed()
        {
            using (var s = ToShop())
            {
                Assert.Contains("Mr. M. (White)", s.Do("wait 1"));
                foreach (string b in new[] { "b_buy2", "b_buy4", "b_buy8", "b_buy16", "b_buy32", "btn_buyone" })
                {
                    s.Do("tap " + b);
                    Assert.StartsWith("Purchase cancelled or failed [", Status());
                }
                Assert.Equal("100", Run.Decoded("23"));

                // No test button is built, so the store shows no field for their code.
                Assert.DoesNotContain("field 1", s.Do("screen"));

                // Only a test's own call completes a purchase: coins for a coin pack, the belt and 60 coins for "all styles".
                Unibiller.CompletePurchaseForTest(P + "260");
                string screen = s.Do("wait 1");
                Assert.Equal("360", Run.Decoded("23"));
                Assert.Equal("DONE! [260 coins] purchased! Thank you!", Status());
                Assert.Contains("OK UM!!!", screen);
                Unibiller.CompletePurchaseForTest(P + "bf");
                s.Do("wait 1");
                Assert.Equal("420", Run.Decoded("23"));
                Assert.False(GameObject.Find("btn_buyone"));

                ani_stuff bounce = GameObject.Find("b_bonus").GetComponent<ani_stuff>();
                Assert.True(bounce.blbrun);
                s.Do("tap b_bonus");
                Assert.Equal(" + 7 coin(s)", Status());
                Assert.Equal("427", Run.Decoded("23"));
                Assert.Equal("0", Run.Decoded("16"));
                Assert.False(bounce.blbrun);
                Assert.Contains("Coins (c.): 427.", s.Do("wait 3"));
            }
        }

        // The store's handlers of a shop left earlier must not answer for the next one.
        [Fact]
        public void ShopOpenedAgainStillShowsTheStoreAnswer()
        {
            using (var s = ToShop())
            {
                s.Do("tap btn_back");
                s.Do("tap btn_menuBonusShop");
                s.Do("tap b_buy2");
                Assert.Equal("Purchase cancelled or failed [120 coins]!", Status());
                Unibiller.CompletePurchaseForTest(P + "120");
                Assert.Equal("220", Run.Decoded("23"));
            }
        }
    }
}
