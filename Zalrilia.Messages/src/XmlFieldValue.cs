using System;
using System.Globalization;

namespace Zalrilia.Messages
{
    /// <summary>One named field of a row: name, value type and value.</summary>
    public class XmlFieldValue
    {
        public XmlFieldValue(string name, FieldValueType type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; set; }
        public FieldValueType Type { get; set; }
        public object Value { get; set; }

        /// <summary>The value as it goes on the wire: invariant text, arrays joined by ','.</summary>
        public string Text
        {
            get
            {
                if (Value == null) return string.Empty;
                if (Value is string) return (string)Value;
                var items = Value as System.Collections.IEnumerable;
                if (items != null)
                {
                    var parts = new System.Collections.Generic.List<string>();
                    foreach (object o in items) parts.Add(Convert.ToString(o, CultureInfo.InvariantCulture));
                    return string.Join(",", parts);
                }
                return Convert.ToString(Value, CultureInfo.InvariantCulture);
            }
        }
    }
}
