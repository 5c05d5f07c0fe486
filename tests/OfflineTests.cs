/*
 * Checks what DbConstants and the entities do without a database: an entity's text lists its
 * property names with values, and the connection string comes from the setting or, with
 * IsDeployingLordaLinChanges off, from registry values under the current user that select
 * evaluation, network mode and a database file path.
 */
using System;
using System.Configuration;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Jalvovan.Print.Data.Tests
{
    /// <summary>
    /// What needs no database.
    /// </summary>
    public class OfflineTests
    {
        [Fact]
        public void EntityTextNamesItsValues()
        {
            string text = new BrandEntity { BrandID = 7, BrandName = "Acme", Default = true }.ToString();
            Assert.Contains("BrandID=7", text);
            Assert.Contains("BrandName=Acme", text);
            Assert.Contains("Default=True", text);
        }

        [Fact]
        public void ConnectionStringComesFromTheSettingOrTheRegistry()
        {
            Assert.Equal("Data Source=tcp:127.0.0.1,14330", DbConstants.ConnectionString);

            string reference = @"SOFTWARE\" + ConfigurationManager.AppSettings["Reference"], path = Path.Combine(Path.GetTempPath(), "WelsaLor.mdb");
            using (var key = Registry.CurrentUser.CreateSubKey(string.Format(DbConstants.REGISTER_KEY, ConfigurationManager.AppSettings["Reference"])))
            {
                key.SetValue(DbConstants.KEY_VERSION, DbConstants.VERSION_EVALUATION);
                key.SetValue(DbConstants.SYSTEM_TYPE, DbConstants.SYSTEM_NETWORK);
                key.SetValue(DbConstants.SYSTEM_DB, path);
            }
            DbConstants.IsDeployingLordaLinChanges = false;
            try
            {
                // The provider follows the process's bitness: a 4-byte IntPtr means a 32-bit
                // process and Jet 4.0, otherwise ACE 12.0; user and password stay empty.
                Assert.Equal(string.Format("Provider=Microsoft.{0}; Data Source={1}; User ID=; Password=;", IntPtr.Size == 4 ? "Jet.OLEDB.4.0" : "ACE.OLEDB.12.0", path),
                    DbConstants.ConnectionString);
            }
            finally
            {
                // Restoring the flag and deleting the key in finally keeps these registry values
                // from reaching later tests even when the assertion fails.
                DbConstants.IsDeployingLordaLinChanges = true;
                Registry.CurrentUser.DeleteSubKeyTree(reference);
            }
        }
    }
}
