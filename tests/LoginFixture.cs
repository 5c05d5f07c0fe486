using System;
using System.Linq;
using System.Windows.Forms;
using EFDataProvider;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalvovan.Print.Data.Tests
{
    /// <summary>
    /// Logs in once for the database tests, as the program does: the first context opens the Login dialog.
    /// The login is kept per process once it succeeds, so the dialog is cancelled, then answered with a mistyped
    /// password, before the login that succeeds.
    /// </summary>
    public class LoginFixture
    {
        /// <summary>
        /// These credentials are typed into the dialog by Answer.
        /// </summary>
        public const string User = "printer", Password = "Label#2026";
        public readonly Exception Cancelled, Mistyped;

        public LoginFixture()
        {
            // The timer must be started before the context is created, because the constructor
            // blocks in the modal dialog. A Windows Forms timer still ticks inside the dialog's
            // message loop.
            Answer(false);
            // Record.Exception keeps the throw so that LoginTests can check it later.
            Cancelled = Record.Exception(() => new WelsaLorContext());
            Answer(true, "mistyped");
            Mistyped = Record.Exception(() => new WelsaLorContext());
            // Only a successful login is kept, so it must come last. Contexts created after it ask
            // nothing.
            Answer(true);
            new WelsaLorContext().Dispose();
        }

        /// <summary>
        /// Answers the next Login dialog: fills in the stand-in's login (or another password) and clicks OK, or clicks Cancel.
        /// </summary>
        public static Timer Answer(bool ok, string password = Password)
        {
            // Polls every 100 ms until the dialog is open.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var login = Application.OpenForms.OfType<Login>().FirstOrDefault();
                // No dialog is open yet, so the timer keeps ticking.
                if (login == null)
                    return;
                // The timer stops before clicking, so that one timer answers only one dialog.
                timer.Stop();
                login.userName.Text = User;
                login.password.Text = password;
                (ok ? login.AcceptButton : login.CancelButton).PerformClick();
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Saves a brand and gives its id (the newest).
        /// </summary>
        public static int NewBrand(string name)
        {
            var dao = new BrandDAO();
            dao.Save(new BrandEntity { BrandName = name });
            // Max assumes that ids grow with each save, so the newest brand has the highest id.
            return dao.SelectAll().Max(b => b.BrandID);
        }

        public static int NewColumnType(string name)
        {
            var dao = new ColumnTypeDAO();
            dao.Save(new ColumnTypeEntity { ColumnType = name, MinContentWidth = 1, MaxContentWidth = 9, ContentEffect = "None" });
            return dao.SelectAll().Max(c => c.ColumnTypeID);
        }

        /// <summary>
        /// No DAO writes section effects: they are added through the context.
        /// </summary>
        public static int NewSectionEffect(string effect)
        {
            using (var db = new WelsaLorContext())
            {
                var added = db.SectionEffects.Add(new SectionEffect { Effect = effect });
                db.SaveChanges();
                // Id is read after SaveChanges, which is when the database assigns it.
                return added.Id;
            }
        }
    }

    /// <summary>
    /// All classes in the Database collection share one LoginFixture, so the login runs once per
    /// test run.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<LoginFixture>
    {
    }
}
