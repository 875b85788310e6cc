/*
 * Edits a list of price alerts and the sound used when one fires. The grid is bound to
 * QuoteScoutOption.PredictVigilanceList, and the add, modify, remove and clear buttons change that
 * list through QuoteScoutOption and the item dialog before refreshing the view. The sound choice
 * is loaded from and saved to UserManager. Three flags link the handlers: IsValueChange records
 * any edit, IsSaveFile stops FormClosing from asking to save, and IsValid keeps the tab on the
 * settings page while a custom sound path fails its checks. OK and the closing prompt both
 * validate a custom path, then write the sound settings and the alert list.
 */
using System;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Management;
using DevExpress.XtraGrid.Views.Base;

namespace Zalrilia.Apis.QuoteScout
{
    public partial class QuoteVigilanceTermForm : Form
    {
        bool IsValueChange = false;
        bool IsSaveFile = false;

        bool IsValid = false;

        public QuoteVigilanceTermForm()
        {
            InitializeComponent();
            // Init runs before the list is read, so the grid is bound to the list it prepares.
            QuoteScoutOption.Init();
            gridControl1.DataSource = QuoteScoutOption.PredictVigilanceList;
            InitVoiceConfig();
        }

        private void InitVoiceConfig()
        {
            // When nothing is saved the defaults are system sound, an empty path and the popup
            // checkbox checked. A stored Voice outside the three cases leaves every radio button
            // as the designer set it.
            PredictVoiceConfig config = UserManager.LoadPredictVoice();
            if (config != null)
            {
                switch (config.Voice)
                {
                    case AlarmVoice.Null:
                        radNull.Checked = true;
                        break;
                    case AlarmVoice.System:
                        radSystemVoice.Checked = true;
                        break;
                    case AlarmVoice.Custom:
                        radCustomVoice.Checked = true;
                        break;
                }
                txtFilePath.Text = config.VoiceFilePath;
                ckPopForm.Checked = config.IsPupForm;
            }
            else
            {
                radSystemVoice.Checked = true;
                txtFilePath.Text = "";
                ckPopForm.Checked = true;
            }
            // Checking a radio button and setting the path text above raise CheckedChanged and
            // TextChanged, which set IsValueChange. It is cleared here so loading alone does not
            // count as an edit.
            IsValueChange = false;
        }

        #region 私有函数

