/*
 * Two start-ups share one data folder: the first waits until the start button appears, records the
 * stored device string and taps through to the main menu. The second must find the same device
 * value and no fpsOb. A third start, against an address with no server, must stay on the connect
 * prompt without a button.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    // Job 1: start-up in bb00 (StartVar, online, FPS, LoadPlay) through the Player's scene and the engine loop.
    public class StartTests
    {
        [Fact]
        public void FirstStartDownloadsSettingsChecksFrameRateAndStartButtonOpensMenu()
        {
            string data = Run.NewDataFolder();
            string device;
            using (var s = Run.Start(data))
            {
                s.Do("wait 1");
                // After one second the button is still absent, so it only appears once start-up
                // finishes within the next ten.
                Assert.False(GameObject.Find("Btn"));
                s.Do("wait 10");
                Assert.Equal("1", Run.Decoded("60"));
                Assert.Contains(PlayerPrefs.GetString("103"), new[] { "1", "2", "3" });
                Assert.True(GameObject.Find("Btn"));
                Assert.Contains("START", s.Do("screen"));
                // Kept so the second start, reusing this data folder, can be checked against it.
                device = PlayerPrefs.GetString("DEVICE");
                s.Do("tap Btn");
                Assert.Equal("bbmenuMainC", Application.loadedLevelName);
            }
            using (var s = Run.Start(data))
            {
                s.Do("wait 1");
                Assert.Equal(device, PlayerPrefs.GetString("DEVICE"));
                Assert.True(GameObject.Find("Btn"));
                Assert.False(GameObject.Find("fpsOb"));
            }
        }

        [Fact]
        public void WithoutServerTheStartWaitsOffline()
        {
            // Nothing answers on port 9 of the loopback address, so every server request fails.
            using (var s = Run.Start(null, "http://127.0.0.1:9"))
            {
                string screen = s.Do("wait 10");
                Assert.Contains("Please connect to internet", screen);
                Assert.Equal("0", Run.Decoded("60"));
                Assert.False(GameObject.Find("Btn"));
            }
        }
    }
}
