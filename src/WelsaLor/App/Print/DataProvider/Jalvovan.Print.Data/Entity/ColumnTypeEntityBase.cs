using System;
using System.Xml.Serialization;

namespace Jalvovan.Print.Data
{
	/// <summary>
	/// EntityBase of ColumnType related to [ColumnType] table in SQL.
	/// </summary>
	[Serializable()]
	public abstract class ColumnTypeEntityBase {

		#region Constructors
		/// <summary>
		/// Every property pairs with a public IsXNull field. The field starts true and is cleared
		/// only by that property's setter, even when the value set is null, empty or zero.
		/// </summary>
		protected ColumnTypeEntityBase() : base() {}
		#endregion

		#region Properties
		#region ColumnType

		/// <summary>
		/// Summary for ColumnType
		/// </summary>
		[XmlElement(ElementName="ColumnType")]
		public virtual string ColumnType {
			get { return _ColumnType; }
			set {
				this._ColumnType = value;
				this.IsColumnTypeNull = false;
			}
		}
		/// <summary>
		/// Reads as an empty string until set; use the null flag, not the value, to tell whether
		/// anything was assigned.
		/// </summary>
		protected string _ColumnType = "";
		public bool IsColumnTypeNull = true;
		#endregion

		#region ColumnTypeID

		/// <summary>
		/// Defaults to 0; IsColumnTypeIDNull is what separates an unset id from a zero id.
		/// </summary>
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

		#region ContentEffect

		/// <summary>
		/// Summary for ContentEffect
		/// </summary>
		[XmlElement(ElementName="ContentEffect")]
		public virtual string ContentEffect {
			get { return _ContentEffect; }
			set {
				this._ContentEffect = value;
				this.IsContentEffectNull = false;
			}
		}
		protected string _ContentEffect = "";
		public bool IsContentEffectNull = true;
		#endregion

		#region MaxColumnWidth

		/// <summary>
		/// The column and content width limits are four independent values; setting one does not
		/// check or adjust its Min or Max partner.
		/// </summary>
		protected int _MaxColumnWidth;
		/// <summary>
		/// Summary for MaxColumnWidth
		/// </summary>
		[XmlElement(ElementName="MaxColumnWidth")]
		public virtual int MaxColumnWidth {
			get { return _MaxColumnWidth; }
			set {
				this._MaxColumnWidth = value;
				this.IsMaxColumnWidthNull = false;
			}
		}
		public bool IsMaxColumnWidthNull = true;
		#endregion

		#region MaxContentWidth

		protected int _MaxContentWidth;
		/// <summary>
		/// Summary for MaxContentWidth
		/// </summary>
		[XmlElement(ElementName="MaxContentWidth")]
		public virtual int MaxContentWidth {
			get { return _MaxContentWidth; }
			set {
				this._MaxContentWidth = value;
				this.IsMaxContentWidthNull = false;
			}
		}
		public bool IsMaxContentWidthNull = true;
		#endregion

		#region MinColumnWidth

		protected int _MinColumnWidth;
		/// <summary>
		/// Summary for MinColumnWidth
		/// </summary>
		[XmlElement(ElementName="MinColumnWidth")]
		public virtual int MinColumnWidth {
			get { return _MinColumnWidth; }
			set {
				this._MinColumnWidth = value;
				this.IsMinColumnWidthNull = false;
			}
		}
		public bool IsMinColumnWidthNull = true;
		#endregion

		#region MinContentWidth

		/// <summary>
		/// Defaults to 0 like the other widths, so an unset minimum reads the same as a real zero
		/// unless IsMinContentWidthNull is checked.
		/// </summary>
		protected int _MinContentWidth;
		/// <summary>
		/// Summary for MinContentWidth
		/// </summary>
		[XmlElement(ElementName="MinContentWidth")]
		public virtual int MinContentWidth {
			get { return _MinContentWidth; }
			set {
				this._MinContentWidth = value;
				this.IsMinContentWidthNull = false;
			}
		}
		public bool IsMinContentWidthNull = true;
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
