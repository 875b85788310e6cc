/*
 * A list of rows with a Name, which ToXml writes as the Table element's Name attribute.
 */
using System.Collections.Generic;

namespace Zalrilia.Messages
{
    /// <summary>A named table of rows.</summary>
    public class XmlDataTable : List<XmlDataRow>
    {
        public XmlDataTable(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
