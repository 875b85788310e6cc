using System.Collections.Generic;

namespace Zalrilia.Messages
{
    /// <summary>A row of fields, in the order they were added.</summary>
    public class XmlDataRow : List<XmlFieldValue>
    {
        /// <summary>The text of the named field, or null when the row has no such field.</summary>
        public string this[string name]
        {
            get
            {
                XmlFieldValue f = Find(x => x.Name == name);
                return f == null ? null : f.Text;
            }
        }
    }
}
