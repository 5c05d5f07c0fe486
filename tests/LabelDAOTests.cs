/*
 * Tests labels and their sections: SaveLabel saves a label, finds it again by its name, then saves
 * each named section under it with a new section effect. Labels are read back with their sections
 * in LabelSectionByLabelID, both by id and through SelectAll, and as data sets whose cells the
 * tests compare as text.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Jalvovan.Print.Data.Tests
{
    [Collection("Database")]
    public class LabelDAOTests
    {
        private readonly LabelDAO labels = new LabelDAO();
        private readonly LabelSectionDAO sections = new LabelSectionDAO();

        private LabelEntity SaveLabel(string name, params string[] sectionNames)
        {
            labels.Save(new LabelEntity { LabelName = name, HorizantalPadding = 2, VerticalPadding = 3, Height = 40 });
            var label = labels.SelectAll().Single(l => l.LabelName == name);
            // Each call adds another section effect row named Bold, so every saved label gets its
            // own effect id.
            int effect = LoginFixture.NewSectionEffect("Bold");
            foreach (var section in sectionNames)
                sections.Save(new LabelSectionEntity { LabelSection = section, Width = 10, LabelID = label.LabelID, SectionEffectID = effect });
            return label;
        }

        [Fact]
        public void SavesFindsUpdatesAndDeletesLabels()
        {
            var label = SaveLabel("Shelf", "Name", "Price", "Barcode");
            var found = labels.SelectById(label.LabelID);
            Assert.Equal(new object[] { "Shelf", 2, 3, 40 }, new object[] { found.LabelName, found.HorizantalPadding, found.VerticalPadding, found.Height });
            Assert.Equal(new[] { "Name", "Price", "Barcode" }, found.LabelSectionByLabelID.Select(s => s.LabelSection));
            var ids = found.LabelSectionByLabelID.Select(s => s.LabelSectionID).ToList();
            // Sections come back ordered by id, which here is also their saving order.
            Assert.Equal(ids.OrderBy(id => id), ids);
            // SelectAll fills the section list too: three sections for this label.
            Assert.Equal(3, labels.SelectAll().Single(l => l.LabelID == label.LabelID).LabelSectionByLabelID.Count);

            label.LabelName = "Shelf edge";
            label.Height = 45;
            labels.Update(label);
            Assert.Equal(new object[] { "Shelf edge", 45 }, new object[] { labels.SelectById(label.LabelID).LabelName, labels.SelectById(label.LabelID).Height });

            foreach (var id in ids)
                sections.Delete(id);
            labels.Delete(label.LabelID);
            Assert.Null(labels.SelectById(label.LabelID));
        }

        [Fact]
        public void LabelDataSetHoldsTheLabel()
        {
            var label = SaveLabel("Data set label");
            var row = labels.SelectDatasetById(label.LabelID).Tables[LabelDAO.TABLE_NAME].Rows.Cast<DataRow>().Single();
            // Every cell compares equal to a string, so the row holds id, name, the two paddings
            // and height as text, in that order.
            Assert.Equal(new object[] { label.LabelID.ToString(), "Data set label", "2", "3", "40" }, row.ItemArray);
        }

        [Fact]
        public void SavesListsAndDeletesLabelSections()
        {
            var label = SaveLabel("Sections", "Name", "Price");
            var saved = sections.SelectAllByLabelID(label.LabelID);
            Assert.Equal(new[] { "Name", "Price" }, saved.Select(s => s.LabelSection));
            var rows = sections.GetDataSetByLabelId(label.LabelID).Tables[LabelSectionDAO.TABLE_NAME].Rows;
            // The second row is compared in full: section id, name, width, label id and effect id,
            // each as text.
            Assert.Equal(new object[] { saved[1].LabelSectionID.ToString(), "Price", "10", label.LabelID.ToString(), saved[1].SectionEffectID.ToString() }, rows[1].ItemArray);

            // Delete accepts either the entity or its id; both forms are exercised here.
            sections.Delete(saved[0]);
            sections.Delete(saved[1].LabelSectionID);
            Assert.Empty(sections.SelectAllByLabelID(label.LabelID));
        }

        [Fact]
        public void ListsSectionEffects()
        {
            int id = LoginFixture.NewSectionEffect("Underline");
            // The id the context gave when adding the effect must be the one SectionEffectDAO
            // lists with that effect name.
            Assert.Contains(new SectionEffectDAO().SelectAll(), e => e.SectionEffectIdID == id && e.SectionEffect == "Underline");
        }
    }
}
