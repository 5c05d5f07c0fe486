/*
 * Entity row for one piece of label content, with colour and text effect settings, linked by
 * BrandId and ColumnTypeId to its Brand and ColumnType navigation properties.
 */
namespace EFDataProvider
{
    public class Content
    {
        public int Id { get; set; }
        public string ContentString { get; set; }
        public string Description { get; set; }
        public string ForeColor { get; set; }
        public string BackColor { get; set; }
        public string TextEffect { get; set; }
        public bool IsCustom { get; set; }
        public int ColumnTypeId { get; set; }
        public int BrandId { get; set; }
        public string Owner { get; set; }
    
        public virtual Brand Brand { get; set; }
        public virtual ColumnType ColumnType { get; set; }
    }
}
