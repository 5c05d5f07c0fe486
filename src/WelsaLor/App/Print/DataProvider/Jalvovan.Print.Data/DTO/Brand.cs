/*
 * Holds a brand's id, name and default flag; the constructor starts Contents as an empty HashSet,
 * so a new instance never has it null.
 */
using System.Collections.Generic;

namespace EFDataProvider
{
    public class Brand
    {
        public Brand()
        {
            this.Contents = new HashSet<Content>();
        }
    
        public int Id { get; set; }
        public string BrandName { get; set; }
        public bool IsDefault { get; set; }
    
        public virtual ICollection<Content> Contents { get; set; }
    }
}
