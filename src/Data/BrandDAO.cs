/*
 * Reads and writes rows of the Brand table through Entity Framework contexts, translating between
 * the stored Brand record and the BrandEntity used by callers. Reads go through WelsaLorContextEx
 * and use a shared projection expression that trims trailing spaces. Writes open a
 * WelsaLorContext, copy fields with MapToBrand and then call SaveChanges. Each call opens and
 * disposes its own context, so nothing stays tracked between calls.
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
    public class BrandDAO
    {
        #region Public Methods
        public static readonly string COLUMN_BRANDID = "BrandID";
        public static readonly string COLUMN_BRANDNAME = "BrandName";
        public static readonly string COLUMN_CODE = "Code";
        public static readonly string COLUMN_DEFAULT = "Default";
        public static readonly string COLUMN_DESCRIPTION = "Description";
        public static readonly string TABLE_PRIMARYKEY = "BrandID";
        public static readonly string TABLE_NAME = "Brand";
        public static readonly string DATABASE_NAME = "";
        public List<BrandEntity> SelectAll()
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                // ToList runs the deferred query before the using block disposes the context, so
                // callers get plain objects and not a query bound to a closed context.
                return db.Brands.Select(MapToBrandEntity()).ToList();
            }
        }
        public void Save(BrandEntity entity)
        {
            var brand = MapToBrand(entity);
            using (WelsaLorContext db = new WelsaLorContext())
            {
                db.Brands.Add(brand);
                db.SaveChanges();
            }
        }
        public void Update(BrandEntity source)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                // The brand is loaded from this same context, so it is tracked and SaveChanges
                // writes the copied fields; an unknown BrandID leaves the table unchanged and
                // raises no error.
                var brand = GetBrandById(db, source.BrandID);
                if (brand != null)
                {
                    MapToBrand(source, brand);
                    db.SaveChanges();
                }
            }
        }
        public void Delete(int brandID)
        {
            using (WelsaLorContext db = new WelsaLorContext())
            {
                var brand = GetBrandById(db, brandID);
                if (brand != null)
                {
                    db.Brands.Remove(brand);
                    db.SaveChanges();
                }
            }
        }

        #endregion

        #region Helpers

        private Brand GetBrandById(WelsaLorContext db, int id)
        {
            return db.Brands.Where(p => p.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// This is returned as an expression tree, so Select composes it into the query itself.
        /// Only Id, BrandName and IsDefault are carried across; a stored name "Red   " comes back
        /// as "Red".
        /// </summary>
        private static Expression<Func<Brand, BrandEntity>> MapToBrandEntity()
        {
            return p => new BrandEntity()
            {
                BrandID = p.Id,
                BrandName = p.BrandName.TrimEnd(),
                Default = p.IsDefault
            };

        } 

        private static Brand MapToBrand(BrandEntity source)
        {
            var target = new Brand();
            target.Id = source.BrandID;
            MapToBrand(source, target);
            return target;
        }

        /// <summary>
        /// Overwrites only BrandName and IsDefault; Id is set by the one-argument overload and left
        /// as loaded on Update.
        /// </summary>
        private static void MapToBrand(BrandEntity source, Brand target)
        {
            target.BrandName = source.BrandName;
            target.IsDefault = source.Default;
        } 

        #endregion

    }
}
