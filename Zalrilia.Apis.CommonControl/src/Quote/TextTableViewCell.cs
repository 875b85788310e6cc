using System.Drawing;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>One text cell of a TextTableView row, with an optional border.</summary>
    public class TextTableViewCell
    {
        private readonly TextTableView.CellBorder m_Border = new TextTableView.CellBorder();

        public string Text { get; set; }

        public TextTableView.CellBorder Border
        {
            get { return m_Border; }
        }
    }
}
