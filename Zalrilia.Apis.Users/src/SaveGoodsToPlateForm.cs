/*
 * Adds a set of goods to a chosen custom plate, or removes one goods from it. Both public
 * constructors lead to the private one, which keeps RemoveGood and treats any other type as
 * AddGood. In add mode every plate is listed; in remove mode only plates holding the first goods
 * are listed. OK or a double click applies the change to the selected plate's GoodsList, skipping
 * null goods and, when adding, goods already there.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 保存到板块: adds goods to the custom plate chosen in the list, or with RemoveGood takes one
    /// goods out of a plate that holds it. OK changes UserManager.CustomPlate; the caller saves.
    /// </summary>
    public class SaveGoodsToPlateForm : Form
    {
        private readonly Collection<QuoteGoods> m_Goods;
        private readonly OperateType m_Type;
        private ListBox lstPlate;
        private Button btnOk;
        private Button btnCancel;

        public SaveGoodsToPlateForm(Collection<QuoteGoods> goodsList)
            : this(OperateType.AddGood, goodsList)
        {
        }

        public SaveGoodsToPlateForm(OperateType type, QuoteGoods goods)
            : this(type, new Collection<QuoteGoods> { goods })
        {
        }

        private SaveGoodsToPlateForm(OperateType type, Collection<QuoteGoods> goodsList)
        {
            m_Type = type == OperateType.RemoveGood ? type : OperateType.AddGood;
            // A null list becomes empty, so OK then changes nothing but still closes with OK.
            m_Goods = goodsList ?? new Collection<QuoteGoods>();
            // InitializeComponent reads m_Type for the label text, so it must run after the type
            // is set.
            InitializeComponent();
            if (UserManager.CustomPlate != null)
            {
                foreach (Plate plate in UserManager.CustomPlate)
                {
                    // In remove mode with no goods, no plate is listed, so OK only shows the
                    // choose-a-plate message.
                    if (m_Type == OperateType.AddGood || (m_Goods.Count > 0 && plate.GoodsList.Contains(m_Goods[0])))
                        lstPlate.Items.Add(plate);
                }
            }
            if (lstPlate.Items.Count > 0)
                lstPlate.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Plate plate = lstPlate.SelectedItem as Plate;
            if (plate == null)
            {
                MessageDialog.Show(this, "请选择板块.");
                return;
            }
            foreach (QuoteGoods goods in m_Goods)
            {
                if (goods == null)
                    continue;
                if (m_Type == OperateType.RemoveGood)
                    plate.GoodsList.Remove(goods);
                else if (!plate.GoodsList.Contains(goods))
                    plate.GoodsList.Add(goods);
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label label1 = new Label { Location = new Point(12, 9), AutoSize = true, Text = m_Type == OperateType.RemoveGood ? "从板块中删除:" : "添加到板块:" };
            lstPlate = new ListBox { Location = new Point(12, 28), Size = new Size(230, 160), DisplayMember = "Name" };
            btnOk = new Button { Location = new Point(86, 196), Size = new Size(75, 23), Text = "确定" };
            btnCancel = new Button { Location = new Point(167, 196), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            lstPlate.DoubleClick += btnOk_Click;
            Controls.AddRange(new Control[] { label1, lstPlate, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(254, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "板块";
        }
    }
}
