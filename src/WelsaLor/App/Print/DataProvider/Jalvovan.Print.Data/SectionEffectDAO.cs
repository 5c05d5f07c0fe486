/*
 * Reads every section effect into SectionEffectEntity objects through an expression projection
 * that trims trailing spaces from Effect. ToList builds the list while the context is still open,
 * since the context is disposed on return.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EFDataProvider;
using System.Linq.Expressions;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// SectionEffectDAO
    /// </summary>
    public class SectionEffectDAO 
    {
        #region "Auto-Generated Code"


        public static readonly string COLUMN_SECTIONEFFECT = "SectionEffect";
        public static readonly string COLUMN_SECTIONEFFECTIDID = "SectionEffectIdID";
        public static readonly string TABLE_PRIMARYKEY = "SectionEffectIdID";
        public static readonly string TABLE_NAME = "SectionEffect";
        public static readonly string DATABASE_NAME = "";
        #region "SelectAll"

        public List<SectionEffectEntity> SelectAll()
        {
            using (WelsaLorContextEx db = new WelsaLorContextEx())
            {
                return db.SectionEffects.Select(MapToSectionEffectEntity()).ToList();
            }
        }
        #endregion




        #region "Entity Mapping"
        /// <summary>
        /// Maps Id to SectionEffectIdID and the trimmed Effect to SectionEffect. As an expression
        /// it runs inside the query, so "Bold  " comes back as "Bold".
        /// </summary>
        private static Expression<Func<SectionEffect, SectionEffectEntity>> MapToSectionEffectEntity()
        {
            return p => new SectionEffectEntity()
            {
                SectionEffectIdID = p.Id,
                SectionEffect = p.Effect.TrimEnd()
            };
        }

        #endregion
        #endregion

    }
}
