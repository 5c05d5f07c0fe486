/*
 * Checks the outcomes the shared fixture recorded for its three answers to the Login dialog, and
 * that the database can be found.
 */
using System.Data.SqlClient;
using EFDataProvider;
using EFDataProvider.Service;
using Xunit;

namespace Jalvovan.Print.Data.Tests
{
    [Collection("Database")]
    public class LoginTests
    {
        private readonly LoginFixture fixture;

        public LoginTests(LoginFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CancelAndMistypedPasswordThrowAndOkLogsInOnce()
        {
            Assert.Equal("Cannot login. No username or password.", fixture.Cancelled.Message);
            Assert.Equal(18456, Assert.IsType<SqlException>(fixture.Mistyped).Number);  // Login failed
            Assert.Equal(LoginFixture.User, DbConstants.Username);
            var timer = LoginFixture.Answer(false);  // cancels the dialog if it is asked again
            // Opening a context after login must not ask again; if it did, the cancel answer would
            // make it throw, as it did in the fixture.
            new WelsaLorContext().Dispose();
            // Stopping the timer keeps it from cancelling a dialog opened by a later test.
            timer.Stop();
        }

        [Fact]
        public void FindsTheDatabase()
        {
            Assert.True(new SqlServerService().CheckSQLDatabaseExists());
        }
    }
}
