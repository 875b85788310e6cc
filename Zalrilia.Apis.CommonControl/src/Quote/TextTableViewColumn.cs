namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>A TextTableView column: the look of its cells and of its header.</summary>
    public class TextTableViewColumn
    {
        private readonly TextTableView.TextAppearance m_Appearance = new TextTableView.TextAppearance();
        private readonly TextTableView.TextCaption m_Header = new TextTableView.TextCaption();

        public TextTableView.TextAppearance Appearance
        {
            get { return m_Appearance; }
        }

        public TextTableView.TextCaption Header
        {
            get { return m_Header; }
        }
    }
}
