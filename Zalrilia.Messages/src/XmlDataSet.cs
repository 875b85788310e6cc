/*
 * Holds tables of rows of typed fields and turns them into XML text and back. ToXml walks the
 * tables, rows and fields in list order and writes each field's Text with its Type name. Parse
 * rebuilds the same nesting and stores each field's text as its Value, so a value that was a
 * number or an array comes back as a string. MessageDataResolver uses these two methods to carry a
 * data set as a datagram payload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Zalrilia.Messages
{
    /// <summary>
    /// Tables of rows of fields, written as
    /// &lt;DataSet&gt;&lt;Table Name=".."&gt;&lt;Row&gt;&lt;Field Name=".." Type="Char|String|Short"&gt;text&lt;/Field&gt;..
    /// and read back by Parse (values come back as text).
    /// </summary>
    public class XmlDataSet : List<XmlDataTable>
    {
        public XmlDataSet()
        {
        }

        /// <summary>A data set holding one table, named "Table", with this one row.</summary>
        public XmlDataSet(XmlDataRow row)
        {
            XmlDataTable table = new XmlDataTable("Table");
            // A null row still gives one table, which has no rows.
            if (row != null) table.Add(row);
            Add(table);
        }

        /// <summary>The first row of the first table, or null.</summary>
        public XmlDataRow FirstRow
        {
            get { return Count > 0 && this[0].Count > 0 ? this[0][0] : null; }
        }

        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            // With no XML declaration, the text starts at DataSet. Entitize writes carriage
            // returns as entities, so Parse gets them back.
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, NewLineHandling = NewLineHandling.Entitize };
            using (XmlWriter w = XmlWriter.Create(sb, settings))
            {
                w.WriteStartElement("DataSet");
                foreach (XmlDataTable table in this)
                {
                    w.WriteStartElement("Table");
                    // A null table name is written, and parsed back, as an empty string.
                    w.WriteAttributeString("Name", table.Name ?? string.Empty);
                    foreach (XmlDataRow row in table)
                    {
                        w.WriteStartElement("Row");
                        foreach (XmlFieldValue f in row)
                        {
                            w.WriteStartElement("Field");
                            w.WriteAttributeString("Name", f.Name);
                            w.WriteAttributeString("Type", f.Type.ToString());
                            w.WriteString(f.Text);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return ToXml();
        }

        public static XmlDataSet Parse(string xml)
        {
            // Keeps field text that is only whitespace, which would otherwise be dropped on load.
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            XmlDataSet ds = new XmlDataSet();
            // Only child elements named Table, Row and Field are read, and other elements are
            // ignored. A Type name that is not in FieldValueType makes Enum.Parse throw.
            foreach (XmlElement t in doc.DocumentElement.SelectNodes("Table"))
            {
                XmlDataTable table = new XmlDataTable(t.GetAttribute("Name"));
                foreach (XmlElement r in t.SelectNodes("Row"))
                {
                    XmlDataRow row = new XmlDataRow();
                    foreach (XmlElement f in r.SelectNodes("Field"))
                        row.Add(new XmlFieldValue(f.GetAttribute("Name"),
                            (FieldValueType)Enum.Parse(typeof(FieldValueType), f.GetAttribute("Type")), f.InnerText));
                    table.Add(row);
                }
                ds.Add(table);
            }
            return ds;
        }
    }
}
