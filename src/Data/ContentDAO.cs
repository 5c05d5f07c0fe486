/*
 * Provides data access for Content rows. Reads return ContentEntity objects, filtered by id,
 * column type, brand or owner, and writes insert, update or delete one row at a time. Each read
 * opens a WelsaLorContextEx, applies MapToContentEntity inside the query and materialises the
 * result before the context is disposed. Each write opens a WelsaLorContext and copies fields with
 * MapToContent. SelectAllDataSet also repackages a brand- and user-filtered list into an untyped
 * DataSet whose column names come from the constants declared at the top of the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using EFDataProvider;
namespace Jalvovan.Print.Data
{
    public class ContentDAO
    {
        #region Public Methods
        public static readonly string COLUMN_BACKCOLOR = "BackColor";
        public static readonly string COLUMN_BRANDID = "BrandID";
        public static readonly string COLUMN_COLUMNTYPEID = "ColumnTypeID";
        public static readonly string COLUMN_CONTENT = "Content";
        public static readonly string COLUMN_CONTENTID = "ContentID";
        public static readonly string COLUMN_CUSTOM = "Custom";
        public static readonly string COLUMN_DESCRIPTION = "Description";
        public static readonly string COLUMN_FORECOLOR = "ForeColor";
        public static readonly string COLUMN_TEXTEFFECT = "TextEffect";
        public static readonly string COLUMN_OWNER = "Owner";
        public static readonly string TABLE_PRIMARYKEY = "ContentID";
        public static readonly string TABLE_NAME = "Content";
        public static readonly string DATABASE_NAME = "";

        public List<ContentEntity> SelectAll()
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.Contents.Select(MapToContentEntity()).ToList();
            }
        }

        /// <summary>
        /// Matches rows on both Owner and ColumnTypeId; an owner with no matching rows gives an
        /// empty list, not null.
        /// </summary>
        public List<ContentEntity> SelectCustomByOwnerAndType(int columnTypeID, string owner)
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.Contents
                    .Where(o => o.Owner == owner && o.ColumnTypeId == columnTypeID)
                    .Select(MapToContentEntity())
                    .ToList();
            }
        }

        public ContentEntity SelectById(int contentID)
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.Contents
                    .Where(o => o.Id == contentID)
                    .Select(MapToContentEntity())
                    .FirstOrDefault();
            }
        }


        public void Save(ContentEntity entity)
        {

            // Mapping happens before the context opens; the record carries the entity's ContentID
            // as its Id.
            var content = MapToContent(entity);
            using (WelsaLorContext db = new WelsaLorContext())
            {
                db.Contents.Add(content);
                db.SaveChanges();
            }

        }

        public void Update(ContentEntity source)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                // Loads a tracked record from this context; when ContentID matches nothing, no
                // change is saved.
                var content = GetContentById(db, source.ContentID);
                if (content != null)
                {
                    MapToContent(source, content);
                    db.SaveChanges();
                }
            }

        }

        public void Delete(int contentID)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                var content = GetContentById(db, contentID);
                if (content != null)
                {
                    db.Contents.Remove(content);
                    db.SaveChanges();
                }
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Takes the caller's context, so Update and Delete modify a record that this same context
        /// tracks and saves.
        /// </summary>
        private Content GetContentById(WelsaLorContext db, int id)
        {
            return db.Contents.Where(o => o.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// Uses the same projection as SelectAll, restricted to one column type; it returns an
        /// empty list when none match.
        /// </summary>
        public IList<ContentEntity> SelectAllByColumnTypeID(int id)
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.Contents
                     .Where(o => o.ColumnTypeId == id)
                     .Select(MapToContentEntity()).ToList();
            }
        }

        /// <summary>
        /// Works like SelectAllByColumnTypeID but filters on BrandId.
        /// </summary>
        public IList<ContentEntity> SelectAllByBrandID(int id)
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.Contents
                     .Where(o => o.BrandId == id)
                     .Select(MapToContentEntity()).ToList();
            }
        }

        public DataSet SelectAllDataSet()
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                // Because && binds tighter than ||, the owner test applies only to brand 5. Brands
                // 1 to 4 and 6 to 10 are returned for any owner, brand 5 only where Owner equals
                // DbConstants.Username, and any other brand id is left out. For example, a brand 5
                // row owned by another user is dropped while a brand 7 row is kept.
                var table = db.Contents.Where(
                    o => o.BrandId == 1 || o.BrandId == 2 || o.BrandId == 3 || o.BrandId == 4 || o.BrandId == 5 && o.Owner == DbConstants.Username || o.BrandId == 6 || o.BrandId == 7 || o.BrandId == 8 || o.BrandId == 9 || o.BrandId == 10)
                    .Select(MapToContentEntity());

                // Columns are added by name only, so each takes the default string type and the
                // numbers and flags below are held as text.
                var dataTable = new DataTable(TABLE_NAME);
                dataTable.Columns.Add(COLUMN_CONTENTID);
                dataTable.Columns.Add(COLUMN_CONTENT);
                dataTable.Columns.Add(COLUMN_DESCRIPTION);
                dataTable.Columns.Add(COLUMN_FORECOLOR);
                dataTable.Columns.Add(COLUMN_BACKCOLOR);
                dataTable.Columns.Add(COLUMN_TEXTEFFECT);
                dataTable.Columns.Add(COLUMN_CUSTOM);
                dataTable.Columns.Add(COLUMN_COLUMNTYPEID);
                dataTable.Columns.Add(COLUMN_BRANDID);
                dataTable.Columns.Add(COLUMN_OWNER);
                // Enumerating here runs the query while the context is still open; the argument
                // order of Rows.Add must match the column order above.
                foreach (var row in table)
                {
                    dataTable.Rows.Add(row.ContentID,
                        row.Content,
                        row.Description,
                        row.ForeColor,
                        row.BackColor,
                        row.TextEffect,
                        row.Custom,
                        row.ColumnTypeID,
                        row.BrandID,
                        row.Owner);
                }

                // The DataSet takes DbConstants.DATABASE_NAME as its name and holds this single
                // Content table.
                return new DataSet(DbConstants.DATABASE_NAME)
                {
                    Tables = { dataTable }                    
                };
            }
        }        

        /// <summary>
        /// All five text fields are trimmed of trailing spaces in the query, so a ForeColor stored
        /// as "Red   " reads back as "Red"; IsCustom, ColumnTypeId, BrandId and Owner pass through
        /// unchanged.
        /// </summary>
        private static Expression<Func<Content, ContentEntity>> MapToContentEntity()
        {
            return p => new ContentEntity()
            {
                ContentID = p.Id,
                Content = p.ContentString.TrimEnd(),
                Description = p.Description.TrimEnd(),
                ForeColor = p.ForeColor.TrimEnd(),
                BackColor = p.BackColor.TrimEnd(),
                TextEffect = p.TextEffect.TrimEnd(),
                Custom = p.IsCustom,
                ColumnTypeID = p.ColumnTypeId,
                BrandID = p.BrandId,
                Owner = p.Owner
            };

        }

        /// <summary>
        /// Sets Id from ContentID, then hands the remaining fields to the overload below.
        /// </summary>
        private static Content MapToContent(ContentEntity source)
        {
            var target = new Content();
            target.Id = source.ContentID;
            MapToContent(source, target);
            return target;
        }

        /// <summary>
        /// Every field except Id is overwritten, Owner and BrandId included, so an Update copies
        /// whatever the entity holds, nulls and zeros too.
        /// </summary>
        private static void MapToContent(ContentEntity source, Content target)
        {
            target.ContentString = source.Content;
            target.Description = source.Description;
            target.ForeColor = source.ForeColor;
            target.BackColor = source.BackColor;
            target.TextEffect = source.TextEffect;
            target.IsCustom = source.Custom;
            target.ColumnTypeId = source.ColumnTypeID;
            target.BrandId = source.BrandID;
            target.Owner = source.Owner;
        }


        #endregion
    }
}
