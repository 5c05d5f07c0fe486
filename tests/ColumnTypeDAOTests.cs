/*
 * Takes one column type through save, look-up by id, update and delete, finding the saved row's id
 * by its name through SelectAll.
 */
using System.Linq;
using Xunit;

namespace Jalvovan.Print.Data.Tests
{
    [Collection("Database")]
    public class ColumnTypeDAOTests
    {
        [Fact]
        public void SavesFindsUpdatesAndDeletesColumnTypes()
        {
            var dao = new ColumnTypeDAO();
            dao.Save(new ColumnTypeEntity { ColumnType = "Price", MinContentWidth = 2, MaxContentWidth = 8, ContentEffect = "Bold" });
            var found = dao.SelectById(dao.SelectAll().Single(c => c.ColumnType == "Price").ColumnTypeID);
            // Comparing two object arrays checks all four fields in one assertion, with the widths
            // compared as boxed ints.
            Assert.Equal(new object[] { "Price", 2, 8, "Bold" }, new object[] { found.ColumnType, found.MinContentWidth, found.MaxContentWidth, found.ContentEffect });

            found.MaxContentWidth = 12;
            found.ContentEffect = "Italic";
            dao.Update(found);
            var updated = dao.SelectById(found.ColumnTypeID);
            Assert.Equal(12, updated.MaxContentWidth);
            Assert.Equal("Italic", updated.ContentEffect);

            dao.Delete(found.ColumnTypeID);
            // A deleted id makes SelectById give null rather than throw.
            Assert.Null(dao.SelectById(found.ColumnTypeID));
        }
    }
}
