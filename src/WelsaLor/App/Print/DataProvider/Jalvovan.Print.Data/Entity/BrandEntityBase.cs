using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
	/// <summary>
	/// EntityBase of Brand related to [Brand] table in SQL.
	/// </summary>
	[Serializable()]
	public abstract class BrandEntityBase {

		#region Constructors
		protected BrandEntityBase() : base() {}
		#endregion

		#region Properties
		#region BrandID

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
		/// <summary>
		/// Stays true until the setter runs. A BrandID of 0 therefore cannot tell an unset id from
		/// a real zero; check this flag instead.
		/// </summary>
		public bool IsBrandIDNull = true;
		#endregion

		#region BrandName

		/// <summary>
		/// Summary for BrandName
		/// </summary>
		[XmlElement(ElementName="BrandName")]
		public virtual string BrandName {
			get { return _BrandName; }
			set {
				this._BrandName = value;
				this.IsBrandNameNull = false;
			}
		}
		/// <summary>
		/// Reads return an empty string before any set, while IsBrandNameNull stays true. Assigning
		/// null still clears the flag.
		/// </summary>
		protected string _BrandName = "";
		public bool IsBrandNameNull = true;
		#endregion

		#region Code

		/// <summary>
		/// Summary for Code
		/// </summary>
		[XmlElement(ElementName="Code")]
		public virtual string Code {
			get { return _Code; }
			set {
				this._Code = value;
				this.IsCodeNull = false;
			}
		}
		protected string _Code = "";
		public bool IsCodeNull = true;
		#endregion

		#region Default

		protected bool _Default;
		/// <summary>
		/// Summary for Default
		/// </summary>
		[XmlElement(ElementName="Default")]
		public virtual bool Default {
			get { return _Default; }
			set {
				this._Default = value;
				this.IsDefaultNull = false;
			}
		}
		/// <summary>
		/// Default reads false until set; only this flag tells an unset value from an explicit
		/// false.
		/// </summary>
		public bool IsDefaultNull = true;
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
