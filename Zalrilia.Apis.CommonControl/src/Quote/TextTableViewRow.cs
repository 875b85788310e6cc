using System.Collections.ObjectModel;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>A TextTableView row: one cell per column and a height in pixels.</summary>
    public class TextTableViewRow
    {
        private readonly Collection<TextTableViewCell> m_Cells = new Collection<TextTableViewCell>();
        private int m_Height = 20;

        public Collection<TextTableViewCell> Cells
        {
            get { return m_Cells; }
        }

        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
    }
}
