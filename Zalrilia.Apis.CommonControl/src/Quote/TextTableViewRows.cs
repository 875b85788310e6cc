/*
 * Keeps a table view's row list and asks the owning view to lay itself out again after each
 * insert, single removal or clear, so the layout follows the rows.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>The rows of a TextTableView; adding or removing one re-lays the table out.</summary>
    public class TextTableViewRows : Collection<TextTableViewRow>
    {
        private readonly TextTableView m_Owner;

        public TextTableViewRows(TextTableView owner)
        {
            m_Owner = owner;
        }

        protected override void InsertItem(int index, TextTableViewRow item)
        {
            // The base insert runs first, so the relayout already sees the new row.
            base.InsertItem(index, item);
            m_Owner.RelayoutTable();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_Owner.RelayoutTable();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_Owner.RelayoutTable();
        }
    }
}
