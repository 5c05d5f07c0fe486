/*
 * Queries, inserts and deletes label sections, mapping between LabelSection and
 * LabelSectionEntity. Reads pass the expression from MapToLabelSectionEntity into the query's
 * Select, so the mapping, TrimEnd included, runs as part of the query. Each method opens and
 * disposes its own context; reads use WelsaLorContextEx and writes use WelsaLorContext.
 * GetDataSetByLabelId reuses SelectAllByLabelID and turns its list into a one-table DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EFDataProvider;
using System.Data;
using System.Linq.Expressions;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// LabelSectionDAO
    /// </summary>
    public class LabelSectionDAO 
    {
        #region "Auto-Generated Code"


        /// <summary>
        /// These names set the table and column names of the DataTable built by
        /// GetDataSetByLabelId.
        /// </summary>
        public static readonly string COLUMN_LABELID = "LabelID";
        public static readonly string COLUMN_LABELSECTION = "LabelSection";
        public static readonly string COLUMN_LABELSECTIONID = "LabelSectionID";
        public static readonly string COLUMN_SECTIONEFFECTID = "SectionEffectID";
        public static readonly string COLUMN_WIDTH = "Width";
        public static readonly string TABLE_PRIMARYKEY = "LabelSectionID";
        public static readonly string TABLE_NAME = "LabelSection";
        public static readonly string DATABASE_NAME = "";
        #region "SelectAllByLabelID"

        /// <summary>
        /// ToList runs the query while the context is still open; a deferred query returned past
        /// the using block would be enumerated after disposal. A label with no sections gives an
        /// empty list.
        /// </summary>
        public IList<LabelSectionEntity> SelectAllByLabelID(int labelID)
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.LabelSections.Where(o => o.LabelId == labelID).Select(MapToLabelSectionEntity()).ToList();
            }

            
        }
        #endregion

        #region "SelectAllBySectionEffectID"
        /// <summary>
        /// Same pattern as SelectAllByLabelID, filtered on SectionEffectId; an effect used by no
        /// section gives an empty list.
        /// </summary>
        internal IEnumerable<LabelSectionEntity> SelectAllBySectionEffectID(int id)
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.LabelSections.Where(o => o.SectionEffectId == id).Select(MapToLabelSectionEntity()).ToList();
            }
        }
        #endregion

 
        #region "Insert"
        /// <summary>
        /// Copies LabelSectionID into Id with the other fields, then adds and saves the section in
        /// one SaveChanges.
        /// </summary>
        public void Save(LabelSectionEntity entity)
        {
            var section = MapToLabelSection(entity);
            using (WelsaLorContext db = new WelsaLorContext())
            {
                db.LabelSections.Add(section);
                db.SaveChanges();
            }
        }
        #endregion


        #region "Delete"
        /// <summary>
        /// Only LabelSectionID is read from the entity; the other fields play no part in the
        /// delete.
        /// </summary>
        public void Delete(LabelSectionEntity entity)
        {
            Delete(entity.LabelSectionID);
        }

        /// <summary>
        /// An unknown id writes nothing and raises no error.
        /// </summary>
        public void Delete(int id)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                var section = GetLabelSectionById(db, id);
                if (section != null)
                {
                    db.LabelSections.Remove(section);
                    db.SaveChanges();
                }
            }
        }
        #endregion

        #region "Get Label Section"
        /// <summary>
        /// Loads through the caller's context so the Remove in Delete is tracked and saved by that
        /// same context.
        /// </summary>
        private LabelSection GetLabelSectionById(WelsaLorContext db, int id)
        {
            return db.LabelSections.Where(o => o.Id == id).FirstOrDefault();
        }
        #endregion

        #region "Data Set methods"
        /// <summary>
        /// Rows come from SelectAllByLabelID, so section text is already trimmed. The columns are
        /// untyped, hence string, and their order must match the value order in Rows.Add.
        /// </summary>
        public DataSet GetDataSetByLabelId(int id)
        {
            var sections = SelectAllByLabelID(id);
            DataTable table = new DataTable(TABLE_NAME);
			table.Columns.Add(COLUMN_LABELSECTIONID);
			table.Columns.Add(COLUMN_LABELSECTION);
			table.Columns.Add(COLUMN_WIDTH);
			table.Columns.Add(COLUMN_LABELID);
			table.Columns.Add(COLUMN_SECTIONEFFECTID);
			foreach (var section in sections){
				table.Rows.Add(new Object[] {
					section.LabelSectionID
					,section.LabelSection
					,section.Width
					,section.LabelID
					,section.SectionEffectID
				});
			}
			DataSet dsResults = new DataSet(DbConstants.DATABASE_NAME);
			dsResults.Tables.Add(table);
			return dsResults;

        }
        #endregion

        #region "Entity Mapping"
        /// <summary>
        /// Returned as an expression, not a delegate, so Select on the query can build it into the
        /// query. Trailing spaces are trimmed, for example "Top   " becomes "Top".
        /// </summary>
        public static Expression<Func<LabelSection, LabelSectionEntity>> MapToLabelSectionEntity()
        {
            return p => new LabelSectionEntity()
            {
                LabelSectionID = p.Id,
                LabelSection = p.Section.TrimEnd(),
                Width = p.Width,
                LabelID = p.LabelId,
                SectionEffectID = p.SectionEffectId
            };
        }

        /// <summary>
        /// Builds a new LabelSection carrying the entity's id, then reuses the shared field copy.
        /// </summary>
        private static LabelSection MapToLabelSection(LabelSectionEntity source)
        {
            var target = new LabelSection();
            target.Id = source.LabelSectionID;
            MapToLabelSection(source, target);
            return target;

        }
        /// <summary>
        /// Writes the section text back exactly as given, with no trimming or padding.
        /// </summary>
        private static void MapToLabelSection(LabelSectionEntity source, LabelSection target)
        {
            target.Section = source.LabelSection;
            target.Width = source.Width;
            target.LabelId = source.LabelID;
            target.SectionEffectId = source.SectionEffectID;
        }
        #endregion
        #endregion
    }
}
