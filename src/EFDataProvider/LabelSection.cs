/*
 * Entity for one section of a label, with a width, tied by LabelId and SectionEffectId to its
 * parent Label and its SectionEffect.
 */
namespace EFDataProvider
{
    public class LabelSection
    {
        public int Id { get; set; }
        public string Section { get; set; }
        public int Width { get; set; }
        public int LabelId { get; set; }
        public int SectionEffectId { get; set; }
    
        public virtual Label Label { get; set; }
        public virtual SectionEffect SectionEffect { get; set; }
    }
}
