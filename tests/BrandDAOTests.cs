/*
 * Drives one brand through save, list, update and delete on the shared database; the collection
 * attribute ties it to the fixture that logs in first.
 */
using System.Linq;
using Xunit;

namespace Jalvovan.Print.Data.Tests
{
    [Collection("Database")]
    public class BrandDAOTests
    {
        [Fact]
        public void SavesListsUpdatesAndDeletesBrands()
        {
            var dao = new BrandDAO();
            dao.Save(new BrandEntity { BrandName = "Acme", Default = true });
            // Single throws if there is no row named Acme or more than one, so that name must be
            // unique in the table when the test runs.
            var saved = dao.SelectAll().Single(b => b.BrandName == "Acme");
            Assert.True(saved.Default);

            saved.BrandName = "Acme Labels";
            saved.Default = false;
            dao.Update(saved);
            var updated = dao.SelectAll().Single(b => b.BrandID == saved.BrandID);
            Assert.Equal("Acme Labels", updated.BrandName);
            Assert.False(updated.Default);

            dao.Delete(saved.BrandID);
            Assert.DoesNotContain(dao.SelectAll(), b => b.BrandID == saved.BrandID);
        }
    }
}
