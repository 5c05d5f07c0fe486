/*
 * Lists, looks up, inserts, updates and deletes ColumnType rows, converting between the stored
 * ColumnType record and ColumnTypeEntity. Queries use a short-lived WelsaLorContextEx and a single
 * projection expression, so field copying and trimming happen inside the query. Changes use a
 * short-lived WelsaLorContext: they locate the row with GetColumnTypeById and copy values in with
 * MapToColumnType before SaveChanges. The entities handed out are plain objects and are not
 * attached to any context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq.Expressions;
using System.Linq;
using System.Windows.Forms;
using EFDataProvider;

namespace Jalvovan.Print.Data
{
    public class ColumnTypeDAO
    {

        public static readonly string COLUMN_COLUMNTYPE = "ColumnType";
        public static readonly string COLUMN_COLUMNTYPEID = "ColumnTypeID";
        public static readonly string COLUMN_CONTENTEFFECT = "ContentEffect";
        public static readonly string COLUMN_MAXCOLUMNWIDTH = "MaxColumnWidth";
        public static readonly string COLUMN_MAXCONTENTWIDTH = "MaxContentWidth";
        public static readonly string COLUMN_MINCOLUMNWIDTH = "MinColumnWidth";
        public static readonly string COLUMN_MINCONTENTWIDTH = "MinContentWidth";
        public static readonly string TABLE_PRIMARYKEY = "ColumnTypeID";
        public static readonly string TABLE_NAME = "ColumnType";
        public static readonly string DATABASE_NAME = "";

        #region Public Methods

        public List<ColumnTypeEntity> SelectAll()
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.ColumnTypes.Select(MapToColumnTypeEntity()).ToList();
            }
        }

        public ColumnTypeEntity SelectById(int columnTypeID)
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {

                // FirstOrDefault yields null, not an exception, when no row has the given Id; it
                // runs while the context is still open.
                return db.ColumnTypes.Where(o => o.Id == columnTypeID).Select(MapToColumnTypeEntity()).FirstOrDefault();
            }
        }

        public void Save(ColumnTypeEntity entity)
        {
            // The mapped record keeps the entity's ColumnTypeID as its Id before it is added.
            var columnType = MapToColumnType(entity);
            using (WelsaLorContext db = new WelsaLorContext())
            {
                db.ColumnTypes.Add(columnType);
                db.SaveChanges();
            }

        }

        public void Update(ColumnTypeEntity source)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                // Loading through this context means the record is tracked, so the field copy
                // below is what SaveChanges persists; if no row has this id, nothing is saved.
                var columnType = GetColumnTypeById(db, source.ColumnTypeID);
                if (columnType != null)
                {
                    MapToColumnType(source, columnType);
                    db.SaveChanges();
                }
            }

        }

        public void Delete(int columnTypeID)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                // A missing id falls through: the method neither throws nor calls SaveChanges.
                var columnType = GetColumnTypeById(db, columnTypeID);
                if(columnType != null)
                {
                    db.ColumnTypes.Remove(columnType);
                    db.SaveChanges();
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Takes the caller's context, so the returned record is tracked by the same context that
        /// later calls Remove or SaveChanges on it.
        /// </summary>
        private ColumnType GetColumnTypeById(WelsaLorContext db, int id)
        {
            return db.ColumnTypes.Where(o => o.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// The entity's ColumnType property is filled from the record's Description column, and
        /// ContentEffect is trimmed as well. MinColumnWidth and MaxColumnWidth are not part of this
        /// projection, so those entity properties keep their default values on every read.
        /// </summary>
        private static Expression<Func<ColumnType, ColumnTypeEntity>> MapToColumnTypeEntity()
        {
            return p => new ColumnTypeEntity()
            {
                ColumnTypeID = p.Id,
                ColumnType = p.Description.TrimEnd(),
                MinContentWidth = p.MinContentWidth,
                MaxContentWidth = p.MaxContentWidth,
                ContentEffect = p.ContentEffect.TrimEnd(),
            };

        }

        /// <summary>
        /// Copies the id first and then uses the two-argument overload for every other field, so
        /// field mapping lives in one place.
        /// </summary>
        private static ColumnType MapToColumnType(ColumnTypeEntity source)
        {
            var target = new ColumnType();
            target.Id = source.ColumnTypeID;
            MapToColumnType(source, target);
            return target;
        }

        /// <summary>
        /// Overwrites each mapped field with whatever the entity holds, null included, so Update
        /// replaces Description, both content widths and ContentEffect; Id is not touched.
        /// </summary>
        private static void MapToColumnType(ColumnTypeEntity source, ColumnType target)
        {
            target.Description = source.ColumnType;
            target.MinContentWidth = source.MinContentWidth;
            target.MaxContentWidth = source.MaxContentWidth;
            target.ContentEffect = source.ContentEffect;
        } 

        #endregion

    }
}
