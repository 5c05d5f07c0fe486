/*
 * Reads, inserts, updates and deletes labels, converting between the data-context Label and
 * LabelSection classes and the LabelEntity and LabelSectionEntity objects. Each public method
 * opens its own context in a using block and disposes it before returning, so nothing loaded in
 * one call is tracked in the next. Reads go through WelsaLorContextEx and writes through
 * WelsaLorContext. Update and Delete first look the label up by id and do nothing if it is not
 * found. SelectDatasetById flattens the matching labels into a one-table DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EFDataProvider;
using System.Data;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// LabelDAO
    /// </summary>
    public class LabelDAO 
    {

        
        /// <summary>
        /// These names set the table and column names of the DataTable that SelectDatasetById
        /// builds.
        /// </summary>
        public static readonly string COLUMN_HEIGHT = "Height";
        public static readonly string COLUMN_HORIZANTALPADDING = "HorizantalPadding";
        public static readonly string COLUMN_LABELID = "LabelID";
        public static readonly string COLUMN_LABELNAME = "LabelName";
        public static readonly string COLUMN_VERTICALPADDING = "VerticalPadding";
        public static readonly string TABLE_PRIMARYKEY = "LabelID";
        public static readonly string TABLE_NAME = "Label";
        public static readonly string DATABASE_NAME = "";
        #region "SelectById"

        /// <summary>
        /// Include loads each label's sections in the same query so MapToLabelEntity can copy them.
        /// An unknown id makes FirstOrDefault return null, which the mapper passes straight back as
        /// null.
        /// </summary>
        public LabelEntity SelectById(int labelID)
        {

            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return MapToLabelEntity(db.Labels.Include("LabelSections").Where(p => p.Id == labelID).FirstOrDefault());
            }
        }
        #endregion

        #region "SelectAll"

        /// <summary>
        /// ToList runs the query before Select, so the block-bodied mapping lambda runs in memory
        /// on loaded labels rather than as part of the query.
        /// </summary>
        public List<LabelEntity> SelectAll()
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.Labels.Include("LabelSections").ToList().Select(p =>
                {
                    return MapToLabelEntity(p);
                })
                .ToList();
            }
        }
        #endregion


        #region "Insert"
        /// <summary>
        /// The entity's LabelID is copied into Id along with the other fields, then one SaveChanges
        /// writes the label; its sections are not written here.
        /// </summary>
        public void Save(LabelEntity entity)
        {
            var label = MapToLabel(entity);
            using (WelsaLorContext db = new WelsaLorContext())
            {
                db.Labels.Add(label);
                db.SaveChanges();
            }
        }
        #endregion

        #region "Update"
        /// <summary>
        /// Overwrites the name, paddings and height of the tracked label; its Id and sections stay
        /// as loaded. An unknown LabelID writes nothing and raises no error.
        /// </summary>
        public void Update(LabelEntity source)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                var label = GetLabelById(db, source.LabelID);
                if (label != null)
                {
                    MapToLabel(source, label);
                    db.SaveChanges();
                }
            }
        }
        #endregion

        #region "Delete"
        /// <summary>
        /// An unknown id writes nothing and raises no error.
        /// </summary>
        public void Delete(int labelID)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                var label = GetLabelById(db, labelID);
                if (label != null)
                {
                    db.Labels.Remove(label);
                    db.SaveChanges();
                }
            }
        }
        #endregion

        #region "Get Label"
        /// <summary>
        /// Taking the caller's context keeps the returned label tracked by it, so the caller's
        /// edits or Remove are written by that same context's SaveChanges.
        /// </summary>
        private Label GetLabelById(WelsaLorContext db, int id)
        {
            return db.Labels.Where(o => o.Id == id).FirstOrDefault();
        }
        #endregion

        #region "Data Set methods"

        // Selects a single row and builds a dataset from the resulting row
        public DataSet SelectDatasetById(int labelID)
        {

            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                // Uses ToList rather than FirstOrDefault, so an unknown id gives a DataSet holding
                // an empty table instead of null.
                var labels = db.Labels.Where(o => o.Id == labelID).ToList();
                
                // Columns added by name alone are string columns, so the numbers added below are
                // stored as text; the column order must match the value order in Rows.Add.
                DataTable table = new DataTable(TABLE_NAME);
                table.Columns.Add(COLUMN_LABELID);
                table.Columns.Add(COLUMN_LABELNAME);
                table.Columns.Add(COLUMN_HORIZANTALPADDING);
                table.Columns.Add(COLUMN_VERTICALPADDING);
                table.Columns.Add(COLUMN_HEIGHT);

                foreach (var label in labels)
                {
                    table.Rows.Add(new object[] { 
                        label.Id 
                        , label.LabelName
                        , label.HorizontalPadding
                        , label.VerticalPadding
                        , label.Height
                    });
                }
                // The DataSet is named from DbConstants.DATABASE_NAME.
                DataSet dsResults = new DataSet(DbConstants.DATABASE_NAME);
                dsResults.Tables.Add(table);
                return dsResults;
            }
        }



        #endregion

        #region "Entity Mapping"
        /// <summary>
        /// Null in gives null out. Sections are sorted by Id ascending, so sections with ids 7, 3
        /// and 5 come back as 3, 5, 7.
        /// </summary>
        private static LabelEntity MapToLabelEntity(Label source)
        {
            if (source == null)
                return null;

            var target = new LabelEntity();
            target.LabelID = source.Id;
            target.LabelName = source.LabelName;
            target.HorizantalPadding = source.HorizontalPadding;
            target.VerticalPadding = source.VerticalPadding;
            target.Height = source.Height;
            target.LabelSectionByLabelID = source.LabelSections.OrderBy(s => s.Id)
                .Select(s =>
                {
                    return MapToLabelSectionEntity(s);
                })
                .ToList();

            return target;

        }


        /// <summary>
        /// Builds a new Label carrying the entity's id, then reuses the field copy shared with
        /// Update.
        /// </summary>
        private static Label MapToLabel(LabelEntity source)
        {
            var target = new Label();
            target.Id = source.LabelID;
            MapToLabel(source, target);
            return target;

        }
        /// <summary>
        /// Copies only the scalar fields, so insert and update write the same set;
        /// HorizantalPadding on the entity feeds HorizontalPadding on the Label.
        /// </summary>
        private static void MapToLabel(LabelEntity source, Label target)
        {
            target.LabelName = source.LabelName;
            target.HorizontalPadding = source.HorizantalPadding;
            target.VerticalPadding = source.VerticalPadding;
            target.Height = source.Height;
        }

        /// <summary>
        /// Same field mapping as LabelSectionDAO.MapToLabelSectionEntity, but as a plain method
        /// that runs on sections already loaded with the label.
        /// </summary>
        private static LabelSectionEntity MapToLabelSectionEntity(LabelSection source)
        {
            if (source == null)
                return null;

            var target = new LabelSectionEntity();
            target.LabelSectionID = source.Id;
            target.LabelSection = source.Section.TrimEnd(); //DBEntry has trailing spaces that need to be trimmed.
            target.Width = source.Width;
            target.LabelID = source.LabelId;
            target.SectionEffectID = source.SectionEffectId;

            return target;

        }
        #endregion
    }
}
