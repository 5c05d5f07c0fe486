using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// Action based the [Brand] table in SQL.
    /// </summary>
	[Serializable()]
    public class BrandEntity : BrandEntityBase
    {
		#region Constructors
        /// <summary>
        /// All fields and their null flags live in BrandEntityBase.
        /// </summary>
        public BrandEntity() : base() {}
		#endregion
    }
}
