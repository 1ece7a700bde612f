/*
 * Keeps application settings as text key/value pairs in the appSettings section of the
 * executable's configuration file, converting typed values to and from text. Every method opens
 * the file afresh, so no state is held between calls. Setters overwrite an existing key or add it
 * when the lookup fails, save only modified sections, then refresh the cached section so later
 * reads see the change. Getters that find no key add it with an empty value and save, so a read
 * can write the file; typed getters then fall back to 0 or false.
 */
using System;
using System.Configuration;

using System.Windows.Forms;
using Newtonsoft.Json;

namespace AppConfig
{
    class SettingsHost
    {
        /// <summary>
        /// All behaviour lives in this nested static class; the outer class adds nothing of its
        /// own.
        /// </summary>
        public static class AppSettings
        {
            public static bool SetStringSetting(string Key, string value)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                try
                {
                    // The collection's indexer yields null for an absent key, so reading Value
                    // throws and control moves to the catch that adds the key.
                    config.AppSettings.Settings[Key].Value = value;
                }
                catch (Exception ex)
                {
                    config.AppSettings.Settings.Add(Key, value);
                }

                // Modified mode writes only the sections that changed rather than the whole file.
                config.Save(ConfigurationSaveMode.Modified);
                // Without this refresh, ConfigurationManager.AppSettings would keep serving the
                // values cached before the save.
                ConfigurationManager.RefreshSection("appSettings");
                // Always true; an exception from Save is not caught, so it reaches the caller
                // instead of becoming false.
                return true;
            }

            public static bool SetIntSetting(string Key, int value)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                try
                {
                    // For example, 42 is stored as the text "42".
                    config.AppSettings.Settings[Key].Value = value.ToString();
                }
                catch (Exception ex)
                {
                    config.AppSettings.Settings.Add(Key, value.ToString());
                }

                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }

            public static bool SetDoubleSetting(string Key, Double value)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                try
                {
                    // Formatted with the current culture, which matches the parsing in
                    // GetDoubleSetting as long as the culture does not change between the write
                    // and the read.
                    config.AppSettings.Settings[Key].Value = value.ToString();
                }
                catch (Exception ex)
                {
                    config.AppSettings.Settings.Add(Key, value.ToString());
                }

                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }

            public static bool SetBoolSetting(string Key, bool value)
            {
                // Only true maps to "enable", the exact text GetBoolSetting tests for; false is
                // stored as "disable".
                string enablevalue = "disable";
                if (value == true)
                {
                    enablevalue = "enable";
                }
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                try
                {
                    config.AppSettings.Settings[Key].Value = enablevalue;
                }
                catch (Exception ex)
                {
                    config.AppSettings.Settings.Add(Key, enablevalue);
                }

                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }

            public static string GetStringSetting(string Key)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                try
                {
                    return config.AppSettings.Settings[Key].Value;
                }
                catch (Exception ex)
                {
                    // Reached when the key is absent; the empty entry is saved so the next read
                    // finds it.
                    config.AppSettings.Settings.Add(Key, "");
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                    // Reads back the entry just added, so a missing key returns an empty string.
                    return config.AppSettings.Settings[Key].Value;
                }
            }
            public static int GetIntSetting(string Key)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                try
                {

                    string result = config.AppSettings.Settings[Key].Value;
                    try
                    {
                        // Empty, non-numeric or out-of-range text such as "3000000000" makes
                        // int.Parse throw, and each of these gives 0.
                        return int.Parse(result);
                    }
                    catch
                    {
                        return 0;
                    }
                }
                catch (Exception ex)
                {
                    // The new key holds "", which int.Parse rejects, so a missing key is created
                    // and then read as 0.
                    config.AppSettings.Settings.Add(Key, "");
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                    string result = config.AppSettings.Settings[Key].Value;
                    try
                    {
                        return int.Parse(result);
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }
            public static double GetDoubleSetting(string Key)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                try
                {
                    
                    string result = config.AppSettings.Settings[Key].Value;
                    try
                    {
                        // Parsed with the current culture; text such as "" or "abc" throws a
                        // FormatException and yields 0.
                        return Convert.ToDouble(result);
                    }
                    catch
                    {
                        return 0;
                    }
                }
                catch (Exception ex)
                {
                    // As with integers, the empty value added here always converts to 0.
                    config.AppSettings.Settings.Add(Key, "");
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                    string result = config.AppSettings.Settings[Key].Value;
                    try
                    {
                        return Convert.ToDouble(result);
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }

            public static bool GetBoolSetting(string Key)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                try
                {
                    string result = config.AppSettings.Settings[Key].Value;

                    // Case-sensitive comparison: "Enable", "true", "disable" and "" all give
                    // false.
                    if (result == "enable")
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    // The empty value added here never equals "enable", so a missing key is
                    // created and reads as false.
                    config.AppSettings.Settings.Add(Key, "");
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                    string result = config.AppSettings.Settings[Key].Value;

                    if (result == "enable")
                    {
                        return true;
                    }
                    return false;
                }
            }
        }
    }
}
