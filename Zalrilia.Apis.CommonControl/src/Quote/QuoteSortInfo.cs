using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// One sort request of a QuoteGrid: the column, the order and the rows to sort. The host
    /// (SortManager) collects a sort value per goods and calls Sort, which reorders Rows and hands
    /// them back to the grid.
    /// </summary>
    public class QuoteSortInfo
    {
        private readonly QuoteGrid m_Grid;

        public QuoteSortInfo(QuoteGrid grid)
        {
            m_Grid = grid;
        }

        /// <summary>The rows before any sort, for clearing the sort.</summary>
        public DataRow[] BaseRows { get; set; }
        /// <summary>The rows to sort; after Sort, the sorted rows.</summary>
        public DataRow[] Rows { get; set; }
        public GridColumn Column { get; set; }
        public string Filter { get; set; }
        public ColumnSortOrder Order { get; set; }
        public bool Sorting { get; set; }
        public DateTime Time { get; set; }

        /// <summary>
        /// Orders the goods by their sequence's Basis (numbers by value, other values as text;
        /// goods without a value go last) in Order's direction, then shows them in the grid.
        /// With no Rows, the rows come from table in sequence order.
        /// </summary>
        public void Sort(List<QuoteSequence> sequences, DataTable table)
        {
            if (sequences == null)
            {
                return;
            }
            Dictionary<string, object> basis = new Dictionary<string, object>();
            foreach (QuoteSequence s in sequences)
            {
                if (s != null)
                {
                    basis[Key(s.ExchangeCode, s.GoodsCode)] = s.Basis;
                }
            }
            List<DataRow> rows = new List<DataRow>();
            if (Rows != null)
            {
                foreach (DataRow r in Rows)
                {
                    if (r != null) rows.Add(r);
                }
            }
            else if (table != null)
            {
                foreach (DataRow r in table.Rows)
                {
                    if (basis.ContainsKey(Key(r["Exchange"], r["SecCode"]))) rows.Add(r);
                }
            }
            int sign = Order == ColumnSortOrder.Ascending ? 1 : -1;
            List<KeyValuePair<int, DataRow>> indexed = new List<KeyValuePair<int, DataRow>>();
            for (int i = 0; i < rows.Count; i++)
            {
                indexed.Add(new KeyValuePair<int, DataRow>(i, rows[i]));
            }
            indexed.Sort(delegate(KeyValuePair<int, DataRow> a, KeyValuePair<int, DataRow> b)
            {
                object va, vb;
                basis.TryGetValue(Key(a.Value["Exchange"], a.Value["SecCode"]), out va);
                basis.TryGetValue(Key(b.Value["Exchange"], b.Value["SecCode"]), out vb);
                bool na = IsEmpty(va), nb = IsEmpty(vb);
                int c;
                if (na || nb)
                {
                    c = na == nb ? 0 : (na ? 1 : -1);
                }
                else
                {
                    c = sign * Compare(va, vb);
                }
                // Equal values keep their previous order.
                return c != 0 ? c : a.Key.CompareTo(b.Key);
            });
            DataRow[] sorted = new DataRow[indexed.Count];
            for (int i = 0; i < sorted.Length; i++)
            {
                sorted[i] = indexed[i].Value;
            }
            Rows = sorted;
            if (m_Grid != null && !m_Grid.IsDisposed)
            {
                if (m_Grid.IsHandleCreated && m_Grid.InvokeRequired)
                {
                    m_Grid.BeginInvoke(new MethodInvoker(m_Grid.ApplySort));
                }
                else
                {
                    m_Grid.ApplySort();
                }
            }
        }

        private static string Key(object exchange, object code)
        {
            return (string.Empty + exchange).Trim() + "|" + (string.Empty + code).Trim();
        }

        private static bool IsEmpty(object v)
        {
            return v == null || v == DBNull.Value;
        }

        private static int Compare(object a, object b)
        {
            decimal da, db;
            if (TryNumber(a, out da) && TryNumber(b, out db))
            {
                return da.CompareTo(db);
            }
            return string.CompareOrdinal(a.ToString(), b.ToString());
        }

        private static bool TryNumber(object v, out decimal d)
        {
            d = 0;
            if (v is string || !(v is IConvertible))
            {
                return decimal.TryParse(v as string, out d);
            }
            try
            {
                d = Convert.ToDecimal(v);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
