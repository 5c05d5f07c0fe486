using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
    /// <summary>
    /// Action based the [SectionEffect] table in SQL.
    /// </summary>
	[Serializable()]
    public class SectionEffectEntity : SectionEffectEntityBase
    {
		#region Constructors
        /// <summary>
        /// All fields and their null flags live in SectionEffectEntityBase.
        /// </summary>
        public SectionEffectEntity() : base() {}
		#endregion
    }
}
