using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
	/// <summary>
	/// EntityBase of Label related to [Label] table in SQL.
	/// </summary>
	[Serializable()]
	public abstract class LabelEntityBase {

		#region Constructors
		protected LabelEntityBase() : base() {}
		#endregion

		#region Properties
		#region Height

		/// <summary>
		/// Height and the paddings default to 0 until set; their null flags tell an unset value
		/// from a real zero.
		/// </summary>
		protected int _Height;
		/// <summary>
		/// Summary for Height
		/// </summary>
		[XmlElement(ElementName="Height")]
		public virtual int Height {
			get { return _Height; }
			set {
				this._Height = value;
				this.IsHeightNull = false;
			}
		}
		public bool IsHeightNull = true;
		#endregion

		#region HorizantalPadding

		/// <summary>
		/// The XML element name repeats this property name, so renaming it changes serialized
		/// output. LabelDAO maps it to and from Label.HorizontalPadding.
		/// </summary>
		protected int _HorizantalPadding;
		/// <summary>
		/// Summary for HorizantalPadding
		/// </summary>
		[XmlElement(ElementName="HorizantalPadding")]
		public virtual int HorizantalPadding {
			get { return _HorizantalPadding; }
			set {
				this._HorizantalPadding = value;
				this.IsHorizantalPaddingNull = false;
			}
		}
		public bool IsHorizantalPaddingNull = true;
		#endregion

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

		#region LabelName

		/// <summary>
		/// Summary for LabelName
		/// </summary>
		[XmlElement(ElementName="LabelName")]
		public virtual string LabelName {
			get { return _LabelName; }
			set {
				this._LabelName = value;
				this.IsLabelNameNull = false;
			}
		}
		protected string _LabelName = "";
		public bool IsLabelNameNull = true;
		#endregion

		#region VerticalPadding

		protected int _VerticalPadding;
		/// <summary>
		/// Summary for VerticalPadding
		/// </summary>
		[XmlElement(ElementName="VerticalPadding")]
		public virtual int VerticalPadding {
			get { return _VerticalPadding; }
			set {
				this._VerticalPadding = value;
				this.IsVerticalPaddingNull = false;
			}
		}
		public bool IsVerticalPaddingNull = true;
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

        /// <summary>
        /// Has no null flag and no setter logic; it stays null until assigned.
        /// LabelDAO.MapToLabelEntity fills it ordered by section id, and LabelDAO.Save and Update
        /// never read it.
        /// </summary>
        public IList<LabelSectionEntity> LabelSectionByLabelID { get; set; }
    }
}
