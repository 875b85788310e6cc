/*
 * Lets the user tick which indices of a collection the status bar shows, in a checked list whose
 * items are the StaticIndex objects themselves. DataSource fills the list and ticks the entries
 * found in the stored selection, while Selected ticks entries already listed, so the two can be
 * set in either order. Reading Selected builds a new collection from the ticked rows, so it
 * follows list order.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 状态栏指数设置: ticks the indices of DataSource that the status bar shows. Selected starts as
    /// the indices now shown and, after OK, holds the ticked ones in DataSource order.
    /// </summary>
    public class CustomStaticIndexForm : Form
    {
        private StaticIndexCollection m_DataSource;
        private StaticIndexCollection m_Selected;
        private CheckedListBox lstIndex;
        private Button btnOk;
        private Button btnCancel;

        public CustomStaticIndexForm()
        {
            InitializeComponent();
        }

        public StaticIndexCollection DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                lstIndex.Items.Clear();
                if (value != null)
                {
                    foreach (StaticIndex index in value)
                        lstIndex.Items.Add(index, m_Selected != null && m_Selected.Contains(index));
                }
            }
        }

        public StaticIndexCollection Selected
        {
            get
            {
                // Without a source the list is empty, so the stored selection comes back unchanged
                // rather than as an empty collection.
                if (m_DataSource == null)
                    return m_Selected;
                StaticIndexCollection list = new StaticIndexCollection();
                foreach (StaticIndex index in lstIndex.CheckedItems)
                    list.Add(index);
                return list;
            }
            set
            {
                m_Selected = value;
                for (int i = 0; i < lstIndex.Items.Count; i++)
                    lstIndex.SetItemChecked(i, value != null && value.Contains((StaticIndex)lstIndex.Items[i]));
            }
        }

        private void InitializeComponent()
        {
            lstIndex = new CheckedListBox { Location = new Point(12, 12), Size = new Size(230, 180), CheckOnClick = true };
            btnOk = new Button { Location = new Point(86, 200), Size = new Size(75, 23), Text = "确定", DialogResult = DialogResult.OK };
            btnCancel = new Button { Location = new Point(167, 200), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lstIndex, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(254, 234);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "状态栏指数";
        }
    }
}
