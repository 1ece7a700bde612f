/*
 * Tests of SettingsHost.AppSettings. They all write the one .config of the test host, so they
 * stay in this one class (xunit runs it serially) and each takes keys of its own for this run.
 */
using System;
using System.Configuration;
using Xunit;

namespace AppConfig
{
    /// <summary>
    /// Checks SettingsHost.AppSettings by round-tripping values through its typed setters and
    /// getters, then writing unsuitable text through the string setter to see what each typed
    /// getter falls back to. The bool and missing-key tests also read the raw stored text with
    /// StoredText, so they fix the form kept in the file and not only what the getters return. Each
    /// test builds its keys with NewKey before touching the file.
    /// </summary>
    public class SettingsHostTests
    {
        /// <summary>
        /// The "N" format gives the GUID's 32 hex digits without hyphens, so NewKey("Count") yields
        /// Count followed by those digits.
        /// </summary>
        static string NewKey(string name)
        {
            return name + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Settings[Key] is null for a key absent from the file, so reading Value then throws;
        /// tests call this only after a setter or getter has written the key.
        /// </summary>
        static string StoredText(string Key)
        {
            // A fresh look at the file, not through the cached ConfigurationManager.AppSettings.
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[Key].Value;
        }

        [Fact]
        public void TextIsAddedThenOverwritten()
        {
            string Key = NewKey("Name");
            SettingsHost.AppSettings.SetStringSetting(Key, "Alice");
            Assert.Equal("Alice", SettingsHost.AppSettings.GetStringSetting(Key));
            SettingsHost.AppSettings.SetStringSetting(Key, "Bob");
            Assert.Equal("Bob", SettingsHost.AppSettings.GetStringSetting(Key));
        }

        [Fact]
        public void WholeNumberRoundTripsAndTextThatIsNoIntReadsZero()
        {
            string Key = NewKey("Count");
            SettingsHost.AppSettings.SetIntSetting(Key, 7);
            Assert.Equal(7, SettingsHost.AppSettings.GetIntSetting(Key));
            SettingsHost.AppSettings.SetIntSetting(Key, 42);
            Assert.Equal(42, SettingsHost.AppSettings.GetIntSetting(Key));
            // "2.5" is no int, so the int getter returns 0 rather than throwing or truncating to
            // 2.
            SettingsHost.AppSettings.SetStringSetting(Key, "2.5");
            Assert.Equal(0, SettingsHost.AppSettings.GetIntSetting(Key));
        }

        [Fact]
        public void DecimalRoundTripsAndTextThatIsNoNumberReadsZero()
        {
            string Key = NewKey("Ratio");
            SettingsHost.AppSettings.SetDoubleSetting(Key, 0.5);
            Assert.Equal(0.5, SettingsHost.AppSettings.GetDoubleSetting(Key));
            SettingsHost.AppSettings.SetDoubleSetting(Key, 2.5);
            Assert.Equal(2.5, SettingsHost.AppSettings.GetDoubleSetting(Key));
            SettingsHost.AppSettings.SetStringSetting(Key, "abc");
            Assert.Equal(0, SettingsHost.AppSettings.GetDoubleSetting(Key));
        }

        [Fact]
        public void OnOffIsStoredAsEnableOrDisableAndOnlyExactEnableReadsTrue()
        {
            string Key = NewKey("Sound");
            SettingsHost.AppSettings.SetBoolSetting(Key, true);
            Assert.True(SettingsHost.AppSettings.GetBoolSetting(Key));
            Assert.Equal("enable", StoredText(Key));
            SettingsHost.AppSettings.SetBoolSetting(Key, false);
            Assert.False(SettingsHost.AppSettings.GetBoolSetting(Key));
            Assert.Equal("disable", StoredText(Key));
            // Matching is case-sensitive: "Enable" differs from the stored "enable" and reads
            // false.
            SettingsHost.AppSettings.SetStringSetting(Key, "Enable");
            Assert.False(SettingsHost.AppSettings.GetBoolSetting(Key));
        }

        [Fact]
        public void MissingKeyIsAddedEmptyAndReadsEmptyZeroOrFalse()
        {
            string text = NewKey("Text"), whole = NewKey("Whole"), real = NewKey("Real"), onOff = NewKey("OnOff");
            // None of these keys was ever set, so the getters alone must have written the empty
            // values the loop checks.
            Assert.Equal("", SettingsHost.AppSettings.GetStringSetting(text));
            Assert.Equal(0, SettingsHost.AppSettings.GetIntSetting(whole));
            Assert.Equal(0, SettingsHost.AppSettings.GetDoubleSetting(real));
            Assert.False(SettingsHost.AppSettings.GetBoolSetting(onOff));
            foreach (string Key in new[] { text, whole, real, onOff })
            {
                Assert.Equal("", StoredText(Key));
            }
        }
    }
}
