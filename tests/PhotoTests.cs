using System.IO;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Job 17: profile photo (bbECam: WebCamScript, UpLoadPic); job 18: screenshots (bbEPic: Ani_stuff_screenshot, UpLoadPicSS, UniShareTht).
    public class PhotoTests
    {
        static string UserPic(string name) { return Path.Combine(Application.persistentDataPath, "BBVS_userpic", name); }

        static void LogIn(Session s, string email, string password)
        {
            s.Do("tap btn_login");
            s.Do("type 1 " + email);
            s.Do("type 2 " + password);
            s.Do("click LOGIN");
            Assert.Equal("bbmenuMainC", Application.loadedLevelName);
        }

        [Fact]
        public void EditAccountPhotoIsTakenSavedUploadedAndShownAfterTheNextLogin()
        {
            string data = Run.NewDataFolder();
            using (var s = Run.ToMenu(data))
            {
                LogIn(s, "kenji@example.com", "secret1");
                s.Do("tap btn_edituser");
                s.Do("click TAKE PHOTO...");
                Assert.Equal("bbECam", Application.loadedLevelName);
                Assert.Contains("(*) Stand-in Camera", s.Do("wait 1"));
                Assert.Contains("screenshot: userpic.png", s.Do("click TAKE PHOTO!"));
                Assert.False(GameObject.Find("btnBack"));
                Assert.Contains("[: SAVE :]", s.Do("wait 3"));
                var taken = new Texture2D(2, 2);
                Assert.True(taken.LoadImage(File.ReadAllBytes(UserPic("1001_1x.png"))));
                Assert.Equal(new[] { 120, 80 }, new[] { taken.width, taken.height });

                Assert.Contains("Saving successful!", s.Do("click : SAVE :"));
                Assert.Equal("2", PlayerPrefs.GetString("101"));
                byte[] saved = File.ReadAllBytes(UserPic("1001_2.png"));
                Assert.Equal(saved, new WWW("http://pictures.example/bbupic/1001_2.png").bytes);
                Assert.Equal(404, (int)new System.Net.Http.HttpClient().GetAsync(WWW.Route("http://pictures.example/bbupic/1001_3.png")).Result.StatusCode);

                s.Do("tap btnBack");
                Assert.Equal("bbEdituser", Application.loadedLevelName);
                s.Do("wait 1");
                Assert.Equal(120, GameObject.Find("myPic").guiTexture.texture.width);
            }
            using (var s = Run.ToMenu(data))
            {
                PlayerPrefs.SetString("101", "1");   // the index as another device keeps it: the login brings the recorded one
                LogIn(s, "kenji@example.com", "secret1");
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
                foreach (string f in new[] { "1 ann@example.com", "2 Annie", "3 Ann Lee", "4 secret9", "5 secret9" }) s.Do("type " + f);
                s.Do("click Select place");
                s.Do("click Albania");
                s.Do("click CREATE");
                Assert.Equal("bbECam", Application.loadedLevelName);
                s.Do("click TAKE PHOTO!");
                s.Do("wait 3");
                System.Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
                Assert.Contains("Saving error! Pls check your connection!?", s.Do("click : SAVE :"));
                Assert.Equal("1", PlayerPrefs.GetString("101"));
                s.Do("tap btnBack");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
            }
            using (var s = Run.ToMenu())
            {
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

        [Fact]
        public void GalleryListsNewestFirstShowsDeletesAndSharingIsRefused()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("tap btn_photo");
                Assert.Contains("NO PHOTO OF SCENE!", s.Do("wait 2"));
                Assert.DoesNotContain("Delete", s.Do("screen"));
                s.Do("tap btnBack");

                // Two shots as CamTakeShot names them, the "solo" one taken last.
                string dir = Path.Combine(Application.persistentDataPath, "BBVS_screenshots");
                byte[] png = new Texture2D(Screen.width, Screen.height).EncodeToPNG();
                File.WriteAllBytes(Path.Combine(dir, "fight_2024-01-01_10-00-00.png"), png);
                System.Threading.Thread.Sleep(30);
                File.WriteAllBytes(Path.Combine(dir, "solo_2024-01-01_09-00-00.png"), png);
                s.Do("tap btn_photo");
                string screen = s.Do("wait 2");
                Assert.InRange(screen.IndexOf("(*) solo_2024-01-01_09-00-00.png"), 0, screen.IndexOf("( ) fight_2024-01-01_10-00-00.png") - 1);
                Assert.Contains("[Share on FaceBook(!)]", screen);
                s.Do("click fight_2024-01-01_10-00-00.png");
                GameObject gallery = GameObject.Find("Screenshots");
                Assert.Equal(Screen.width, gallery.guiTexture.texture.width);

                string coins = Run.Decoded("16");
                Assert.Contains("FAILED, NO CONNECTION?", s.Do("click Share on FaceBook(!)"));
                s.Do("wait 1");
                Assert.Contains("Twitter authorize failed", s.Do("click Share on Twitter(!)"));
                Assert.StartsWith("FAILED, NO CONNECTION?", GameObject.Find("debugText").guiText.text);
                Assert.Equal(coins, Run.Decoded("16"));

                screen = s.Do("click Delete");
                Assert.False(File.Exists(Path.Combine(dir, "fight_2024-01-01_10-00-00.png")));
                Assert.Contains("(*) solo_2024-01-01_09-00-00.png", screen);
                Assert.DoesNotContain("fight_", screen);
                Assert.Contains("NO PHOTO OF SCENE!", s.Do("click Delete"));
            }
        }
    }
}
