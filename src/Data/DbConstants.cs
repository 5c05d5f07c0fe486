/*
 * Holds shared settings for the data layer and builds the connection string again on every read of
 * ConnectionString. The result comes from the registry preferences key and application settings.
 * It is a SQL connection string when IsDeployingLordaLinChanges is set, and otherwise an OLE DB
 * string for a Jet or ACE file whose path depends on the registry values.
 */
using System;
using System.Configuration;
using Microsoft.Win32;

namespace Jalvovan.Print.Data
{
    public class DbConstants
    {
        /// <summary>
        /// Starts true, which makes ConnectionString return the sqlConnectionString setting on both
        /// branches.
        /// </summary>
        public static bool IsDeployingLordaLinChanges = true;
        public const string KEY_VERSION = "Version";
        public const string VERSION_EVALUATION = "Evaluation";
        public const string SYSTEM_TYPE = "System Type";
        public const string SYSTEM_LOCAL = "Local";
        public const string SYSTEM_NETWORK = "Network";
        public const string SYSTEM_DB = "Database";
        public const string DATABASE_NAME = "WelsaLor";
        public static string REGISTER_KEY = @"SOFTWARE\{0}\Preferences";
        /// <summary>
        /// Compared with Content.Owner in ContentDAO.SelectAllDataSet; it starts empty.
        /// </summary>
        public static string Username = "";

        public static string ConnectionString
        {
            get
            {                
                // The Reference app setting fills the {0}, so a setting of "P" opens
                // SOFTWARE\P\Preferences under the current user; a missing key gives null and
                // leads to the local branch.
                var key = Registry.CurrentUser.OpenSubKey(string.Format(REGISTER_KEY, ConfigurationManager.AppSettings["Reference"]));
                // The && chain reads the values only once the key exists; a missing Version or
                // System Type value makes ToString throw.
                if (key != null
                    &&
                    key.GetValue(KEY_VERSION).ToString().Equals(VERSION_EVALUATION)
                    &&
                    key.GetValue(SYSTEM_TYPE).ToString().Equals(SYSTEM_NETWORK))
                {
                    if (IsDeployingLordaLinChanges)
                        return ConfigurationManager.AppSettings["sqlConnectionString"];
                    // IntPtr.Size is 4 in a 32-bit process, which selects the Jet 4.0 provider;
                    // 64-bit processes use ACE 12.0.
                    if (IntPtr.Size == 4)
                        return string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; User ID=; Password=;", key.GetValue(SYSTEM_DB).ToString());
                    return string.Format("Provider=Microsoft.ACE.OLEDB.12.0; Data Source={0}; User ID=; Password=;", key.GetValue(SYSTEM_DB).ToString());
                }
                if (IsDeployingLordaLinChanges)
                    return ConfigurationManager.AppSettings["sqlConnectionString"];
                // The connectionString setting is appended directly to the application base
                // directory with no separator added.
                if (IntPtr.Size == 4)
                    return string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}{1}; User ID=; Password=;", AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["connectionString"]);
                return string.Format(@"Provider=Microsoft.ACE.OLEDB.12.0; Data Source={0}{1}; User ID=; Password=;", AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["connectionString"]);
            }
        }
    }
}
