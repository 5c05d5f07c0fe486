using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
	/// <summary>
	/// EntityBase of SectionEffect related to [SectionEffect] table in SQL.
	/// </summary>
	[Serializable()]
	public abstract class SectionEffectEntityBase {

		#region Constructors
		protected SectionEffectEntityBase() : base() {}
		#endregion

		#region Properties
		#region SectionEffect

		/// <summary>
		/// Summary for SectionEffect
		/// </summary>
		[XmlElement(ElementName="SectionEffect")]
		public virtual string SectionEffect {
			get { return _SectionEffect; }
			set {
				this._SectionEffect = value;
				this.IsSectionEffectNull = false;
			}
		}
		protected string _SectionEffect = "";
		public bool IsSectionEffectNull = true;
		#endregion

		#region SectionEffectIdID

		/// <summary>
		/// SectionEffectDAO fills this from SectionEffect.Id. The XML element name repeats this
		/// property name, so renaming it changes serialized output.
		/// </summary>
		protected int _SectionEffectIdID;
		/// <summary>
		/// Summary for SectionEffectIdID
		/// </summary>
		[XmlElement(ElementName="SectionEffectIdID")]
		public virtual int SectionEffectIdID {
			get { return _SectionEffectIdID; }
			set {
				this._SectionEffectIdID = value;
				this.IsSectionEffectIdIDNull = false;
			}
		}
		public bool IsSectionEffectIdIDNull = true;
		#endregion

		#endregion

		#region ToString()
		/// <summary>
		/// Contains a string representation of the values of all properties of this instance.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString() {
			return Adapdev.Text.StringUtil.ToString(this);
		}
		#endregion

	}
}
