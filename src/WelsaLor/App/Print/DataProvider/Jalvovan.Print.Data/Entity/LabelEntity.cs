using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// Action based the [Label] table in SQL.
    /// </summary>
	[Serializable()]
    public class LabelEntity : LabelEntityBase
    {
		#region Constructors
        /// <summary>
        /// All fields and their null flags live in LabelEntityBase.
        /// </summary>
        public LabelEntity() : base() {}
		#endregion
    }
}
