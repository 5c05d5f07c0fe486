using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// Action based the [LabelSection] table in SQL.
    /// </summary>
	[Serializable()]
    public class LabelSectionEntity : LabelSectionEntityBase
    {
		#region Constructors
        /// <summary>
        /// All fields and their null flags live in LabelSectionEntityBase.
        /// </summary>
        public LabelSectionEntity() : base() {}
		#endregion
    }
}
