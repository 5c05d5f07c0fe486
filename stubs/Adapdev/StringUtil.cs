// Stand-in for Adapdev.NET (Adapdev.Text.StringUtil), an outside library that NuGet doesn't serve.
// It holds only the member the entities call.
using System.Linq;

namespace Adapdev.Text
{
    public class StringUtil
    {
        /// <summary>
        /// The object's public properties, each name with its value, in one line of text.
        /// </summary>
        public static string ToString(object o)
        {
            return string.Join(" ", o.GetType().GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => p.Name + "=" + p.GetValue(o, null)));
        }
    }
}
