using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// Action based the [Content] table in SQL.
    /// </summary>
	[Serializable()]
    public class ContentEntity : ContentEntityBase
    {
		#region Constructors
        /// <summary>
        /// All fields and their null flags live in ContentEntityBase.
        /// </summary>
        public ContentEntity() : base() {}
		#endregion
    }
}
