/*
 * Drives the account screens through a scripted session in which each test opens the main menu
 * with Run.ToMenu, taps buttons, clicks labels, types into numbered fields, waits a number of
 * seconds and reads the screen text that a command returns. Results are checked three ways: the
 * loaded level, values read back through Run.Decoded, and plain PlayerPrefs strings. Each session
 * is disposed of when its test ends. The accounts the server already holds are the ones these
 * steps rely on for the taken email, the wrong password, the locked user and the lost-password
 * request.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Jobs 3-6: log in / guest (bbLogin), new account (bbNewuser), edit account (bbEdituser), lost password (bbLostPass),
    // reached from the main menu's buttons, against the game-server stand-in.
    public class AccountsTests
    {
        /// <summary>
        /// The form is refused step by step: the two-letter nickname fails the 3-character check,
        /// then the second password differs, and only after both are right does CREATE reach the
        /// server. Fields keep their text between clicks, so only the faulty one is retyped.
        /// </summary>
        [Fact]
        public void NewAccountChecksTheFormCreatesTheAccountAndRefusesATakenEmailOrNickname()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("tap btn_newuser");
                Assert.Equal("bbNewuser", Application.loadedLevelName);
                s.Do("type 1 ann@example.com");
                s.Do("type 2 An");
                s.Do("type 3 Ann Lee");
                Assert.Contains("Please input Nickname, 3 characters at least!", s.Do("click CREATE"));
                s.Do("type 2 Annie");
                s.Do("click Select place");
                s.Do("click Japan");
                s.Do("type 4 pass12");
                s.Do("type 5 pass13");
                Assert.Contains("Password not matched", s.Do("click CREATE"));
                s.Do("type 5 pass12");
                s.Do("click TAKE A PHOTO");
                Assert.Contains("YOUR ACCOUNT CREATED SUCCESSFULLY", s.Do("click CREATE"));
                // Key 21 holds the account id the server returned, and the login test pairs the
                // same key with a picture file named after that id.
                Assert.Equal("1005", Run.Decoded("21"));
                Assert.Equal("Annie", Run.Decoded("User"));
                Assert.Equal("Japan", PlayerPrefs.GetString("Place"));
                Assert.Equal("1", Run.Decoded("Online"));
                Assert.Equal("10", Run.Decoded("16"));
                // The success message shows for two seconds before the main menu loads.
                s.Do("wait 2");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                // The menu's user info (online.SaveUserSett) brings the new account's gift, its checksum matching.
                Assert.Equal("10", Run.Decoded("38"));

                // The same email and nickname are sent again. The email is reported first, and the
                // taken nickname shows only after the email is changed, so the email is checked
                // before the nickname.
                s.Do("tap btn_newuser");
                s.Do("type 1 ann@example.com");
                s.Do("type 2 Annie");
                s.Do("type 3 Ann Lee");
                s.Do("click Select place");
                s.Do("click Japan");
                s.Do("type 4 pass12");
                s.Do("type 5 pass12");
                Assert.Contains("YOUR EMAIL ALREADY REGISTED", s.Do("click CREATE"));
                s.Do("type 1 ann2@example.com");
                Assert.Contains("YOUR NICKNAME ALREADY REGISTED", s.Do("click CREATE"));
                // A refused account leaves the player on the sign-up screen.
                Assert.Equal("bbNewuser", Application.loadedLevelName);
            }
        }

        [Fact]
        public void LoginAsGuestThenForTheTournamentRefusesWrongPasswordAndLockedUserAndGoesOnWithPicture()
        {
            using (var s = Run.ToMenu())
            {
                // Reached from the menu, the login screen offers the guest button, and reached
                // from the tournament button it does not.
                s.Do("tap btn_login");
                Assert.Contains("[LOGIN (GUEST)]", s.Do("screen"));
                s.Do("click LOGIN (GUEST)");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                Assert.StartsWith("Guest", Run.Decoded("User"));
                Assert.Equal("1", Run.Decoded("Guest"));

                // A guest who chooses the tournament must log in first; the login then goes on to bbTour.
                s.Do("tap btn_tour");
                string screen = s.Do("screen");
                Assert.Equal("bbLogin", Application.loadedLevelName);
                Assert.DoesNotContain("LOGIN (GUEST)", screen);
                Assert.Contains("Please login with registed name to join the tournament !", screen);
                // Run.LogIn fills the email and password fields, and the two refusals below leave
                // the guest's stored values as they were.
                Run.LogIn(s, "kenji@example.com", "wrong1");
                Assert.Contains("INVALID USER / WRONG PASSWORD", s.Do("click LOGIN"));
                Run.LogIn(s, "locked@example.com", "secret4");
                Assert.Contains(".:USER LOCKED BY CALRILIO !:. (Locky)", s.Do("click LOGIN"));
                // After the locked message's wait, the screen stays on bbLogin instead of going
                // on.
                s.Do("wait 2");
                Assert.Equal("bbLogin", Application.loadedLevelName);
                Assert.StartsWith("Guest", Run.Decoded("User"));

                // Kenji has a picture on the server: it is kept in BBVS_userpic, where the other screens read it.
                var noise = new System.Random(1);
                var pic = new Texture2D(64, 64);
                for (int i = 0; i < 64 * 64; i++) pic.SetPixel(i % 64, i / 64, new Color((float)noise.NextDouble(), (float)noise.NextDouble(), 0));
                // The PNG is placed in the server's picture folder under the account id, so the
                // next login finds a picture to fetch.
                File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "server", "state_files", "bbupic", "1001_1.png"), pic.EncodeToPNG());
                Run.LogIn(s, "kenji@example.com", "secret1");
                s.Do("click LOGIN");
                s.Do("wait 1");
                // Because this login was opened from the tournament prompt, a correct password
                // lands on bbTour rather than on the menu.
                Assert.Equal("bbTour", Application.loadedLevelName);
                Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "BBVS_userpic", "1001_1.png")));
                Assert.Equal("1001", Run.Decoded("21"));
                Assert.Equal("Kenji", Run.Decoded("User"));
                Assert.Equal("Kenji Sato", PlayerPrefs.GetString("Player"));
                Assert.Equal("0", Run.Decoded("Guest"));
                Assert.Equal("1", Run.Decoded("Online"));
                Assert.Equal("1/3", Run.Decoded("172"));
                Assert.Equal("WIN01", Run.Decoded("160"));
                Assert.Equal("2023-11-20 10:00:00", Run.Decoded("173"));
            }
        }

        [Fact]
        public void EditAccountRefusesATakenNicknameAndTheNewOneComesBackAtTheNextLogin()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("tap btn_login");
                Run.LogIn(s, "tom@example.com", "secret3");
                s.Do("click LOGIN");
                s.Do("wait 1");
                s.Do("tap btn_edituser");
                Assert.Equal("bbEdituser", Application.loadedLevelName);
                // A nickname owned by another account is refused on SAVE, and the next nickname is
                // typed on the same screen.
                s.Do("type 1 Kenji");
                Assert.Contains("YOUR NICKNAME ALREADY REGISTED", s.Do("click SAVE"));
                s.Do("type 1 Tommy");
                Assert.Contains("YOUR ACCOUNT SAVED SUCCESSFULLY", s.Do("click SAVE"));
                s.Do("wait 2");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);

                // The stored nickname is set back to the old one, so a Tommy read after the next
                // login can only have come from the server.
                Run.Store("User", "Tom");
                s.Do("tap btn_login");
                s.Do("click LOGIN");
                s.Do("wait 1");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
                Assert.Equal("Tommy", Run.Decoded("User"));
            }
        }

        [Fact]
        public void LostPasswordAnswersAKnownAndAnUnknownEmail()
        {
            using (var s = Run.ToMenu())
            {
                s.Do("tap btn_login");
                s.Do("tap btn_lostpass");
                Assert.Equal("bbLostPass", Application.loadedLevelName);
                s.Do("type 1 nobody@example.com");
                // An unknown email is refused, then the field is retyped on the same screen and
                // the known email is accepted.
                Assert.Contains("THIS EMAIL NOT REGISTED YET, PLEASE CHECK", s.Do("click REQUEST"));
                s.Do("type 1 tom@example.com");
                Assert.Contains("YOUR REQUEST SENT SUCCESSFULLY, PLEASE CHECK EMAIL", s.Do("click REQUEST"));
                // btn_back returns to bbLogin, the screen the lost-password screen was opened
                // from.
                s.Do("tap btn_back");
                Assert.Equal("bbLogin", Application.loadedLevelName);
            }
        }
    }
}
