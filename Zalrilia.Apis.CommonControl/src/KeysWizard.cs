/*
 * Pops up a small search box for a key typed in a view, matches the text against rows of the
 * shared KeysWizardData table, and returns the chosen row as a KeysWizardResult. Each ShowDialog
 * overload ends in the six-argument one, which builds a WizardForm, places it, seeds it with the
 * pressed character and runs it modally. Every text change in the form calls Search, which copies
 * the rows while holding SyncObj and then the table's own lock, and ranks them after releasing
 * both. RebuildCustomPlate and RebuildIndicator each replace one type of row through Rebuild,
 * which takes the same two locks and creates the table if it does not exist yet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 键盘精灵：在视图里键入代码、简拼或名称时弹出小框，列出相符的商品、板块、指标或周期，回车选定。
    /// 数据来自内存表 Caches KeysWizardData（CacheManager 建商品与周期行，这里补板块与指标行）。
    /// </summary>
    public static class KeysWizard
    {
        /// <summary>更换键盘精灵表时用的锁</summary>
        public static readonly object SyncObj = new object();

        /// <summary>
        /// Caps the rows Search returns after ranking, so the list shows at most the 60 best
        /// matches.
        /// </summary>
        const int MaxItems = 60;

        public static KeysWizardResult ShowDialog(IWin32Window owner, KeyPressEventArgs e, KeysWizardFilters filters)
        {
            // With these defaults the box sits at the bottom-right of the owner's client area,
            // uses dock style Bottom and applies no goods filter.
            return ShowDialog(owner, e, filters, DefaultLocation(owner), KeysWizardInputBoxDockStyle.Bottom, null);
        }

        public static KeysWizardResult ShowDialog(IWin32Window owner, KeyPressEventArgs e, KeysWizardFilters filters, Point location)
        {
            return ShowDialog(owner, e, filters, location, KeysWizardInputBoxDockStyle.Bottom, null);
        }

        public static KeysWizardResult ShowDialog(IWin32Window owner, KeyPressEventArgs e, KeysWizardFilters filters, Point location, KeysWizardInputBoxDockStyle dockStyle)
        {
            return ShowDialog(owner, e, filters, location, dockStyle, null);
        }

        /// <summary>
        /// 以按下的键为初始输入弹出精灵；goodsFilter 为商品行的附加表达式（如 "Value=81" 只列交易所 81）
        /// </summary>
        public static KeysWizardResult ShowDialog(IWin32Window owner, KeyPressEventArgs e, KeysWizardFilters filters, Point location, KeysWizardInputBoxDockStyle dockStyle, string goodsFilter)
        {
            // A control character such as Backspace or Enter opens the box empty, and any other
            // key becomes its first input. Marking the key as handled stops the owner from also
            // processing it.
            string input = e == null || char.IsControl(e.KeyChar) ? string.Empty : e.KeyChar.ToString();
            if (e != null) e.Handled = true;
            using (WizardForm form = new WizardForm(filters, goodsFilter))
            {
                form.Place(location, dockStyle);
                form.SetInput(input);
                // A result is returned only when the dialog ends with OK and a row is selected.
                // Esc, closing the box or an empty list all return the shared Empty result, whose
                // HasResult is false.
                if (form.ShowDialog(owner) == DialogResult.OK && form.Selected != null)
                    return ToResult(form.Selected, filters);
            }
            return KeysWizardResult.Empty;
        }

        static Point DefaultLocation(IWin32Window owner)
        {
            Control control = owner as Control;
            // When the owner is not a control, the box opens at the mouse pointer.
            if (control == null) return Cursor.Position;
            Rectangle r = control.RectangleToScreen(control.ClientRectangle);
            // Aligns the box's 260-pixel width with the right edge of the owner's client area and
            // places it just below. Place later pulls it back onto the screen if it would run off.
            return new Point(r.Right - WizardForm.BoxSize.Width, r.Bottom);
        }

        /// <summary>
        /// 键盘精灵表里与输入相符的行：代码（输入码或商品代码）与简拼以输入开头，或名称含输入；
        /// 代码完全相同者在前，其次代码、简拼、名称相符者，各按代码排列。
        /// </summary>
        internal static DataRow[] Search(string input, KeysWizardFilters filters, string goodsFilter)
        {
            // Blank or whitespace-only input lists nothing, and so does a missing table.
            input = (input ?? string.Empty).Trim();
            DataTable table = Caches.MemoryData[MemoryCacheType.KeysWizardData];
            if (input.Length == 0 || table == null) return new DataRow[0];
            List<int> types = new List<int>();
            // Maps each filter flag to a row type; the Alias flag selects the Cycle rows.
            if ((filters & KeysWizardFilters.Goods) != 0) types.Add((int)WizardType.Goods);
            if ((filters & KeysWizardFilters.Plate) != 0) types.Add((int)WizardType.Plate);
            if ((filters & KeysWizardFilters.Indicator) != 0) types.Add((int)WizardType.Indicator);
            if ((filters & KeysWizardFilters.Alias) != 0) types.Add((int)WizardType.Cycle);
            HashSet<DataRow> allowed = null;
            DataRow[] rows;
            lock (SyncObj)
            {
                lock (table)
                {
                    // goodsFilter is joined into a DataTable.Select expression that is limited to
                    // Goods rows. The rows it returns become the only Goods rows allowed through;
                    // rows of other types are not affected by it.
                    if (!string.IsNullOrEmpty(goodsFilter))
                        allowed = new HashSet<DataRow>(table.Select("Type=" + (int)WizardType.Goods + " And (" + goodsFilter + ")"));
                    // The rows are copied to an array while both locks are held, so Rebuild cannot
                    // change the set of rows while it is being taken.
                    rows = table.Select().Where(r => r.RowState != DataRowState.Deleted).ToArray();
                }
            }
            var ranked = new List<KeyValuePair<int, DataRow>>();
            foreach (DataRow row in rows)
            {
                // A null Type becomes -1, which no filter includes, so such rows are never listed.
                int type = row["Type"] == DBNull.Value ? -1 : Convert.ToInt32(row["Type"]);
                if (!types.Contains(type)) continue;
                if (type == (int)WizardType.Goods && allowed != null && !allowed.Contains(row)) continue;
                int rank = Rank(row, input);
                if (rank >= 0) ranked.Add(new KeyValuePair<int, DataRow>(rank, row));
            }
            // Sorts by rank, then by display code ignoring case. For example, input "60" gives
            // rank 0 to a row coded "60" and rank 1 to a row coded "600", so "60" is listed first.
            return ranked.OrderBy(p => p.Key).ThenBy(p => Code(p.Value), StringComparer.OrdinalIgnoreCase)
                .Take(MaxItems).Select(p => p.Value).ToArray();
        }

        static string Code(DataRow row)
        {
            // Shows ChooseCode when it has text, and Value2 otherwise.
            string code = string.Empty + row["ChooseCode"];
            return code.Length > 0 ? code : string.Empty + row["Value2"];
        }

        static int Rank(DataRow row, string input)
        {
            // Tries both ChooseCode and Value2. Ranks are 0 for an exact code match, 1 for a code
            // prefix, 2 for a Spell prefix, 3 for a name containing the input anywhere, and -1 for
            // no match, all ignoring case. For example, input "ma" against the indicator row
            // "MACD" gets rank 1 from its code.
            string[] codes = { (string.Empty + row["ChooseCode"]).Trim(), (string.Empty + row["Value2"]).Trim() };
            if (codes.Any(c => c.Length > 0 && string.Equals(c, input, StringComparison.OrdinalIgnoreCase))) return 0;
            if (codes.Any(c => c.StartsWith(input, StringComparison.OrdinalIgnoreCase))) return 1;
            if ((string.Empty + row["Spell"]).Trim().StartsWith(input, StringComparison.OrdinalIgnoreCase)) return 2;
            if ((string.Empty + row["Name"]).IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0) return 3;
            return -1;
        }

        static KeysWizardResult ToResult(DataRow row, KeysWizardFilters filters)
        {
            KeysWizardFilters type;
            // Any Type other than Plate, Indicator or Cycle is reported as Goods. Search never
            // returns rows without a Type, so the conversion always has a value.
            switch ((WizardType)Convert.ToInt32(row["Type"]))
            {
                case WizardType.Plate: type = KeysWizardFilters.Plate; break;
                case WizardType.Indicator: type = KeysWizardFilters.Indicator; break;
                case WizardType.Cycle: type = KeysWizardFilters.Alias; break;
                default: type = KeysWizardFilters.Goods; break;
            }
            // Both values are trimmed text. For Plate and Indicator rows added through AddRow,
            // Value2 is empty because AddRow never sets it.
            return new KeysWizardResult(type, (string.Empty + row["Value"]).Trim(), (string.Empty + row["Value2"]).Trim());
        }

        /// <summary>
        /// 按当前自定义板块重建精灵表里的板块行
        /// </summary>
        public static void RebuildCustomPlate()
        {
            // With no custom plates, the old Plate rows are still removed and none are added.
            Rebuild(WizardType.Plate, table =>
            {
                if (QuoteCategoryManager.CustomPlate == null) return;
                foreach (Plate plate in QuoteCategoryManager.CustomPlate)
                    AddRow(table, WizardType.Plate, plate.Code, plate.Code, plate.Name, "板块");
            });
        }

        /// <summary>
        /// 重建精灵表里的技术指标行（指标名即输入码，如 MACD、KDJ）
        /// </summary>
        public static void RebuildIndicator()
        {
            Rebuild(WizardType.Indicator, table =>
            {
                // Every IndexType value except None and KLine becomes a row. Its Value is the
                // enum's integer, and its code and name are the enum name without the INDEX_TYPE_
                // prefix.
                foreach (IndexType index in Enum.GetValues(typeof(IndexType)))
                {
                    if (index == IndexType.None || index == IndexType.KLine) continue;
                    string name = index.ToString().Replace("INDEX_TYPE_", string.Empty);
                    AddRow(table, WizardType.Indicator, ((int)index).ToString(), name, name, "指标");
                }
            });
        }

        static void Rebuild(WizardType type, Action<DataTable> fill)
        {
            // SyncObj is taken first and the table lock second, the same order Search uses.
            lock (SyncObj)
            {
                DataTable table = Caches.MemoryData[MemoryCacheType.KeysWizardData];
                if (table == null)
                {
                    table = new DataTable();
                    table.Columns.AddRange(Caches.InitKeysWizardColumn());
                    Caches.Add(MemoryCacheType.KeysWizardData, table);
                }
                lock (table)
                {
                    // Old rows of this type are only marked as deleted. AcceptChanges then removes
                    // them and commits the new rows in one step, while rows of other types stay as
                    // they are.
                    foreach (DataRow row in table.Select("Type=" + (int)type)) row.Delete();
                    fill(table);
                    table.AcceptChanges();
                }
            }
        }

        static void AddRow(DataTable table, WizardType type, string value, string code, string name, string remark)
        {
            DataRow row = table.NewRow();
            row["Value"] = value;
            row["ChooseCode"] = code;
            row["Name"] = name;
            row["Remark"] = remark;
            // Spell is computed from the name by ConvertHelper, and Rank matches it as a prefix
            // for rank 2.
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(name);
            row["Type"] = (int)type;
            table.Rows.Add(row);
        }

        /// <summary>
        /// 精灵小框：上为输入框，下为相符项列表；上下键移动，回车或双击选定，Esc 取消
        /// </summary>
        sealed class WizardForm : Form
        {
            /// <summary>
            /// Fixed client size of the box; DefaultLocation also uses its width.
            /// </summary>
            internal static readonly Size BoxSize = new Size(260, 240);
            readonly TextBox m_Input = new TextBox();
            readonly ListView m_List = new ListView();
            readonly KeysWizardFilters m_Filters;
            readonly string m_GoodsFilter;
            /// <summary>
            /// Holds the rows behind the list items in the same order, so a list index picks the
            /// matching row in Choose.
            /// </summary>
            DataRow[] m_Rows = new DataRow[0];

            public WizardForm(KeysWizardFilters filters, string goodsFilter)
            {
                m_Filters = filters;
                m_GoodsFilter = goodsFilter;
                Text = "键盘精灵";
                FormBorderStyle = FormBorderStyle.FixedToolWindow;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                // KeyPreview lets the form handle arrow keys, Enter and Esc while the input box
                // has focus.
                KeyPreview = true;
                ClientSize = BoxSize;
                m_Input.Dock = DockStyle.Top;
                m_List.Dock = DockStyle.Fill;
                m_List.View = View.Details;
                m_List.FullRowSelect = true;
                m_List.HideSelection = false;
                m_List.MultiSelect = false;
                m_List.HeaderStyle = ColumnHeaderStyle.None;
                m_List.Columns.Add("代码", 70);
                m_List.Columns.Add("名称", 110);
                m_List.Columns.Add("说明", 60);
                Controls.Add(m_List);
                // Adding the Fill list before the Top input lets the input take its strip first,
                // and the list fills the remaining space.
                Controls.Add(m_Input);
                // Every change of text reruns Search, so the list follows each keystroke.
                m_Input.TextChanged += (s, a) => Fill();
                m_List.DoubleClick += (s, a) => Choose();
                KeyDown += OnKeyDown;
                // Moves the caret to the end once the form is shown, so the next key is added
                // after the seeded character.
                Shown += (s, a) => { m_Input.Focus(); m_Input.SelectionStart = m_Input.TextLength; };
            }

            public DataRow Selected { get; private set; }

            public void SetInput(string text)
            {
                m_Input.Text = text;
                Fill();
            }

            public void Place(Point location, KeysWizardInputBoxDockStyle dock)
            {
                Rectangle screen = Screen.FromPoint(location).WorkingArea;
                Point p = location;
                // Top always lifts the box above the point, Auto lifts it only when it would run
                // past the bottom of the working area, and Bottom leaves it below. The clamping
                // that follows keeps the whole box on the screen that contains the point.
                if (dock == KeysWizardInputBoxDockStyle.Top || (dock == KeysWizardInputBoxDockStyle.Auto && p.Y + Height > screen.Bottom))
                    p.Y -= Height;
                p.X = Math.Max(screen.Left, Math.Min(p.X, screen.Right - Width));
                p.Y = Math.Max(screen.Top, Math.Min(p.Y, screen.Bottom - Height));
                Location = p;
            }

            void Fill()
            {
                m_Rows = Search(m_Input.Text, m_Filters, m_GoodsFilter);
                m_List.BeginUpdate();
                m_List.Items.Clear();
                foreach (DataRow row in m_Rows)
                    m_List.Items.Add(new ListViewItem(new[] { Code(row), string.Empty + row["Name"], string.Empty + row["Remark"] }));
                // The first match is preselected, so Enter picks the best-ranked row without any
                // arrow key.
                if (m_List.Items.Count > 0) m_List.Items[0].Selected = true;
                m_List.EndUpdate();
            }

            void OnKeyDown(object sender, KeyEventArgs e)
            {
                // Index is -1 when nothing is selected, in which case both Down and Up move to
                // item 0.
                int index = m_List.SelectedIndices.Count > 0 ? m_List.SelectedIndices[0] : -1;
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        DialogResult = DialogResult.Cancel;
                        break;
                    case Keys.Enter:
                        Choose();
                        break;
                    case Keys.Down:
                    case Keys.Up:
                        if (m_List.Items.Count == 0) break;
                        index = e.KeyCode == Keys.Down ? Math.Min(index + 1, m_List.Items.Count - 1) : Math.Max(index - 1, 0);
                        m_List.Items[index].Selected = true;
                        m_List.EnsureVisible(index);
                        break;
                    default:
                        // Other keys return unhandled, so they reach the input box as typing.
                        return;
                }
                // Suppressing the handled keys stops the input box from also receiving them.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            void Choose()
            {
                // With no selection, falls back to the first row. When the list is empty, the form
                // stays open.
                int index = m_List.SelectedIndices.Count > 0 ? m_List.SelectedIndices[0] : (m_Rows.Length > 0 ? 0 : -1);
                if (index < 0) return;
                Selected = m_Rows[index];
                DialogResult = DialogResult.OK;
            }
        }
    }
}
