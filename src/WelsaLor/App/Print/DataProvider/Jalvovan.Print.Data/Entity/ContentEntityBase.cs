using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
	/// <summary>
	/// EntityBase of Content related to [Content] table in SQL.
	/// </summary>
	[Serializable()]
	public abstract class ContentEntityBase {

		#region Constructors
		/// <summary>
		/// Each property pairs with a public IsXNull flag that starts true and is cleared by the
		/// setter, whatever value is assigned.
		/// </summary>
		protected ContentEntityBase() : base() {}
		#endregion

		#region Properties
		#region BackColor

		/// <summary>
		/// Summary for BackColor
		/// </summary>
		[XmlElement(ElementName="BackColor")]
		public virtual string BackColor {
			get { return _BackColor; }
			set {
				this._BackColor = value;
				this.IsBackColorNull = false;
			}
		}
		protected string _BackColor = "";
		public bool IsBackColorNull = true;
		#endregion

		#region BrandID

		/// <summary>
		/// BrandID and ColumnTypeID default to 0 until set; their null flags are the only way to
		/// tell a missing reference from id 0.
		/// </summary>
		protected int _BrandID;
		/// <summary>
		/// Summary for BrandID
		/// </summary>
		[XmlElement(ElementName="BrandID")]
		public virtual int BrandID {
			get { return _BrandID; }
			set {
				this._BrandID = value;
				this.IsBrandIDNull = false;
			}
		}
		public bool IsBrandIDNull = true;
		#endregion

		#region ColumnTypeID

		protected int _ColumnTypeID;
		/// <summary>
		/// Summary for ColumnTypeID
		/// </summary>
		[XmlElement(ElementName="ColumnTypeID")]
		public virtual int ColumnTypeID {
			get { return _ColumnTypeID; }
			set {
				this._ColumnTypeID = value;
				this.IsColumnTypeIDNull = false;
			}
		}
		public bool IsColumnTypeIDNull = true;
		#endregion

		#region Content

		/// <summary>
		/// Summary for Content
		/// </summary>
		[XmlElement(ElementName="Content")]
		public virtual string Content {
			get { return _Content; }
			set {
				this._Content = value;
				this.IsContentNull = false;
			}
		}
		protected string _Content = "";
		public bool IsContentNull = true;
		#endregion

		#region ContentID

		protected int _ContentID;
		/// <summary>
		/// Summary for ContentID
		/// </summary>
		[XmlElement(ElementName="ContentID")]
		public virtual int ContentID {
			get { return _ContentID; }
			set {
				this._ContentID = value;
				this.IsContentIDNull = false;
			}
		}
		public bool IsContentIDNull = true;
		#endregion

		#region Custom

		/// <summary>
		/// Custom reads false until set; IsCustomNull separates "not assigned" from an explicit
		/// false.
		/// </summary>
		protected bool _Custom;
		/// <summary>
		/// Summary for Custom
		/// </summary>
		[XmlElement(ElementName="Custom")]
		public virtual bool Custom {
			get { return _Custom; }
			set {
				this._Custom = value;
				this.IsCustomNull = false;
			}
		}
		public bool IsCustomNull = true;
		#endregion

		#region Description

		/// <summary>
		/// Summary for Description
		/// </summary>
		[XmlElement(ElementName="Description")]
		public virtual string Description {
			get { return _Description; }
			set {
				this._Description = value;
				this.IsDescriptionNull = false;
			}
		}
		protected string _Description = "";
		public bool IsDescriptionNull = true;
		#endregion

		#region ForeColor

		/// <summary>
		/// Summary for ForeColor
		/// </summary>
		[XmlElement(ElementName="ForeColor")]
		public virtual string ForeColor {
			get { return _ForeColor; }
			set {
				this._ForeColor = value;
				this.IsForeColorNull = false;
			}
		}
		protected string _ForeColor = "";
		public bool IsForeColorNull = true;
		#endregion

		#region TextEffect

		/// <summary>
		/// Summary for TextEffect
		/// </summary>
		[XmlElement(ElementName="TextEffect")]
		public virtual string TextEffect {
			get { return _TextEffect; }
			set {
				this._TextEffect = value;
				this.IsTextEffectNull = false;
			}
		}
		protected string _TextEffect = "";
		public bool IsTextEffectNull = true;
		#endregion

		#region Owner

		/// <summary>
		/// Unlike the other string fields, _Owner has no initializer. Owner therefore reads null,
		/// not an empty string, until it is set.
		/// </summary>
		protected string _Owner;
		/// <summary>
		/// Summary for Owner
		/// </summary>
		[XmlElement(ElementName="Owner")]
		public virtual string Owner {
			get { return _Owner; }
			set {
				this._Owner = value;
				this.IsOwnerNull = false;
			}
		}
		public bool IsOwnerNull = true;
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
