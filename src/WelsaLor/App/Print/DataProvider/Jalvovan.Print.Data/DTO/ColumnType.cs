/*
 * Holds a column type's description, content width bounds and effect text; the constructor starts
 * Contents as an empty HashSet, so a new instance never has it null.
 */
using System.Collections.Generic;

namespace EFDataProvider
{
    public class ColumnType
    {
        public ColumnType()
        {
            this.Contents = new HashSet<Content>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public int MinContentWidth { get; set; }
        public int MaxContentWidth { get; set; }
        public string ContentEffect { get; set; }

        public virtual ICollection<Content> Contents { get; set; }
    }
}
