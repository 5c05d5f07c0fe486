/*
 * Entity for a named label with padding and height; its constructor starts LabelSections as an
 * empty HashSet so sections can be added without a null check.
 */
namespace EFDataProvider
{
    using System.Collections.Generic;
    
    public class Label
    {
        public Label()
        {
            this.LabelSections = new HashSet<LabelSection>();
        }
    
        public int Id { get; set; }
        public string LabelName { get; set; }
        public int HorizontalPadding { get; set; }
        public int VerticalPadding { get; set; }
        public int Height { get; set; }
    
        public virtual ICollection<LabelSection> LabelSections { get; set; }
    }
}
