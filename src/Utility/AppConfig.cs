/*
 * Reads and writes string values in the executable's appSettings section; Setting uses it to keep
 * check box states between runs.
 */
namespace LockPDF.Utility
{
    using System;
    using System.Configuration;

    internal class AppConfig
    {
        /// <summary>
        /// Adds the key if absent or overwrites it, saves only modified sections, then refreshes
        /// the section so a later ReadSetting sees the new value. Only ConfigurationErrorsException
        /// is caught; the value is then not saved.
        /// </summary>
        public static void AddUpdateAppSettings(string key, string value)
        {
            try
            {
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                KeyValueConfigurationCollection settings = configuration.AppSettings.Settings;
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                configuration.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configuration.AppSettings.SectionInformation.Name);
            }
            catch (ConfigurationErrorsException)
            {
                Console.WriteLine("Error writing app settings");
            }
        }

        /// <summary>
        /// Returns null for a missing key and "" when reading fails, so callers treat both as
        /// unset.
        /// </summary>
        public static string ReadSetting(string key)
        {
            try
            {
                return ConfigurationManager.AppSettings[key];
            }
            catch (ConfigurationErrorsException)
            {
                Console.WriteLine("Error reading app settings");
                return "";
            }
        }
    }
}
