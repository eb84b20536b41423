/*
 * Checks that signed values round-trip for both key kinds, and that a changed value or a different
 * DEVICE makes DeMd5XXSum return an empty string and request a quit.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    // Signed stored values: every job reads and writes PlayerPrefs through these.
    public class DeEnCrypTests
    {
        /// <summary>
        /// Each test starts from a fresh data folder with a known DEVICE, since the signature is
        /// tied to it.
        /// </summary>
        public DeEnCrypTests() { Engine.Reset(Run.NewDataFolder()); PlayerPrefs.SetString("DEVICE", "device-a"); }

        [Fact]
        public void SignedValuesComeBackForNumericAndTextKeys()
        {
            Assert.Equal("255", DeEnCryp.DeMd5XXSum(DeEnCryp.Md5XSum("16", "255")));
            Assert.StartsWith("16$", DeEnCryp.Md5XSum("16", "255"));
            Assert.Contains("ff", DeEnCryp.Md5XSum("16", "255"));
            Assert.Equal("Ms. J.", DeEnCryp.DeMd5XXSum(DeEnCryp.Md5XSum("Opp", "Ms. J.")));
            Assert.False(Engine.QuitRequested);
        }

        [Fact]
        public void ChangedValueOrOtherDeviceIsRefused()
        {
            string signed = DeEnCryp.Md5XSum("23", "100");
            // The value is kept in hex, as ff for 255 shows. After the key, the $ and 15 more
            // characters, 64 stands for 100, and 65 turns it into 101 under the old signature.
            string tampered = signed.Replace("$" + signed.Substring(3, 15) + "64", "$" + signed.Substring(3, 15) + "65");
            Assert.NotEqual(signed, tampered);
            Assert.Equal(string.Empty, DeEnCryp.DeMd5XXSum(tampered));
            Assert.True(Engine.QuitRequested);

            Engine.QuitRequested = false;
            PlayerPrefs.SetString("DEVICE", "device-b");
            Assert.Equal(string.Empty, DeEnCryp.DeMd5XXSum(signed));
            Assert.True(Engine.QuitRequested);
        }
    }
}
