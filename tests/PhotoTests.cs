/*
 * Drives the camera scene, which takes, saves and uploads a profile picture and keeps its index
 * under "101". It also checks that a later login restores that index and picture. During a solo
 * fight the shot button writes screenshots to a folder under the persistent data path, and the
 * gallery scene lists, shows and deletes them.
 */
using System.IO;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Job 17: profile photo (bbECam: WebCamScript, UpLoadPic); job 18: screenshots (bbEPic: Ani_stuff_screenshot, UpLoadPicSS, UniShareTht).
    public class PhotoTests
    {
        /// <summary>
        /// Profile pictures live in BBVS_userpic under the persistent data path.
        /// </summary>
        static string UserPic(string name) { return Path.Combine(Application.persistentDataPath, "BBVS_userpic", name); }

        /// <summary>
        /// Logs in through the menu's login form and requires the return to the main menu.
        /// </summary>
        static void LogIn(Session s, string email, string password)
        {
            s.Do("tap btn_login");
            Run.LogIn(s, email, password);
            s.Do("click LOGIN");
            Assert.Equal("bbmenuMainC", Application.loadedLevelName);
        }

        [Fact]
        public void EditAccountPhotoIsTakenSavedUploadedAndShownAfterTheNextLogin()
        {
            // Both sessions share one data folder, so the first session's files and stored values
            // are still there for the second login.
            string data = Run.NewDataFolder();
            using (var s = Run.ToMenu(data))
            {
                LogIn(s, "kenji@example.com", "secret1");
                s.Do("tap btn_edituser");
                s.Do("click TAKE PHOTO...");
                Assert.Equal("bbECam", Application.loadedLevelName);
                Assert.Contains("(*) Stand-in Camera", s.Do("wait 1"));
                // Taking the photo writes userpic.png and hides the back button until the save
                // option appears.
                Assert.Contains("screenshot: userpic.png", s.Do("click TAKE PHOTO!"));
                Assert.False(GameObject.Find("btnBack"));
                Assert.Contains("[: SAVE :]", s.Do("wait 3"));
                var taken = new Texture2D(2, 2);
                // The taken picture is stored as 1001_1x.png, at 120 × 80.
                Assert.True(taken.LoadImage(File.ReadAllBytes(UserPic("1001_1x.png"))));
                Assert.Equal(new[] { 120, 80 }, new[] { taken.width, taken.height });

                // Saving advances the index from 1 to 2, and the uploaded copy at the pictures
                // address matches the local 1001_2.png byte for byte.
                Assert.Contains("Saving successful!", s.Do("click : SAVE :"));
                Assert.Equal("2", PlayerPrefs.GetString("101"));
                Assert.Equal(File.ReadAllBytes(UserPic("1001_2.png")), new WWW("http://pictures.example/bbupic/1001_2.png").bytes);   // uploaded whole

                s.Do("tap btnBack");
                Assert.Equal("bbEdituser", Application.loadedLevelName);
                s.Do("wait 1");
                Assert.Equal(120, GameObject.Find("myPic").guiTexture.texture.width);
            }
            using (var s = Run.ToMenu(data))
            {
                PlayerPrefs.SetString("101", "1");   // the index as another device keeps it: the login brings the recorded one
                LogIn(s, "kenji@example.com", "secret1");
                // The login replaces the local index 1 with the recorded 2.
                Assert.Equal("2", PlayerPrefs.GetString("101"));
                s.Do("wait 1");
                Assert.Equal(120, GameObject.Find("MyPic").guiTexture.texture.width);
            }
        }

        // A new account goes to the camera and back to the menu; a picture the server does not record (a guest's,
        // or with no connection) ends in the error message and keeps the picture index.
        [Fact]
        public void NewAccountPhotoGoesBackToMenuAndAFailedSaveKeepsTheIndex()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("tap btn_newuser");
                // Fields 1 to 5 are filled in order; 4 and 5 carry the same password.
                foreach (string f in new[] { "1 ann@example.com", "2 Annie", "3 Ann Lee", "4 secret9", "5 secret9" }) s.Do("type " + f);
                s.Do("click Select place");
                s.Do("click Albania");
                s.Do("click CREATE");
                Assert.Equal("bbECam", Application.loadedLevelName);
                s.Do("click TAKE PHOTO!");
                s.Do("wait 3");
                // Pointing GAME_SERVER at an unreachable local port makes the save fail, so the
                // index stays at 1.
                System.Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
                Assert.Contains("Saving error! Pls check your connection!?", s.Do("click : SAVE :"));
                Assert.Equal("1", PlayerPrefs.GetString("101"));
                s.Do("tap btnBack");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
            }
            using (var s = Run.ToMenu())
            {
                // In this second session the save is refused with "Invalid user! NO", and the
                // index again stays at 1.
                Assert.Equal("0", Run.Decoded("21"));
                s.Do("tap btn_edituser");
                s.Do("click TAKE PHOTO...");
                s.Do("click TAKE PHOTO!");
                s.Do("wait 3");
                string screen = s.Do("click : SAVE :");
                Assert.Contains("Invalid user! NO", screen);
                Assert.Contains("Saving error!", screen);
                Assert.Equal("1", PlayerPrefs.GetString("101"));
                s.Do("tap btnBack");
                Assert.Equal("bbEdituser", Application.loadedLevelName);
            }
        }

        // bb00 → PHOTOS (none yet) → SOLO → FIGHT: the shot button saves solo_<date>.png for free; in an online fight
        // (it needs a second player, none here: the test switches the fight's mode) a shot costs a coin and with none
        // it is refused. Back in PHOTOS the shots are listed newest first, shown and deleted; sharing is refused.
        [Fact]
        public void FightShotsFillTheGalleryWhichShowsDeletesAndCannotShare()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("tap btn_photo");
                Assert.Contains("NO PHOTO OF SCENE!", s.Do("wait 2"));
                Assert.DoesNotContain("Delete", s.Do("screen"));
                s.Do("tap btnBack");

                s.Do("tap btn_solo");
                s.Do("click LOGIN (GUEST)");
                s.Do("wait 3");
                s.Do("click FIGHT -");
                string screen = "";
                // Waits up to 40 seconds for both the pad and the shot button to appear.
                for (int i = 0; i < 40 && !(screen.Contains("btn_FWD") && screen.Contains("Btn_ShotPic")); i++) screen = s.Do("wait 1");
                string dir = Path.Combine(Application.persistentDataPath, "BBVS_screenshots");
                Assert.Contains("camera render: Main Camera", s.Do("tap Btn_ShotPic"));
                string solo = Path.GetFileName(Assert.Single(Directory.GetFiles(dir)));
                // The name is solo_ followed by a four-digit group, two two-digit groups, an
                // underscore and three two-digit groups joined by dashes.
                Assert.Matches("^solo_[0-9]{4}(-[0-9]{2}){2}_[0-9]{2}(-[0-9]{2}){2}[.]png$", solo);
                var shot = new Texture2D(2, 2);
                Assert.True(shot.LoadImage(File.ReadAllBytes(Path.Combine(dir, solo))));
                Assert.Equal(new[] { 750, 500 }, new[] { shot.width, shot.height });

                AB ab = GameObject.Find("DummyCam").GetComponent<AB>();
                // With offline mode off, the shot counts as online: it takes one from CoinB and is
                // saved as fight_*.png.
                ab.PhotonNetworkofflineMode = false;
                int coins = ab.CoinB;
                s.Do("wait 1");
                s.Do("tap Btn_ShotPic");
                Assert.Equal(coins - 1, ab.CoinB);
                string fight = Path.GetFileName(Assert.Single(Directory.GetFiles(dir, "fight_*.png")));
                // Setting CoinB to DeductionBonus leaves nothing to spend, so the next shot
                // renders nothing and the folder still holds two files.
                ab.CoinB = ab.DeductionBonus;
                s.Do("wait 1");
                Assert.DoesNotContain("camera render", s.Do("tap Btn_ShotPic") + s.Do("wait 1"));
                Assert.Equal(2, Directory.GetFiles(dir).Length);
                // Offline mode is restored before leaving, so the fight ends as a solo one.
                ab.PhotonNetworkofflineMode = true;

                s.Do("tap Back");
                s.Do("wait 10");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                s.Do("tap btn_photo");
                screen = s.Do("wait 2");
                // The fight shot is listed before the solo one and is marked (*), showing newest
                // first.
                Assert.InRange(screen.IndexOf("(*) " + fight), 0, screen.IndexOf("( ) " + solo) - 1);
                s.Do("click " + solo);
                Assert.Equal(750, GameObject.Find("Screenshots").guiTexture.texture.width);

                // Both shares fail and the value under "16" is unchanged.
                string bonus = Run.Decoded("16");
                Assert.Contains("FAILED, NO CONNECTION?", s.Do("click Share on FaceBook(!)"));
                s.Do("wait 1");
                Assert.Contains("Twitter authorize failed", s.Do("click Share on Twitter(!)"));
                Assert.StartsWith("FAILED, NO CONNECTION?", GameObject.Find("debugText").guiText.text);
                Assert.Equal(bonus, Run.Decoded("16"));

                // Deleting the shown solo shot removes its file and selects the fight shot;
                // deleting that leaves the gallery empty.
                screen = s.Do("click Delete");
                Assert.False(File.Exists(Path.Combine(dir, solo)));
                Assert.Contains("(*) " + fight, screen);
                Assert.DoesNotContain(solo, screen);
                Assert.Contains("NO PHOTO OF SCENE!", s.Do("click Delete"));
            }
        }
    }
}
