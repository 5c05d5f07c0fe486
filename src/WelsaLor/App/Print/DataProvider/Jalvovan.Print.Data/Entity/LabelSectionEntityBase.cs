using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
	/// <summary>
	/// EntityBase of LabelSection related to [LabelSection] table in SQL.
	/// </summary>
	[Serializable()]
	public abstract class LabelSectionEntityBase {

		#region Constructors
		protected LabelSectionEntityBase() : base() {}
		#endregion

		#region Properties
		#region LabelID

		protected int _LabelID;
		/// <summary>
		/// Summary for LabelID
		/// </summary>
		[XmlElement(ElementName="LabelID")]
		public virtual int LabelID {
			get { return _LabelID; }
			set {
				this._LabelID = value;
				this.IsLabelIDNull = false;
			}
		}
		public bool IsLabelIDNull = true;
		#endregion

		#region LabelSection

		/// <summary>
		/// Summary for LabelSection
		/// </summary>
		[XmlElement(ElementName="LabelSection")]
		public virtual string LabelSection {
			get { return _LabelSection; }
			set {
				this._LabelSection = value;
				this.IsLabelSectionNull = false;
			}
		}
		/// <summary>
		/// Both DAOs fill this with trailing spaces trimmed. LabelSectionDAO.Save writes it back
		/// exactly as given.
		/// </summary>
		protected string _LabelSection = "";
		public bool IsLabelSectionNull = true;
		#endregion

		#region LabelSectionID

		protected int _LabelSectionID;
		/// <summary>
		/// Summary for LabelSectionID
		/// </summary>
		[XmlElement(ElementName="LabelSectionID")]
		public virtual int LabelSectionID {
			get { return _LabelSectionID; }
			set {
				this._LabelSectionID = value;
				this.IsLabelSectionIDNull = false;
			}
		}
		public bool IsLabelSectionIDNull = true;
		#endregion

		#region SectionEffectID

		/// <summary>
		/// Holds the id of a SectionEffect row, which SectionEffectEntity exposes as
		/// SectionEffectIdID.
		/// </summary>
		protected int _SectionEffectID;
		/// <summary>
		/// Summary for SectionEffectID
		/// </summary>
		[XmlElement(ElementName="SectionEffectID")]
		public virtual int SectionEffectID {
			get { return _SectionEffectID; }
			set {
				this._SectionEffectID = value;
				this.IsSectionEffectIDNull = false;
			}
		}
		public bool IsSectionEffectIDNull = true;
		#endregion

		#region Width

		protected int _Width;
		/// <summary>
		/// Summary for Width
		/// </summary>
		[XmlElement(ElementName="Width")]
		public virtual int Width {
			get { return _Width; }
			set {
				this._Width = value;
				this.IsWidthNull = false;
			}
		}
		public bool IsWidthNull = true;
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
