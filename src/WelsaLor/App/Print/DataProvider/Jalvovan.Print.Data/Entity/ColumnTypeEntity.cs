using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// Action based the [ColumnType] table in SQL.
    /// </summary>
	[Serializable()]
    public class ColumnTypeEntity : ColumnTypeEntityBase
    {
		#region Constructors
        /// <summary>
        /// All fields and their null flags live in ColumnTypeEntityBase.
        /// </summary>
        public ColumnTypeEntity() : base() {}
		#endregion
    }
}
