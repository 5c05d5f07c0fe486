/*
 * Entity naming one section effect; LabelSections starts as an empty HashSet and collects the
 * label sections that use this effect.
 */
namespace EFDataProvider
{
    using System.Collections.Generic;
    
    public class SectionEffect
    {
        public SectionEffect()
        {
            this.LabelSections = new HashSet<LabelSection>();
        }
    
        public int Id { get; set; }
        public string Effect { get; set; }
    
        public virtual ICollection<LabelSection> LabelSections { get; set; }
    }
}
