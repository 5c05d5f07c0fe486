/*
 * Defines the entity context whose connection string comes from a login dialog, shown until one
 * login succeeds. GetLogin builds and test-opens a SQL Server connection from the typed
 * credentials, then wraps it in an entity connection string pointing at embedded model metadata;
 * static fields cache the result so later contexts reuse it without prompting.
 */
using Jalvovan.Print.Data;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace EFDataProvider
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class WelsaLorContext : DbContext
    {
        public WelsaLorContext() : base(WelsaLorContext.GetLogin())
        {
        }

        /// <summary>
        /// Set only after a successful test open; until then each new context shows the dialog
        /// again.
        /// </summary>
        private static bool usernamepassInputtedBefore = false;

        private static string connectionstringforDB = "";

        public static string usernameForInputTagging = "";

        public static string GetLogin()
        {
            if (usernamepassInputtedBefore)
                return connectionstringforDB;
            Login login = new Login();
            if (login.ShowDialog() == DialogResult.OK)
            {
                //connection string builder
                var sqlBuilder = new SqlConnectionStringBuilder(DbConstants.ConnectionString);
                sqlBuilder.Encrypt = true;
                sqlBuilder.InitialCatalog = DbConstants.DATABASE_NAME;
                sqlBuilder.MultipleActiveResultSets = true;
                sqlBuilder.UserID = login.userName.Text;
                // Assigned before the connection test, so DbConstants.Username holds the typed
                // name even if Open then fails.
                DbConstants.Username = login.userName.Text;
                sqlBuilder.Password = login.password.Text;
                sqlBuilder.TrustServerCertificate = false;
                sqlBuilder.ConnectTimeout = 30;
                // Opening and closing a connection checks the credentials and server; if Open
                // throws, nothing below runs and the cache stays empty.
                using (var connection = new SqlConnection(sqlBuilder.ToString()))
                    connection.Open();


                var newConnector = new EntityConnectionStringBuilder();
                newConnector.ProviderConnectionString = sqlBuilder.ToString();
                newConnector.Metadata = "res://*/WelsaLorModel.csdl|res://*/WelsaLorModel.ssdl|res://*/WelsaLorModel.msl";
                newConnector.Provider = "System.Data.SqlClient";

                usernamepassInputtedBefore = true;
                usernameForInputTagging = login.userName.Text;
                connectionstringforDB = newConnector.ConnectionString;

                login.Dispose();

                return newConnector.ConnectionString;
            }
            else
            {
                // A dialog closed without OK aborts context construction, since the base
                // constructor needs a connection string.
                throw new Exception("Cannot login. No username or password.");
            }
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The model is defined by the csdl, ssdl and msl resources named in the metadata, so
            // building one from code is refused.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Brand> Brands { get; set; }
        public DbSet<ColumnType> ColumnTypes { get; set; }
        public DbSet<Content> Contents { get; set; }
        public DbSet<Label> Labels { get; set; }
        public DbSet<LabelSection> LabelSections { get; set; }
        public DbSet<SectionEffect> SectionEffects { get; set; }
    }
}
