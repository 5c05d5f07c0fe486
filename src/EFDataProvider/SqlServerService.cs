/*
 * Offers two database helpers over the entity context: a check whether the database exists, and a
 * creation method that always throws an exception carrying a connection-failure message.
 */
using Jalvovan.Print.Data;
using System;
using System.Data.Entity;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Data.Objects;
using Adapdev.Text;

namespace EFDataProvider.Service
{
    public class SqlServerService
    {
        #region SQL Functions

        public bool CheckSQLDatabaseExists()
        {
            bool exists = false;
            try
            {
                // Constructing the context runs WelsaLorContext.GetLogin, which can show the login
                // dialog and throws if it is cancelled or the connection cannot open; the empty
                // catch turns any such failure into false.
                using (var db = new WelsaLorContext())
                {
                    exists = db.Database.Exists();
                }
            }
            catch { }
            return exists;
        }

        public void CreateNewDatabase()
        {
            throw new Exception(string.Format("Error connecting to the PrintCEZI webservice.\n" +
                    "This is most likely caused by the username and/or password being incorrect.\n" +
                    "Please relaunch Print CEZI and try again.\n\n" +
                    "If this error persists, please ensure that your network firewall has allowed OUTGOING TCP communication on Port: 1433.\n" +
                    "Please contact technical support at support@print-vendor.example if this error continues to occur after ensuring that port 1433 is open."));
        }
        #endregion
    }
}
