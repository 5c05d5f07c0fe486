/*
 * Tests content rows, each tied to a brand and a column type made by the fixture helpers, covering
 * save, look-up by id, update, delete, the filtered look-ups and which rows the data set shows.
 * The Save helper sets Custom exactly when an owner is given and returns the saved row found by
 * its text.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Jalvovan.Print.Data.Tests
{
    [Collection("Database")]
    public class ContentDAOTests
    {
        private readonly ContentDAO dao = new ContentDAO();

        private ContentEntity Save(string content, int brandID, int columnTypeID, string owner)
        {
            dao.Save(new ContentEntity { Content = content, Description = "Text", ForeColor = "Black", BackColor = "White",
                TextEffect = "None", Custom = owner != null, BrandID = brandID, ColumnTypeID = columnTypeID, Owner = owner });
            // Last rather than Single tolerates older rows with the same text; it finds the newest
            // only if SelectAll lists rows in saving order.
            return dao.SelectAll().Last(c => c.Content == content);
        }

        [Fact]
        public void SavesFindsUpdatesAndDeletesContents()
        {
            var saved = Save("Net 500 g", LoginFixture.NewBrand("Contents"), LoginFixture.NewColumnType("Weight"), "anna");
            var found = dao.SelectById(saved.ContentID);
            Assert.Equal(new object[] { "Net 500 g", "Text", "Black", "White", "None", true, saved.BrandID, saved.ColumnTypeID, "anna" },
                new object[] { found.Content, found.Description, found.ForeColor, found.BackColor, found.TextEffect, found.Custom, found.BrandID, found.ColumnTypeID, found.Owner });

            found.Description = "Weight";
            // Clearing the owner checks that Update writes a null and SelectById reads it back as
            // null.
            found.Owner = null;
            dao.Update(found);
            var updated = dao.SelectById(found.ContentID);
            Assert.Equal("Weight", updated.Description);
            Assert.Null(updated.Owner);

            dao.Delete(found.ContentID);
            Assert.Null(dao.SelectById(found.ContentID));
        }

        [Fact]
        public void LookUpsReturnOnlyTheirOwnRows()
        {
            int brand = LoginFixture.NewBrand("Look-up"), otherBrand = LoginFixture.NewBrand("Other look-up");
            int type = LoginFixture.NewColumnType("Look-up"), otherType = LoginFixture.NewColumnType("Other look-up");
            var mine = Save("Mine", brand, type, "anna");
            Save("Other owner", brand, type, "bert");
            Save("Other type", otherBrand, otherType, "anna");

            // Only the row matching both the column type and the owner passes; the other owner's
            // row and the row of another type are left out.
            Assert.Equal(new[] { mine.ContentID }, dao.SelectCustomByOwnerAndType(type, "anna").Select(c => c.ContentID));
            // Both look-ups return the two rows of this type or brand in saving order, whatever
            // their owner.
            Assert.Equal(new[] { "Mine", "Other owner" }, dao.SelectAllByColumnTypeID(type).Select(c => c.Content));
            Assert.Equal(new[] { "Mine", "Other owner" }, dao.SelectAllByBrandID(brand).Select(c => c.Content));
        }

        [Fact]
        public void DataSetShowsBrandFiveOnlyToItsOwner()
        {
            // Brand ids 3, 5 and 11 are written directly below, so brands are added until at least
            // eleven rows exist; the loop counts rows, not ids.
            while (new BrandDAO().SelectAll().Count < 11)
                LoginFixture.NewBrand("Data set");
            int type = LoginFixture.NewColumnType("Data set");
            Save("Brand 5 of the user", 5, type, LoginFixture.User);
            Save("Brand 5 of another", 5, type, "bert");
            Save("Brand 3", 3, type, null);
            Save("Brand 11", 11, type, null);

            // Brand 5 rows are expected only for the logged-in user, brand 3 rows for anyone, and
            // brand 11 rows not at all.
            var table = dao.SelectAllDataSet().Tables[ContentDAO.TABLE_NAME];
            var contents = table.Rows.Cast<DataRow>().Select(r => r[ContentDAO.COLUMN_CONTENT]).ToList();
            Assert.Contains("Brand 5 of the user", contents);
            Assert.Contains("Brand 3", contents);
            Assert.DoesNotContain("Brand 5 of another", contents);
            Assert.DoesNotContain("Brand 11", contents);
        }
    }
}
