namespace Zalrilia.Messages
{
    /// <summary>域值类型 (kept as text in the XML; the type tells the reader how to take it)</summary>
    public enum FieldValueType { Char, String, Short }
}
