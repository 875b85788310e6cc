/*
 * A holder for three string values, a label name, a sort value and a position, exposed through
 * auto-properties.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 保存按钮的类
    /// </summary>
    public class LablePage
    {
        private string m_LableName;
        private string m_Sort;
        private string m_Position;
        public string LableName { get; set; }
        public string Sort { get; set; }
        public string Position { get; set; }
    }
}