        private void LoadVigilanceList()
        {
            gridView1.RefreshData();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddVigilanceItemForm addFrom = new AddVigilanceItemForm();
            if (addFrom.ShowDialog(this) == DialogResult.OK)
            {
                // The DataSource is set again and the view refreshed before focus moves to the
                // last row, so RowCount reflects the list after the dialog closes.
                gridControl1.DataSource = QuoteScoutOption.PredictVigilanceList;
                LoadVigilanceList();
                gridView1.FocusedRowHandle = gridView1.RowCount - 1;
                IsValueChange = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Tab index 1 is the sound settings page. The path is checked here only while the
            // custom sound is chosen.
            if (radCustomVoice.Checked)
            {
                if (string.IsNullOrEmpty(txtFilePath.Text))
                {
                    MessageDialog.Show(this, "你必须选择一个.WAV格式的音频文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabControl1.SelectedIndex = 1;
                    return;
                }
                // When the path has no dot, LastIndexOf returns -1 and the suffix becomes the
                // whole text. For example, "alarm" gives "ALARM" and is rejected, while "D:\a.wav"
                // gives "wav" and passes, because ToUpper makes the check case-insensitive.
                string fileSuffix = txtFilePath.Text.Substring(txtFilePath.Text.LastIndexOf(".") + 1);
                if (fileSuffix.ToUpper() != "WAV")
                {
                    tabControl1.SelectedIndex = 1;
                    MessageDialog.Show(this, "文件格式不正确，你必须选择一个.WAV格式的音频文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // The voice settings are saved before LoadVoiceConfi is called, so that call runs
            // after the new settings are written.
            SaveVoiceConfig();
            QuoteScoutOption.SavePredictGoodsListToFile();
            QuoteScoutOption.LoadVoiceConfi();
            // Saved: FormClosing must not ask again whether to save the changes.
            IsSaveFile = true;
            this.Close();
        }

        private void SaveVoiceConfig()
        {
            // A fresh config is built each time, and VoiceFilePath is assigned only for the custom
            // choice. Saving no sound or the system sound therefore does not carry the typed path
            // into the config.
            PredictVoiceConfig config = new PredictVoiceConfig();
            if (radNull.Checked)
            {
                config.Voice = AlarmVoice.Null;
            }
            else if (radSystemVoice.Checked)
            {
                config.Voice = AlarmVoice.System;
            }
            else if (radCustomVoice.Checked)
            {
                config.Voice = AlarmVoice.Custom;
                config.VoiceFilePath = txtFilePath.Text;
                config.Voice = AlarmVoice.Custom;
            }
            config.IsPupForm = ckPopForm.Checked;
            UserManager.SavePredictVoice(config);
        }

        private void btnModifySetUp_Click(object sender, EventArgs e)
        {
            #region 验证
            if (gridView1.RowCount == 0)
            {
                MessageDialog.Show(this, "没有可以修改的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (gridView1.FocusedRowHandle == -1)
            {
                MessageDialog.Show(this, "请选择需要修改的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            #endregion

            // A focused handle below -1 passes the checks above and ends in the else branch.
            if (gridView1.FocusedRowHandle > -1)
            {
                PredictVigilance vigilance = (PredictVigilance)gridView1.GetRow(gridView1.FocusedRowHandle);
                if (vigilance == null)
                {
                    MessageDialog.Show(this, "请选择需要修改的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                AddVigilanceItemForm editForm = new AddVigilanceItemForm(vigilance);
                QuoteGoods goods = QuoteCategoryManager.FindGoods(vigilance.ExchangeCode, vigilance.GoodCode);
                QuoteGoodsManager.Open(goods);
                if (editForm.ShowDialog(this) == DialogResult.OK)
                {
                    LoadVigilanceList();
                    // The row is found again by exchange and goods code rather than by its old
                    // handle, because the refresh can move rows.
                    gridView1.FocusedRowHandle = GetCurrSelectIndex(goods);
                    IsValueChange = true;
                }
            }
            else
            {
                MessageDialog.Show(this, "请选择需要修改的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Scans the rows in order and returns the first one whose goods code and exchange code
        /// both match, skipping null rows. It falls back to 0, the first row, when nothing matches.
        /// For example, with rows A, B and C and goods matching C, it returns 2.
        /// </summary>
        private int GetCurrSelectIndex(QuoteGoods goods)
        {
            int index = 0;
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                PredictVigilance vigilance = (PredictVigilance)gridView1.GetRow(i);
                if (vigilance == null)
                {
                    continue;
                }
                if (goods.GoodsCode.Equals(vigilance.GoodCode) && goods.ExchangeCode.Equals(vigilance.ExchangeCode))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
            {
                MessageDialog.Show(this, "没有可删除的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (gridView1.FocusedRowHandle > -1)
            {
                PredictVigilance vigilance = (PredictVigilance)gridView1.GetRow(gridView1.FocusedRowHandle);
                if (vigilance == null)
                {
                    MessageDialog.Show(this, "请您选择要删除商品信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Deletion happens only after OK. The entry is removed through QuoteScoutOption,
                // and the grid is then refreshed from the same bound list.
                DialogResult dr = MessageDialog.Show(this, "您确定是否要删除该商品信息？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    QuoteScoutOption.DeletePredictVigilance(vigilance);
                    LoadVigilanceList();
                    IsValueChange = true;
                }

            }
            else
            {
                MessageDialog.Show(this, "请您选择要删除的商品信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnClearList_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
            {
                MessageDialog.Show(this, "没有可清空的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // When rows exist but none is focused, the handler returns without any message.
            if (gridView1.FocusedRowHandle == -1)
            {
                return;
            }
            DialogResult result = MessageDialog.Show(this, "您是否要全部清除所有商品信息?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (result == DialogResult.OK)
            {
                QuoteScoutOption.ClearAll();
                LoadVigilanceList();
                IsValueChange = true;
            }
        }
        #endregion

        private void btnChoosePath_Click(object sender, EventArgs e)
        {
            // The current path is placed in FileName before the dialog opens. The dialog's result
            // is not checked, and whatever FileName holds afterwards is written back to the text
            // box, which also raises TextChanged.
            openFileDialog1.FileName = txtFilePath.Text;
            openFileDialog1.Filter = "wav格式(*.wav)|*.wav";
            openFileDialog1.ShowDialog();
            txtFilePath.Text = openFileDialog1.FileName;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Uses the same suffix rule as btnOk_Click. Any exception from playing the file is
            // shown as a message instead of being thrown.
            string fileSuffix = txtFilePath.Text.Substring(txtFilePath.Text.LastIndexOf(".") + 1);
            if (fileSuffix.ToUpper() == "WAV")
            {
                try
                {
                    Play.PlayWav(txtFilePath.Text);
                }
                catch 
                {
                    MessageDialog.Show(this, "播放过程中出现未知异常！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
               
            }
            else
            {
                MessageDialog.Show(this, "文件格式不正确，你必须选择一个.WAV格式的音频文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// This handler is wired to all three sound radio buttons, so it runs for the button being
        /// unchecked as well as for the one being checked. Each call sets IsValueChange.
        /// </summary>
        private void radCustomVoice_CheckedChanged(object sender, EventArgs e)
        {
            if (radCustomVoice.Checked)
            {
                btnChoosePath.Enabled = true;
                btnTest.Enabled = true;
                txtFilePath.Enabled = true;
                IsValueChange = true;
            
            }
            else
            {
                btnChoosePath.Enabled = false;
                btnTest.Enabled = false;
                txtFilePath.Enabled = false;
                IsValueChange = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting IsSaveFile first means FormClosing skips its save prompt, so Cancel closes
            // without writing the sound settings or the list file.
            IsSaveFile = true;
            Close();
            DialogResult = DialogResult.Cancel;
        }

        private void QuoteVigilanceTermForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only for unsaved edits. Answering Cancel lets the form close
            // without saving.
            if (IsValueChange && !IsSaveFile)
            {
                if (MessageBox.Show(this, "是否将变更进行保存", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    if (radCustomVoice.Checked)
                    {
                        if (string.IsNullOrEmpty(txtFilePath.Text))
                        {
                            MessageDialog.Show(this, "你必须选择一个.WAV格式的音频文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            tabControl1.SelectedIndex = 1;
                            // Cancelling the close keeps the form open on the settings page so the
                            // path can be corrected before the save below runs.
                            e.Cancel = true;
                            return;
                        }
                        string fileSuffix = txtFilePath.Text.Substring(txtFilePath.Text.LastIndexOf(".") + 1);
                        if (fileSuffix.ToUpper() != "WAV")
                        {
                            MessageDialog.Show(this, "文件格式不正确，你必须选择一个.WAV格式的音频文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            tabControl1.SelectedIndex = 1;
                            e.Cancel = true;
                            return;
                        }
                    }
                    SaveVoiceConfig();
                    QuoteScoutOption.SavePredictGoodsListToFile();
                }
            }
        }

        private void QuoteVigilanceTermForm_FormClosed(object sender, FormClosedEventArgs e)
        {
 
        }

        private void txtFilePath_TextChanged(object sender, EventArgs e)
        {
            // This also fires when the path is set by InitVoiceConfig or btnChoosePath_Click.
            IsValueChange = true;
        }

        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            IsValueChange = true;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While IsValid is true, every tab change is turned back to index 1, the settings
            // page.
            if (IsValid)
            {
                tabControl1.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// When a custom sound is chosen and the path is empty or does not end in WAV, this sets
        /// IsValid, which holds the tab on this page. The flag is cleared only when the page is
        /// left with a valid path or a non-custom choice.
        /// </summary>
        private void tpRestSetUp_Leave(object sender, EventArgs e)
        {
            if (radCustomVoice.Checked)
            {
                if (string.IsNullOrEmpty(txtFilePath.Text))
                {
                    IsValid = true;
                    MessageDialog.Show(this, "你必须选择一个.WAV格式的音频文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                string fileSuffix = txtFilePath.Text.Substring(txtFilePath.Text.LastIndexOf(".") + 1);
                if (fileSuffix.ToUpper() != "WAV")
                {
                    IsValid = true;
                    MessageDialog.Show(this, "文件格式不正确，你必须选择一个.WAV格式的音频文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                IsValid = false;
            }
            else
            {
                IsValid = false;
            }
        }
    }
}
