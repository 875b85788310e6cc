/*
 * Runs a modal options dialog that reads and edits the settings held in
 * ApplicationOptions.Default. A tree on the left picks which of several panels, all placed over
 * the same area, is visible. OnLoad fills the controls from ApplicationOptions.Default and from
 * PriceSources. Accepting with OK copies every control back into ApplicationOptions.Default,
 * pushes the four quote fonts into PriceSources and closes with DialogResult.OK. Two exceptions
 * skip that step: a font chosen through a font button, and the fonts reset by the restore-defaults
 * button, are written to ApplicationOptions.Default at once. The captured hot key waits in two int
 * fields until OK.
 */
namespace Zalrilia.Apis.Users
{
    using Zalrilia.Apis.CommonControl;
    using Zalrilia.Apis.CommonControl.Quote;
    using Zalrilia.Apis.Data;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Enter triggers btnOk and Escape triggers btnCancel. btnCancel closes through its
    /// DialogResult.Cancel and writes nothing back, although font changes already stored by
    /// btnFontSet1_Click or SetDefaultPriceCardFont remain in ApplicationOptions.Default.
    /// </summary>
    public class OptionForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnFontSet1;
        private System.Windows.Forms.Button btnFontSet2;
        private System.Windows.Forms.Button btnFontSet3;
        private System.Windows.Forms.Button btnFontSet4;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnResumeOption;
        private System.Windows.Forms.ComboBox cbxBorderDisplayTime;
        private System.Windows.Forms.ComboBox cbxDefaultQuoteList;
        private System.Windows.Forms.ComboBox cobToolBarStyle;
        private System.Windows.Forms.CheckBox checkChooseEnvir;
        private System.Windows.Forms.CheckBox checkQuoteChart;
        private System.Windows.Forms.CheckBox checkStatusBarVisible;
        private System.Windows.Forms.CheckBox checkToolBarVisible;
        private System.Windows.Forms.CheckBox checkUserData;
        private System.Windows.Forms.ComboBox comboDrawLine;
        private System.Windows.Forms.ComboBox comboFontStyle;
        private System.Windows.Forms.ComboBox comboLeftShow;
        private System.Windows.Forms.ComboBox comboQuoteViewOpen;
        private System.Windows.Forms.ComboBox comboRelevance;
        private System.Windows.Forms.ComboBox comboRightShow;
        private System.Windows.Forms.ComboBox comboViewCount;
        private System.Windows.Forms.ComboBox comboWheel;
        /// <summary>
        /// Owns toolTip1, and Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkNewsBarVisible;
        private System.Windows.Forms.CheckBox chkRelevanceState;
        /// <summary>
        /// Its range is fixed to 100..500 in InitializeComponent. Both load paths clamp the stored
        /// width into that range before assigning Value, because NumericUpDown.Value throws outside
        /// Minimum..Maximum.
        /// </summary>
        private NumericUpDown editPricePanelWidth;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Pending modifier code for the hot key, saved to KeyModifiers only on OK.
        /// txtSetHotKey_KeyDown stores 2 for Ctrl, 1 for Alt and 4 for Shift, and LoadEnvironment
        /// overwrites this start value.
        /// </summary>
        private int keyModifiers = 2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Preview labels for the four fonts. lblFontShow1 shows PriceHeadFont and lblFontShow2
        /// shows RowFieldFont. lblFontShow3 pairs with btnFontSet3 and RowValueFont, and
        /// lblFontShow4 pairs with btnFontSet4 and RowHeadFont.
        /// </summary>
        private System.Windows.Forms.Label lblFontShow1;
        private System.Windows.Forms.Label lblFontShow2;
        private System.Windows.Forms.Label lblFontShow3;
        private System.Windows.Forms.Label lblFontShow4;
        /// <summary>
        /// Pending main key of the hot key, stored as the int value of a Keys member; 112 is
        /// Keys.F1.
        /// </summary>
        private int mainKeyPass = 112;
        /// <summary>
        /// These panels share one client area and start hidden, and tvOption_AfterSelect makes at
        /// most one of them visible. panelKeyboard sits inside panelEnvirConventional rather than
        /// directly on the form.
        /// </summary>
        private System.Windows.Forms.Panel panelEnvirConventional;
        private System.Windows.Forms.Panel panelImportExport;
        private System.Windows.Forms.Panel panelKeyboard;
        private System.Windows.Forms.Panel panelMouse;
        private System.Windows.Forms.Panel panelQuoteList;
        private System.Windows.Forms.Panel panelQuoteView;
        /// <summary>
        /// On OK, Cascade, TileHorizontal, TileVertical and Tabbed store MdiLayoutMode 0, 1, 2 and
        /// 4. On load, 6 selects rabCoustom and any unlisted value selects radioTabbed.
        /// </summary>
        private System.Windows.Forms.RadioButton radioCascade;
        private System.Windows.Forms.RadioButton radioTabbed;
        private System.Windows.Forms.RadioButton radioTileHorizontal;
        private System.Windows.Forms.RadioButton radioTileVertical;
        /// <summary>
        /// This button is hidden and is checked only when the loaded layout mode is 6.
        /// </summary>
        private System.Windows.Forms.RadioButton rabCoustom;
        /// <summary>
        /// Each node's Tag string, not its text, chooses the panel. A parent node and its only
        /// child carry the same Tag, so selecting either one shows the same panel.
        /// </summary>
        private System.Windows.Forms.TreeView tvOption;
        /// <summary>
        /// The box is read-only, so typing never edits it, but KeyDown still fires and
        /// txtSetHotKey_KeyDown rewrites its text.
        /// </summary>
        private System.Windows.Forms.TextBox txtSetHotKey;
        private ToolTip toolTip1;

        /// <summary>
        /// Only builds the controls; they receive their values in OnLoad, so the settings are read
        /// when the form is shown, not when it is constructed.
        /// </summary>
        public OptionForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// All four font buttons share this handler, which branches on the sender's Name. Each
        /// branch opens a dialog seeded with the current font and, on OK, updates the preview label
        /// and ApplicationOptions.Default immediately; PriceSources changes only later, in
        /// btnOk_Click.
        /// </summary>
        private void btnFontSet1_Click(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a Button, or whose Name matches no branch, falls through
                // without doing anything.
                Button button = sender as Button;
                if (button != null)
                {
                    if (button.Name.Equals("btnFontSet1"))
                    {
                        UserFontDialog1 dialog = null;
                        dialog = new UserFontDialog1(ApplicationOptions.Default.QuoteList.PriceHeadFont);
                        dialog.NoShowFontName.Add("Zalrilia System");
                        dialog.MinSize = 5;
                        dialog.MaxSize = 12;
                        dialog.InitData();
                        if (dialog.ShowDialog(this).Equals(DialogResult.OK))
                        {
                            // The size is shown unrounded, so 9.75 appears as "9.75", while
                            // InitPriceCardFont and SetDefaultPriceCardFont round it to "10".
                            this.lblFontShow1.Text = dialog.SelectFont.FontFamily.Name + "," + dialog.SelectFont.Size;
                            this.lblFontShow1.Font = dialog.SelectFont;
                            ApplicationOptions.Default.QuoteList.PriceHeadFont = dialog.SelectFont;
                        }
                        dialog.Dispose();
                        return;
                    }
                    if (button.Name.Equals("btnFontSet2"))
                    {
                        UserFontDialog2 dialog2 = null;
                        dialog2 = new UserFontDialog2(ApplicationOptions.Default.QuoteList.RowFieldFont);
                        dialog2.NoShowFontName.Add("Zalrilia System");
                        dialog2.MinSize = 5;
                        dialog2.MaxSize = 12;
                        dialog2.InitData();
                        if (dialog2.ShowDialog(this).Equals(DialogResult.OK))
                        {
                            this.lblFontShow2.Text = dialog2.SelectFont.FontFamily.Name + "," + dialog2.SelectFont.Size;
                            this.lblFontShow2.Font = dialog2.SelectFont;
                            ApplicationOptions.Default.QuoteList.RowFieldFont = dialog2.SelectFont;
                        }
                        dialog2.Dispose();
                        return;
                    }
                    if (button.Name.Equals("btnFontSet3"))
                    {
                        // Unlike the other three branches, this one excludes no font name and caps
                        // the size at 9 instead of 12.
                        UserFontDialog3 dialog3 = null;
                        dialog3 = new UserFontDialog3(ApplicationOptions.Default.QuoteList.RowValueFont);
                        dialog3.MinSize = 5;
                        dialog3.MaxSize = 9;
                        dialog3.InitData();
                        if (dialog3.ShowDialog(this).Equals(DialogResult.OK))
                        {
                            this.lblFontShow3.Font = dialog3.SelectFont;
                            this.lblFontShow3.Text = dialog3.SelectFont.FontFamily.Name + "," + dialog3.SelectFont.Size;
                            ApplicationOptions.Default.QuoteList.RowValueFont = dialog3.SelectFont;
                        }
                        dialog3.Dispose();
                        return;
                    }
                    if (button.Name.Equals("btnFontSet4"))
                    {
                        UserFontDialog4 dialog4 = null;
                        dialog4 = new UserFontDialog4(ApplicationOptions.Default.QuoteList.RowHeadFont);
                        dialog4.NoShowFontName.Add("Zalrilia System");
                        dialog4.MinSize = 5;
                        dialog4.MaxSize = 12;
                        dialog4.InitData();
                        if (dialog4.ShowDialog(this).Equals(DialogResult.OK))
                        {
                            this.lblFontShow4.Text = dialog4.SelectFont.FontFamily.Name + "," + dialog4.SelectFont.Size;
                            this.lblFontShow4.Font = dialog4.SelectFont;
                            ApplicationOptions.Default.QuoteList.RowHeadFont = dialog4.SelectFont;
                        }
                        dialog4.Dispose();
                    }
                }
            }
            catch
            {
                // Any exception thrown while building, showing or reading a dialog ends up here.
                // The user sees a message and the form stays open with whatever had already been
                // stored.
                MessageDialog.Show(this, "设置出错");
            }
        }

        /// <summary>
        /// Copies every control into ApplicationOptions.Default, then closes. Several settings are
        /// stored as raw SelectedIndex values, so each combo box's item order must match the order
        /// of the enum it is cast to.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // If rabCoustom is the checked button, no branch runs and MdiLayoutMode keeps its
            // current value.
            if (this.radioCascade.Checked)
            {
                ApplicationOptions.Default.MdiLayoutMode = 0;
            }
            else if (this.radioTileHorizontal.Checked)
            {
                ApplicationOptions.Default.MdiLayoutMode = 1;
            }
            else if (this.radioTileVertical.Checked)
            {
                ApplicationOptions.Default.MdiLayoutMode = 2;
            }
            else if (this.radioTabbed.Checked)
            {
                ApplicationOptions.Default.MdiLayoutMode = 4;
            }
            ApplicationOptions.Default.ToolBarVisible = this.checkToolBarVisible.Checked;
            // The toolbar combo box is offset by one: index 0 stores 1 and index 2 stores 3, and
            // both load paths subtract 1 to reverse this.
            ApplicationOptions.Default.ToolBarMode = (DevExpress.XtraBars.BarDockStyle)(this.cobToolBarStyle.SelectedIndex + 1);
            ApplicationOptions.Default.StatusBarVisible = this.checkStatusBarVisible.Checked;
            ApplicationOptions.Default.NewsBarVisible = this.chkNewsBarVisible.Checked;
            // These casts use the index directly: index 0 stores enum value 0, index 1 stores 1,
            // and so on.
            ApplicationOptions.Default.MouseListWheelMode = (MouseListWheelMode)this.comboWheel.SelectedIndex;
            ApplicationOptions.Default.QuoteView.PricePanelWidth = (int)this.editPricePanelWidth.Value;
            ApplicationOptions.Default.QuoteView.RelevancePanelState = this.chkRelevanceState.Checked;
            // The items are boxed ints 4, 6 and 9, so the selected item is unboxed straight into
            // ViewCount and the enum's numeric value equals the item.
            ApplicationOptions.Default.QuoteView.ViewCount = (ViewCount)this.comboViewCount.SelectedItem;
            ApplicationOptions.Default.QuoteView.DrawLineDockStyle = (DevExpress.XtraBars.BarDockStyle)this.comboDrawLine.SelectedIndex;
            ApplicationOptions.Default.QuoteView.OpenMode = (QuoteViewOpenMode)this.comboQuoteViewOpen.SelectedIndex;
            ApplicationOptions.Default.QuoteView.VisiblePosition = (RelevancePosition)this.comboRelevance.SelectedIndex;
            ApplicationOptions.Default.QuoteView.LeftAxis = (AxisShow)this.comboLeftShow.SelectedIndex;
            ApplicationOptions.Default.QuoteView.RightAxis = (AxisShow)this.comboRightShow.SelectedIndex;
            // The font-style combo box is offset the other way: index 0..2 stores -1..1, and
            // LoadQuoteList adds 1 back. The combo box is hidden, so it only carries the loaded
            // value through.
            ApplicationOptions.Default.QuoteList.FontStyle = (QuoteGridFontStyle)(this.comboFontStyle.SelectedIndex - 1);
            ApplicationOptions.Default.QuoteList.DefaultQuoteList = this.cbxDefaultQuoteList.Text;
            // int.Parse reads the selected text, one of "5" down to "0", as a number of seconds.
            ApplicationOptions.Default.QuoteList.BorderDisplayTime = int.Parse(this.cbxBorderDisplayTime.Text);
            // The four fonts reach PriceSources only here, so they take effect only when OK is
            // pressed.
            PriceSources.PriceHeadFont = ApplicationOptions.Default.QuoteList.PriceHeadFont;
            PriceSources.RowFieldFont = ApplicationOptions.Default.QuoteList.RowFieldFont;
            PriceSources.RowHeadFont = ApplicationOptions.Default.QuoteList.RowHeadFont;
            PriceSources.RowValueFont = ApplicationOptions.Default.QuoteList.RowValueFont;
            // Saves the hot key captured by txtSetHotKey_KeyDown, or the loaded key when no new
            // one was captured.
            ApplicationOptions.Default.MainPress = this.mainKeyPass;
            ApplicationOptions.Default.KeyModifiers = this.keyModifiers;
            // Sets the result before closing so the caller of ShowDialog receives OK.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Refills the controls from a newly constructed ApplicationOptions, which supplies the
        /// default values. Nothing else is saved until OK, except the four fonts, which
        /// SetDefaultPriceCardFont writes straight into ApplicationOptions.Default.
        /// </summary>
        private void btnResumeOption_Click(object sender, EventArgs e)
        {
            ApplicationOptions options = new ApplicationOptions();
            switch (options.MdiLayoutMode)
            {
                case 0:
                    this.radioCascade.Checked = true;
                    break;

                case 1:
                    this.radioTileHorizontal.Checked = true;
                    break;

                case 2:
                    this.radioTileVertical.Checked = true;
                    break;
                case 6:
                    this.rabCoustom.Checked = true;
                    break;
                default:
                    this.radioTabbed.Checked = true;
                    break;
            }
            // The same offset of one used by btnOk_Click and LoadEnvironment, applied in reverse.
            this.cobToolBarStyle.SelectedIndex = ((int)options.ToolBarMode) - 1;
            this.checkToolBarVisible.Checked = options.ToolBarVisible;
            this.checkStatusBarVisible.Checked = options.StatusBarVisible;
            this.chkNewsBarVisible.Checked = options.NewsBarVisible;
            // Each set bit checks one box: 1 for system environment, 2 for charts and 4 for user
            // data. A mode of 5, for example, checks the first and third boxes. Nothing here
            // unchecks a box.
            if ((((int)options.ImportExportMode) & 1) == 1)
            {
                this.checkChooseEnvir.Checked = true;
            }
            if ((((int)options.ImportExportMode) & 2) == 2)
            {
                this.checkQuoteChart.Checked = true;
            }
            if ((((int)options.ImportExportMode) & 4) == 4)
            {
                this.checkUserData.Checked = true;
            }
            this.comboWheel.SelectedIndex = (int)options.MouseListWheelMode;
            this.comboQuoteViewOpen.SelectedIndex = (int)options.QuoteView.OpenMode;
            this.comboDrawLine.SelectedIndex = (int)options.QuoteView.DrawLineDockStyle;
            // Clamps the default width into 100..500 before assigning Value, in the same way
            // LoadQuoteView does.
            if (options.QuoteView.PricePanelWidth > this.editPricePanelWidth.Maximum)
            {
                options.QuoteView.PricePanelWidth = (int)this.editPricePanelWidth.Maximum;
            }
            if (options.QuoteView.PricePanelWidth < this.editPricePanelWidth.Minimum)
            {
                options.QuoteView.PricePanelWidth = (int)this.editPricePanelWidth.Minimum;
            }
            this.editPricePanelWidth.Value = options.QuoteView.PricePanelWidth;
            this.chkRelevanceState.Checked = options.QuoteView.RelevancePanelState;
            // Selects by value rather than by index, so a ViewCount of 6 selects the boxed item 6.
            this.comboViewCount.SelectedItem = (int)options.QuoteView.ViewCount;
            this.comboFontStyle.SelectedIndex = ((int)options.QuoteList.FontStyle) + 1;
            // Index 0 is the first quote-list name that LoadQuoteList added.
            this.cbxDefaultQuoteList.SelectedIndex = 0;
            this.comboLeftShow.SelectedIndex = (int)options.QuoteView.LeftAxis;
            this.comboRightShow.SelectedIndex = (int)options.QuoteView.RightAxis;
            // A position of None means no saved choice, so the index comes from
            // ApplicationParamater.NominalInfo.RelevanceVisible instead.
            if (options.QuoteView.VisiblePosition == RelevancePosition.None)
            {
                this.comboRelevance.SelectedIndex = ApplicationParamater.NominalInfo.RelevanceVisible;
            }
            else
            {
                this.comboRelevance.SelectedIndex = (int)options.QuoteView.VisiblePosition;
            }
            // The hot key is read from ApplicationOptions.Default, not from the fresh instance, so
            // restoring defaults keeps the current key, after the same None fallbacks
            // LoadEnvironment applies.
            KeyModifiers modifiers = (KeyModifiers)ApplicationOptions.Default.KeyModifiers;
            Keys keys = (Keys)ApplicationOptions.Default.MainPress;
            if (modifiers == KeyModifiers.None)
            {
                modifiers = KeyModifiers.Control;
            }
            if (keys == Keys.None)
            {
                keys = Keys.F1;
            }
            this.txtSetHotKey.Text = modifiers.ToString() + "+" + keys.ToString();
            this.keyModifiers = (int)modifiers;
            this.mainKeyPass = (int)keys;
            // Selects the "3" entry of the drop-down list.
            this.cbxBorderDisplayTime.Text = "3";
            // Replaces the four fonts in ApplicationOptions.Default right away and refreshes their
            // previews.
            this.SetDefaultPriceCardFont();
        }

        /// <summary>
        /// Releases components, and with it toolTip1, only on an explicit dispose; base.Dispose
        /// then releases the controls themselves.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. It creates three top-level tree nodes with tagged children, six
        /// option panels placed at the same spot and hidden, and four font buttons wired to the
        /// single btnFontSet1_Click handler. The price-width box gets the range 100..500, and btnOk
        /// and btnCancel become the accept and cancel buttons. Each decimal built from an int[4]
        /// has only its low word set, so it equals that word, such as 500.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode("常规");
            System.Windows.Forms.TreeNode node2 = new System.Windows.Forms.TreeNode("导入导出设置");
            System.Windows.Forms.TreeNode node3 = new System.Windows.Forms.TreeNode("鼠标");
            System.Windows.Forms.TreeNode node4 = new System.Windows.Forms.TreeNode("环境", new System.Windows.Forms.TreeNode[] { node, node2, node3 });
            System.Windows.Forms.TreeNode node5 = new System.Windows.Forms.TreeNode("常规");
            System.Windows.Forms.TreeNode node6 = new System.Windows.Forms.TreeNode("技术分析", new System.Windows.Forms.TreeNode[] { node5 });
            System.Windows.Forms.TreeNode node7 = new System.Windows.Forms.TreeNode("常规");
            System.Windows.Forms.TreeNode node8 = new System.Windows.Forms.TreeNode("报价列表", new System.Windows.Forms.TreeNode[] { node7 });
            this.tvOption = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.panelEnvirConventional = new System.Windows.Forms.Panel();
            this.panelKeyboard = new System.Windows.Forms.Panel();
            this.txtSetHotKey = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.chkNewsBarVisible = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cobToolBarStyle = new System.Windows.Forms.ComboBox();
            this.checkStatusBarVisible = new System.Windows.Forms.CheckBox();
            this.checkToolBarVisible = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rabCoustom = new System.Windows.Forms.RadioButton();
            this.radioTabbed = new System.Windows.Forms.RadioButton();
            this.radioTileVertical = new System.Windows.Forms.RadioButton();
            this.radioTileHorizontal = new System.Windows.Forms.RadioButton();
            this.radioCascade = new System.Windows.Forms.RadioButton();
            this.panelImportExport = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkUserData = new System.Windows.Forms.CheckBox();
            this.checkQuoteChart = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkChooseEnvir = new System.Windows.Forms.CheckBox();
            this.panelMouse = new System.Windows.Forms.Panel();
            this.comboWheel = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panelQuoteView = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.comboRelevance = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.comboRightShow = new System.Windows.Forms.ComboBox();
            this.comboLeftShow = new System.Windows.Forms.ComboBox();
            this.comboViewCount = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chkRelevanceState = new System.Windows.Forms.CheckBox();
            this.comboDrawLine = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.editPricePanelWidth = new NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.comboQuoteViewOpen = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelQuoteList = new System.Windows.Forms.Panel();
            this.cbxBorderDisplayTime = new System.Windows.Forms.ComboBox();
            this.cbxDefaultQuoteList = new System.Windows.Forms.ComboBox();
            this.lblFontShow3 = new System.Windows.Forms.Label();
            this.lblFontShow4 = new System.Windows.Forms.Label();
            this.lblFontShow2 = new System.Windows.Forms.Label();
            this.lblFontShow1 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.comboFontStyle = new System.Windows.Forms.ComboBox();
            this.btnFontSet3 = new System.Windows.Forms.Button();
            this.btnFontSet4 = new System.Windows.Forms.Button();
            this.btnFontSet2 = new System.Windows.Forms.Button();
            this.btnFontSet1 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.btnResumeOption = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelEnvirConventional.SuspendLayout();
            this.panelKeyboard.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelImportExport.SuspendLayout();
            this.panelMouse.SuspendLayout();
            this.panelQuoteView.SuspendLayout();
            this.editPricePanelWidth.BeginInit();
            this.panelQuoteList.SuspendLayout();
            base.SuspendLayout();
            this.tvOption.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tvOption.HideSelection = false;
            this.tvOption.HotTracking = true;
            this.tvOption.ItemHeight = 0x13;
            this.tvOption.Location = new System.Drawing.Point(12, 12);
            this.tvOption.Name = "tvOption";
            node.Name = "nodeEnvironmentConvent";
            node.Tag = "Conventional";
            node.Text = "常规";
            node2.Name = "nodeImportExport";
            node2.Tag = "ImportExport";
            node2.Text = "导入导出设置";
            node3.Name = "nodeMouse";
            node3.Tag = "Mouse";
            node3.Text = "鼠标";
            node4.Name = "nodeEvironment";
            node4.Tag = "Conventional";
            node4.Text = "环境";
            node5.Name = "nodeOpen";
            node5.Tag = "QuoteView";
            node5.Text = "常规";
            node6.Name = "nodeQuoteView";
            node6.Tag = "QuoteView";
            node6.Text = "技术分析";
            node7.Name = "nodeQuoteListSub";
            node7.Tag = "QuoteList";
            node7.Text = "常规";
            node8.Name = "nodeQuoteList";
            node8.Tag = "QuoteList";
            node8.Text = "报价列表";
            this.tvOption.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { node4, node6, node8 });
            this.tvOption.ShowLines = false;
            this.tvOption.Size = new Size(0xb2, 0x13f);
            this.tvOption.TabIndex = 0;
            this.tvOption.AfterSelect += new TreeViewEventHandler(this.tvOption_AfterSelect);
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Location = new System.Drawing.Point(0xc4, 0x141);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x182, 8);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(0x1aa, 0x151);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x4b, 0x17);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(0x1fb, 0x151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnImport.Enabled = false;
            this.btnImport.Location = new System.Drawing.Point(12, 0x151);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(0x4b, 0x17);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnExport.Enabled = false;
            this.btnExport.Location = new System.Drawing.Point(0x5d, 0x151);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(0x4b, 0x17);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.panelEnvirConventional.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelEnvirConventional.Controls.Add(this.panelKeyboard);
            this.panelEnvirConventional.Controls.Add(this.chkNewsBarVisible);
            this.panelEnvirConventional.Controls.Add(this.label1);
            this.panelEnvirConventional.Controls.Add(this.cobToolBarStyle);
            this.panelEnvirConventional.Controls.Add(this.checkStatusBarVisible);
            this.panelEnvirConventional.Controls.Add(this.checkToolBarVisible);
            this.panelEnvirConventional.Controls.Add(this.groupBox2);
            this.panelEnvirConventional.Location = new System.Drawing.Point(0xc4, 12);
            this.panelEnvirConventional.Name = "panelEnvirConventional";
            this.panelEnvirConventional.Size = new Size(0x182, 0x12f);
            this.panelEnvirConventional.TabIndex = 6;
            this.panelEnvirConventional.Visible = false;
            this.panelKeyboard.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelKeyboard.Controls.Add(this.txtSetHotKey);
            this.panelKeyboard.Controls.Add(this.label15);
            this.panelKeyboard.Location = new System.Drawing.Point(0, 3);
            this.panelKeyboard.Name = "panelKeyboard";
            this.panelKeyboard.Size = new Size(0x182, 0x12f);
            this.panelKeyboard.TabIndex = 12;
            this.panelKeyboard.Visible = false;
            this.txtSetHotKey.BackColor = SystemColors.Window;
            this.txtSetHotKey.Location = new System.Drawing.Point(0x7a, 0x12);
            this.txtSetHotKey.Name = "txtSetHotKey";
            this.txtSetHotKey.ReadOnly = true;
            this.txtSetHotKey.Size = new Size(0x9f, 0x15);
            this.txtSetHotKey.TabIndex = 1;
            this.txtSetHotKey.KeyDown += new KeyEventHandler(this.txtSetHotKey_KeyDown);
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(0x1b, 0x15);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x59, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "设置老板热键：";
            this.chkNewsBarVisible.AutoSize = true;
            this.chkNewsBarVisible.Checked = true;
            this.chkNewsBarVisible.CheckState = CheckState.Checked;
            this.chkNewsBarVisible.Location = new System.Drawing.Point(0x15, 0x88);
            this.chkNewsBarVisible.Name = "chkNewsBarVisible";
            this.chkNewsBarVisible.Size = new Size(0x54, 0x10);
            this.chkNewsBarVisible.TabIndex = 6;
            this.chkNewsBarVisible.Text = "显示新闻栏";
            this.chkNewsBarVisible.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(120, 0x5d);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "停靠至";
            this.cobToolBarStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cobToolBarStyle.FormattingEnabled = true;
            this.cobToolBarStyle.Items.AddRange(new object[] { "左", "上", "右" });
            this.cobToolBarStyle.Location = new System.Drawing.Point(0xa7, 90);
            this.cobToolBarStyle.Name = "cobToolBarStyle";
            this.cobToolBarStyle.Size = new Size(0x4e, 20);
            this.cobToolBarStyle.TabIndex = 4;
            this.checkStatusBarVisible.AutoSize = true;
            this.checkStatusBarVisible.Checked = true;
            this.checkStatusBarVisible.CheckState = CheckState.Checked;
            this.checkStatusBarVisible.Location = new System.Drawing.Point(0x15, 0x72);
            this.checkStatusBarVisible.Name = "checkStatusBarVisible";
            this.checkStatusBarVisible.Size = new Size(0x54, 0x10);
            this.checkStatusBarVisible.TabIndex = 3;
            this.checkStatusBarVisible.Text = "显示状态栏";
            this.checkStatusBarVisible.UseVisualStyleBackColor = true;
            this.checkToolBarVisible.AutoSize = true;
            this.checkToolBarVisible.Checked = true;
            this.checkToolBarVisible.CheckState = CheckState.Checked;
            this.checkToolBarVisible.Location = new System.Drawing.Point(0x15, 0x5c);
            this.checkToolBarVisible.Name = "checkToolBarVisible";
            this.checkToolBarVisible.Size = new Size(0x54, 0x10);
            this.checkToolBarVisible.TabIndex = 2;
            this.checkToolBarVisible.Text = "显示工具栏";
            this.checkToolBarVisible.UseVisualStyleBackColor = true;
            this.groupBox2.Controls.Add(this.rabCoustom);
            this.groupBox2.Controls.Add(this.radioTabbed);
            this.groupBox2.Controls.Add(this.radioTileVertical);
            this.groupBox2.Controls.Add(this.radioTileHorizontal);
            this.groupBox2.Controls.Add(this.radioCascade);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x132, 0x49);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "窗口布局";
            this.rabCoustom.AutoSize = true;
            this.rabCoustom.Location = new System.Drawing.Point(0xc5, 20);
            this.rabCoustom.Name = "rabCoustom";
            this.rabCoustom.Size = new Size(0x53, 0x10);
            this.rabCoustom.TabIndex = 4;
            this.rabCoustom.TabStop = true;
            this.rabCoustom.Text = "自定义模板";
            this.rabCoustom.UseVisualStyleBackColor = true;
            this.rabCoustom.Visible = false;
            this.radioTabbed.AutoSize = true;
            this.radioTabbed.Checked = true;
            this.radioTabbed.Location = new System.Drawing.Point(0x12, 0x2a);
            this.radioTabbed.Name = "radioTabbed";
            this.radioTabbed.Size = new Size(0x3b, 0x10);
            this.radioTabbed.TabIndex = 3;
            this.radioTabbed.TabStop = true;
            this.radioTabbed.Text = "导航条";
            this.radioTabbed.UseVisualStyleBackColor = true;
            this.radioTileVertical.AutoSize = true;
            this.radioTileVertical.Location = new System.Drawing.Point(0x77, 0x2a);
            this.radioTileVertical.Name = "radioTileVertical";
            this.radioTileVertical.Size = new Size(0x47, 0x10);
            this.radioTileVertical.TabIndex = 2;
            this.radioTileVertical.Text = "纵向平铺";
            this.radioTileVertical.UseVisualStyleBackColor = true;
            this.radioTileHorizontal.AutoSize = true;
            this.radioTileHorizontal.Location = new System.Drawing.Point(0x77, 20);
            this.radioTileHorizontal.Name = "radioTileHorizontal";
            this.radioTileHorizontal.Size = new Size(0x47, 0x10);
            this.radioTileHorizontal.TabIndex = 1;
            this.radioTileHorizontal.Text = "横向平铺";
            this.radioTileHorizontal.UseVisualStyleBackColor = true;
            this.radioCascade.AutoSize = true;
            this.radioCascade.Location = new System.Drawing.Point(0x12, 20);
            this.radioCascade.Name = "radioCascade";
            this.radioCascade.Size = new Size(0x2f, 0x10);
            this.radioCascade.TabIndex = 0;
            this.radioCascade.Text = "层叠";
            this.radioCascade.UseVisualStyleBackColor = true;
            this.panelImportExport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelImportExport.Controls.Add(this.label5);
            this.panelImportExport.Controls.Add(this.label4);
            this.panelImportExport.Controls.Add(this.label3);
            this.panelImportExport.Controls.Add(this.checkUserData);
            this.panelImportExport.Controls.Add(this.checkQuoteChart);
            this.panelImportExport.Controls.Add(this.label2);
            this.panelImportExport.Controls.Add(this.checkChooseEnvir);
            this.panelImportExport.Location = new System.Drawing.Point(0xc4, 12);
            this.panelImportExport.Name = "panelImportExport";
            this.panelImportExport.Size = new Size(0x182, 0x12f);
            this.panelImportExport.TabIndex = 7;
            this.panelImportExport.Visible = false;
            this.label5.Location = new System.Drawing.Point(0x2b, 170);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x144, 30);
            this.label5.TabIndex = 6;
            this.label5.Text = "这将包括系统中,该帐号定义的自选商品,自定义板块和布局等配置.";
            this.label4.Location = new System.Drawing.Point(0x2b, 0x73);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x144, 30);
            this.label4.TabIndex = 5;
            this.label4.Text = "这将包括图表上的主图类型,窗口指标,画线线条,图表窗口的主题等配置.";
            this.label3.Location = new System.Drawing.Point(0x2b, 0x3f);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x144, 30);
            this.label3.TabIndex = 4;
            this.label3.Text = "这将包括该帐号使用系统的可配置项,即本窗口所有可使用的配置.";
            this.checkUserData.AutoSize = true;
            this.checkUserData.Checked = true;
            this.checkUserData.CheckState = CheckState.Checked;
            this.checkUserData.Location = new System.Drawing.Point(0x1b, 0x94);
            this.checkUserData.Name = "checkUserData";
            this.checkUserData.Size = new Size(0x4a, 0x10);
            this.checkUserData.TabIndex = 3;
            this.checkUserData.Text = "用户数据";
            this.checkUserData.UseVisualStyleBackColor = true;
            this.checkQuoteChart.AutoSize = true;
            this.checkQuoteChart.Checked = true;
            this.checkQuoteChart.CheckState = CheckState.Checked;
            this.checkQuoteChart.Location = new System.Drawing.Point(0x1b, 0x60);
            this.checkQuoteChart.Name = "checkQuoteChart";
            this.checkQuoteChart.Size = new Size(0x4a, 0x10);
            this.checkQuoteChart.TabIndex = 2;
            this.checkQuoteChart.Text = "分析图表";
            this.checkQuoteChart.UseVisualStyleBackColor = true;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x19, 11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x4d, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "导出内容配置";
            this.checkChooseEnvir.AutoSize = true;
            this.checkChooseEnvir.Checked = true;
            this.checkChooseEnvir.CheckState = CheckState.Checked;
            this.checkChooseEnvir.Location = new System.Drawing.Point(0x1b, 0x2c);
            this.checkChooseEnvir.Name = "checkChooseEnvir";
            this.checkChooseEnvir.Size = new Size(0x48, 0x10);
            this.checkChooseEnvir.TabIndex = 0;
            this.checkChooseEnvir.Text = "系统环境";
            this.checkChooseEnvir.UseVisualStyleBackColor = true;
            this.panelMouse.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelMouse.Controls.Add(this.comboWheel);
            this.panelMouse.Controls.Add(this.label9);
            this.panelMouse.Location = new System.Drawing.Point(0xc4, 12);
            this.panelMouse.Name = "panelMouse";
            this.panelMouse.Size = new Size(0x182, 0x12f);
            this.panelMouse.TabIndex = 8;
            this.panelMouse.Visible = false;
            this.comboWheel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboWheel.FormattingEnabled = true;
            this.comboWheel.Items.AddRange(new object[] { "滚动一行", "滚动一页" });
            this.comboWheel.Location = new System.Drawing.Point(0x84, 8);
            this.comboWheel.Name = "comboWheel";
            this.comboWheel.Size = new Size(0x79, 20);
            this.comboWheel.TabIndex = 2;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0x19, 11);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x65, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "行情列表鼠标滚动";
            this.panelQuoteView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelQuoteView.Controls.Add(this.label16);
            this.panelQuoteView.Controls.Add(this.comboRelevance);
            this.panelQuoteView.Controls.Add(this.label14);
            this.panelQuoteView.Controls.Add(this.label13);
            this.panelQuoteView.Controls.Add(this.comboRightShow);
            this.panelQuoteView.Controls.Add(this.comboLeftShow);
            this.panelQuoteView.Controls.Add(this.comboViewCount);
            this.panelQuoteView.Controls.Add(this.label11);
            this.panelQuoteView.Controls.Add(this.chkRelevanceState);
            this.panelQuoteView.Controls.Add(this.comboDrawLine);
            this.panelQuoteView.Controls.Add(this.label10);
            this.panelQuoteView.Controls.Add(this.label8);
            this.panelQuoteView.Controls.Add(this.editPricePanelWidth);
            this.panelQuoteView.Controls.Add(this.label7);
            this.panelQuoteView.Controls.Add(this.comboQuoteViewOpen);
            this.panelQuoteView.Controls.Add(this.label6);
            this.panelQuoteView.Location = new System.Drawing.Point(0xc7, 12);
            this.panelQuoteView.Name = "panelQuoteView";
            this.panelQuoteView.Size = new Size(0x182, 0x12f);
            this.panelQuoteView.TabIndex = 9;
            this.panelQuoteView.Visible = false;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(0x19, 0xb8);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0x65, 12);
            this.label16.TabIndex = 0x10;
            this.label16.Text = "关联报价显示位置";
            this.comboRelevance.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboRelevance.FormattingEnabled = true;
            this.comboRelevance.Items.AddRange(new object[] { "新闻窗右侧", "报价牌右侧" });
            this.comboRelevance.Location = new System.Drawing.Point(0x84, 0xb0);
            this.comboRelevance.Name = "comboRelevance";
            this.comboRelevance.Size = new Size(0x79, 20);
            this.comboRelevance.TabIndex = 15;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(0x19, 0x110);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x29, 12);
            this.label14.TabIndex = 14;
            this.label14.Text = "右坐标";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(0x19, 0xf6);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x29, 12);
            this.label13.TabIndex = 13;
            this.label13.Text = "左坐标";
            this.comboRightShow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboRightShow.FormattingEnabled = true;
            this.comboRightShow.Items.AddRange(new object[] { "不显示", "价格", "百分比" });
            this.comboRightShow.Location = new System.Drawing.Point(0x84, 0x10d);
            this.comboRightShow.Name = "comboRightShow";
            this.comboRightShow.Size = new Size(0x79, 20);
            this.comboRightShow.TabIndex = 12;
            this.comboLeftShow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLeftShow.FormattingEnabled = true;
            this.comboLeftShow.Items.AddRange(new object[] { "不显示", "价格", "百分比" });
            this.comboLeftShow.Location = new System.Drawing.Point(0x84, 0xf3);
            this.comboLeftShow.Name = "comboLeftShow";
            this.comboLeftShow.Size = new Size(0x79, 20);
            this.comboLeftShow.TabIndex = 11;
            this.comboViewCount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboViewCount.FormattingEnabled = true;
            this.comboViewCount.Items.AddRange(new object[] { 4, 6, 9 });
            this.comboViewCount.Location = new System.Drawing.Point(0x84, 0x8e);
            this.comboViewCount.Name = "comboViewCount";
            this.comboViewCount.Size = new Size(0x79, 20);
            this.comboViewCount.TabIndex = 10;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(0x19, 0x93);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x65, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "多股同列商品个数";
            this.chkRelevanceState.AutoSize = true;
            this.chkRelevanceState.CheckAlign = ContentAlignment.MiddleRight;
            this.chkRelevanceState.Location = new System.Drawing.Point(0x19, 0x6f);
            this.chkRelevanceState.Name = "chkRelevanceState";
            this.chkRelevanceState.Size = new Size(0x90, 0x10);
            this.chkRelevanceState.TabIndex = 8;
            this.chkRelevanceState.Text = "隐藏关联的新闻和报价";
            this.chkRelevanceState.UseVisualStyleBackColor = true;
            this.comboDrawLine.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDrawLine.FormattingEnabled = true;
            this.comboDrawLine.Items.AddRange(new object[] { "悬浮", "左", "上", "右", "下" });
            this.comboDrawLine.Location = new System.Drawing.Point(0x84, 0x2a);
            this.comboDrawLine.Name = "comboDrawLine";
            this.comboDrawLine.Size = new Size(0x79, 20);
            this.comboDrawLine.TabIndex = 7;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(0x19, 0x2c);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x59, 12);
            this.label10.TabIndex = 6;
            this.label10.Text = "画线工具栏停靠";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0x106, 0x4d);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x2f, 12);
            this.label8.TabIndex = 5;
            this.label8.Text = "100~500";
            this.editPricePanelWidth.Location = new System.Drawing.Point(0x84, 0x4c);
            int[] bits = new int[4];
            bits[0] = 500;
            this.editPricePanelWidth.Maximum = new decimal(bits);
            int[] numArray2 = new int[4];
            numArray2[0] = 100;
            this.editPricePanelWidth.Minimum = new decimal(numArray2);
            this.editPricePanelWidth.Name = "editPricePanelWidth";
            this.editPricePanelWidth.Size = new Size(120, 0x15);
            this.editPricePanelWidth.TabIndex = 4;
            this.editPricePanelWidth.TextAlign = HorizontalAlignment.Center;
            int[] numArray3 = new int[4];
            numArray3[0] = 100;
            this.editPricePanelWidth.Value = new decimal(numArray3);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0x19, 0x4d);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x41, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "报价牌宽度";
            this.comboQuoteViewOpen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboQuoteViewOpen.FormattingEnabled = true;
            this.comboQuoteViewOpen.Items.AddRange(new object[] { "仅使用一个窗口", "总是使用新窗口" });
            this.comboQuoteViewOpen.Location = new System.Drawing.Point(0x84, 8);
            this.comboQuoteViewOpen.Name = "comboQuoteViewOpen";
            this.comboQuoteViewOpen.Size = new Size(0x79, 20);
            this.comboQuoteViewOpen.TabIndex = 2;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0x19, 11);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x65, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "技术分析打开模式";
            this.panelQuoteList.BackColor = SystemColors.Control;
            this.panelQuoteList.Controls.Add(this.cbxBorderDisplayTime);
            this.panelQuoteList.Controls.Add(this.cbxDefaultQuoteList);
            this.panelQuoteList.Controls.Add(this.lblFontShow3);
            this.panelQuoteList.Controls.Add(this.lblFontShow4);
            this.panelQuoteList.Controls.Add(this.lblFontShow2);
            this.panelQuoteList.Controls.Add(this.lblFontShow1);
            this.panelQuoteList.Controls.Add(this.label19);
            this.panelQuoteList.Controls.Add(this.label24);
            this.panelQuoteList.Controls.Add(this.label22);
            this.panelQuoteList.Controls.Add(this.label20);
            this.panelQuoteList.Controls.Add(this.label23);
            this.panelQuoteList.Controls.Add(this.label21);
            this.panelQuoteList.Controls.Add(this.label17);
            this.panelQuoteList.Controls.Add(this.comboFontStyle);
            this.panelQuoteList.Controls.Add(this.btnFontSet3);
            this.panelQuoteList.Controls.Add(this.btnFontSet4);
            this.panelQuoteList.Controls.Add(this.btnFontSet2);
            this.panelQuoteList.Controls.Add(this.btnFontSet1);
            this.panelQuoteList.Controls.Add(this.label12);
            this.panelQuoteList.Location = new System.Drawing.Point(0xc7, 12);
            this.panelQuoteList.Name = "panelQuoteList";
            this.panelQuoteList.Size = new Size(0x182, 0x12f);
            this.panelQuoteList.TabIndex = 3;
            this.panelQuoteList.Visible = false;
            this.cbxBorderDisplayTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxBorderDisplayTime.FormattingEnabled = true;
            this.cbxBorderDisplayTime.Items.AddRange(new object[] { "5", "4", "3", "2", "1", "0" });
            this.cbxBorderDisplayTime.Location = new System.Drawing.Point(0x8d, 0xa7);
            this.cbxBorderDisplayTime.Name = "cbxBorderDisplayTime";
            this.cbxBorderDisplayTime.Size = new Size(0x48, 20);
            this.cbxBorderDisplayTime.TabIndex = 4;
            this.cbxDefaultQuoteList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxDefaultQuoteList.FormattingEnabled = true;
            this.cbxDefaultQuoteList.Location = new System.Drawing.Point(0x8d, 0x80);
            this.cbxDefaultQuoteList.Name = "cbxDefaultQuoteList";
            this.cbxDefaultQuoteList.Size = new Size(0x79, 20);
            this.cbxDefaultQuoteList.TabIndex = 4;
            this.lblFontShow3.AutoEllipsis = true;
            this.lblFontShow3.Font = new Font("Arial", 9f);
            this.lblFontShow3.Location = new System.Drawing.Point(0x8a, 0x42);
            this.lblFontShow3.Name = "lblFontShow3";
            this.lblFontShow3.Size = new Size(0x6f, 0x12);
            this.lblFontShow3.TabIndex = 1;
            this.lblFontShow3.Text = "Arial,9";
            this.lblFontShow3.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFontShow4.AutoEllipsis = true;
            this.lblFontShow4.Font = new Font("宋体", 9f);
            this.lblFontShow4.Location = new System.Drawing.Point(0x89, 90);
            this.lblFontShow4.Name = "lblFontShow4";
            this.lblFontShow4.Size = new Size(0x6f, 0x12);
            this.lblFontShow4.TabIndex = 1;
            this.lblFontShow4.Text = "宋体,9";
            this.lblFontShow4.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFontShow2.AutoEllipsis = true;
            this.lblFontShow2.Location = new System.Drawing.Point(0x8b, 40);
            this.lblFontShow2.Name = "lblFontShow2";
            this.lblFontShow2.Size = new Size(0x6f, 0x12);
            this.lblFontShow2.TabIndex = 1;
            this.lblFontShow2.Text = "宋体,9";
            this.lblFontShow2.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFontShow1.AutoEllipsis = true;
            this.lblFontShow1.Font = new Font("宋体", 9f);
            this.lblFontShow1.Location = new System.Drawing.Point(0x89, 15);
            this.lblFontShow1.Name = "lblFontShow1";
            this.lblFontShow1.Size = new Size(0x6f, 0x12);
            this.lblFontShow1.TabIndex = 1;
            this.lblFontShow1.Text = "宋体,9";
            this.lblFontShow1.TextAlign = ContentAlignment.MiddleLeft;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(0x4d, 0x45);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x3b, 12);
            this.label19.TabIndex = 1;
            this.label19.Text = "行情字体:";
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(0x1d, 0x5d);
            this.label24.Name = "label24";
            this.label24.Size = new Size(0x6b, 12);
            this.label24.TabIndex = 1;
            this.label24.Text = "行情列表抬头字体:";
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(0x1d, 0x2b);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0x6b, 12);
            this.label22.TabIndex = 1;
            this.label22.Text = "行情列表中文字体:";
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(0x29, 0x12);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x5f, 12);
            this.label20.TabIndex = 1;
            this.label20.Text = "报价牌抬头字体:";
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(0xde, 0xab);
            this.label23.Name = "label23";
            this.label23.Size = new Size(0x11, 12);
            this.label23.TabIndex = 1;
            this.label23.Text = "秒";
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(0x10, 170);
            this.label21.Name = "label21";
            this.label21.Size = new Size(0x77, 12);
            this.label21.TabIndex = 1;
            this.label21.Text = "行情跳动框显示时间:";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(0x1c, 0x83);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x6b, 12);
            this.label17.TabIndex = 1;
            this.label17.Text = "默认打开行情列表:";
            this.comboFontStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboFontStyle.FormattingEnabled = true;
            this.comboFontStyle.Items.AddRange(new object[] { "小", "中", "大" });
            this.comboFontStyle.Location = new System.Drawing.Point(0x83, 0xee);
            this.comboFontStyle.Name = "comboFontStyle";
            this.comboFontStyle.Size = new Size(0x79, 20);
            this.comboFontStyle.TabIndex = 2;
            this.comboFontStyle.Visible = false;
            this.btnFontSet3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFontSet3.Location = new System.Drawing.Point(280, 0x41);
            this.btnFontSet3.Name = "btnFontSet3";
            this.btnFontSet3.Size = new Size(0x3e, 0x15);
            this.btnFontSet3.TabIndex = 3;
            this.btnFontSet3.Text = "设置...";
            this.btnFontSet3.UseVisualStyleBackColor = true;
            this.btnFontSet3.Click += new EventHandler(this.btnFontSet1_Click);
            this.btnFontSet4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFontSet4.Location = new System.Drawing.Point(280, 0x59);
            this.btnFontSet4.Name = "btnFontSet4";
            this.btnFontSet4.Size = new Size(0x3e, 0x15);
            this.btnFontSet4.TabIndex = 3;
            this.btnFontSet4.Text = "设置...";
            this.btnFontSet4.UseVisualStyleBackColor = true;
            this.btnFontSet4.Click += new EventHandler(this.btnFontSet1_Click);
            this.btnFontSet2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFontSet2.Location = new System.Drawing.Point(280, 40);
            this.btnFontSet2.Name = "btnFontSet2";
            this.btnFontSet2.Size = new Size(0x3e, 0x15);
            this.btnFontSet2.TabIndex = 3;
            this.btnFontSet2.Text = "设置...";
            this.btnFontSet2.UseVisualStyleBackColor = true;
            this.btnFontSet2.Click += new EventHandler(this.btnFontSet1_Click);
            this.btnFontSet1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFontSet1.Location = new System.Drawing.Point(280, 14);
            this.btnFontSet1.Name = "btnFontSet1";
            this.btnFontSet1.Size = new Size(0x3e, 0x15);
            this.btnFontSet1.TabIndex = 3;
            this.btnFontSet1.Text = "设置...";
            this.btnFontSet1.UseVisualStyleBackColor = true;
            this.btnFontSet1.Click += new EventHandler(this.btnFontSet1_Click);
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(0x18, 0xf1);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x65, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "行情列表字体样式";
            this.label12.Visible = false;
            this.btnResumeOption.Location = new System.Drawing.Point(0x13e, 0x151);
            this.btnResumeOption.Name = "btnResumeOption";
            this.btnResumeOption.Size = new Size(0x5e, 0x17);
            this.btnResumeOption.TabIndex = 11;
            this.btnResumeOption.Text = "恢复默认设置";
            this.btnResumeOption.UseVisualStyleBackColor = true;
            this.btnResumeOption.Click += new EventHandler(this.btnResumeOption_Click);
            base.AcceptButton = this.btnOk;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x252, 0x174);
            base.Controls.Add(this.btnResumeOption);
            base.Controls.Add(this.btnExport);
            base.Controls.Add(this.panelQuoteList);
            base.Controls.Add(this.panelQuoteView);
            base.Controls.Add(this.btnImport);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.tvOption);
            base.Controls.Add(this.panelEnvirConventional);
            base.Controls.Add(this.panelMouse);
            base.Controls.Add(this.panelImportExport);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "OptionForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "系统选项";
            this.panelEnvirConventional.ResumeLayout(false);
            this.panelEnvirConventional.PerformLayout();
            this.panelKeyboard.ResumeLayout(false);
            this.panelKeyboard.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panelImportExport.ResumeLayout(false);
            this.panelImportExport.PerformLayout();
            this.panelMouse.ResumeLayout(false);
            this.panelMouse.PerformLayout();
            this.panelQuoteView.ResumeLayout(false);
            this.panelQuoteView.PerformLayout();
            this.editPricePanelWidth.EndInit();
            this.panelQuoteList.ResumeLayout(false);
            this.panelQuoteList.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The base Load event is raised first. The three loaders then fill the controls, and the
        /// permission check runs last so it can override the news-bar box that LoadEnvironment set.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LoadEnvironment();
            this.LoadQuoteView();
            this.LoadQuoteList();
            // A null permission string counts as not granted. Without that code followed by a
            // comma, the news-bar box is cleared and hidden, so OK saves NewsBarVisible as false.
            if ((PremissionHelper.ModulePremission == null) || !PremissionHelper.ModulePremission.Contains("030015,"))
            {
                this.chkNewsBarVisible.Checked = false;
                this.chkNewsBarVisible.Visible = false;
            }
        }

        /// <summary>
        /// Shows the one panel matching the selected node's Tag and hides every other panel.
        /// </summary>
        private void tvOption_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            // Concatenating with string.Empty turns a null Tag into "", which matches no case.
            switch ((string.Empty + node.Tag))
            {
                case "Conventional":
                    this.panelEnvirConventional.Visible = true;
                    this.panelKeyboard.Visible = false;
                    this.panelMouse.Visible = false;
                    this.panelImportExport.Visible = false;
                    this.panelQuoteView.Visible = false;
                    this.panelQuoteList.Visible = false;
                    return;

                case "Keyboard":
                    this.panelKeyboard.Visible = true;
                    this.panelEnvirConventional.Visible = false;
                    this.panelMouse.Visible = false;
                    this.panelImportExport.Visible = false;
                    this.panelQuoteView.Visible = false;
                    this.panelQuoteList.Visible = false;
                    return;

                case "ImportExport":
                    this.panelEnvirConventional.Visible = false;
                    this.panelKeyboard.Visible = false;
                    this.panelMouse.Visible = false;
                    this.panelImportExport.Visible = true;
                    this.panelQuoteView.Visible = false;
                    this.panelQuoteList.Visible = false;
                    return;

                case "QuoteView":
                    this.panelEnvirConventional.Visible = false;
                    this.panelKeyboard.Visible = false;
                    this.panelMouse.Visible = false;
                    this.panelImportExport.Visible = false;
                    this.panelQuoteView.Visible = true;
                    this.panelQuoteList.Visible = false;
                    return;

                case "Mouse":
                    this.panelEnvirConventional.Visible = false;
                    this.panelKeyboard.Visible = false;
                    this.panelMouse.Visible = true;
                    this.panelImportExport.Visible = false;
                    this.panelQuoteView.Visible = false;
                    this.panelQuoteList.Visible = false;
                    return;

                case "QuoteList":
                    this.panelEnvirConventional.Visible = false;
                    this.panelKeyboard.Visible = false;
                    this.panelMouse.Visible = false;
                    this.panelImportExport.Visible = false;
                    this.panelQuoteView.Visible = false;
                    this.panelQuoteList.Visible = true;
                    return;
            }
            // A Tag that matches no case hides every panel, leaving the right side empty.
            this.panelEnvirConventional.Visible = false;
            this.panelKeyboard.Visible = false;
            this.panelMouse.Visible = false;
            this.panelImportExport.Visible = false;
            this.panelQuoteView.Visible = false;
            this.panelQuoteList.Visible = false;
        }

        /// <summary>
        /// Turns a key press into a hot key. Ctrl is checked before Alt and Alt before Shift, so
        /// Ctrl+Alt+K is recorded as Ctrl+K. Presses that are not accepted clear the text but keep
        /// the previously captured values.
        /// </summary>
        private void txtSetHotKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Handled)
            {
                // The KeyCode check skips the Ctrl key itself. Ctrl+K, for example, stores
                // modifier 2 and main key (int)Keys.K, which is 75.
                if (e.Control && (e.KeyCode != Keys.ControlKey))
                {
                    this.txtSetHotKey.Text = "Ctrl + " + e.KeyCode.ToString();
                    this.keyModifiers = 2;
                    this.mainKeyPass = (int)e.KeyCode;
                }
                else if (e.Alt && (e.KeyCode != Keys.Menu))
                {
                    this.txtSetHotKey.Text = "Alt + " + e.KeyCode.ToString();
                    this.keyModifiers = 1;
                    this.mainKeyPass = (int)e.KeyCode;
                }
                else if (e.Shift && (e.KeyCode != Keys.ShiftKey))
                {
                    // Shift is accepted only together with F1..F12; Shift+F5, for example, stores
                    // 4 and (int)Keys.F5.
                    switch (e.KeyCode)
                    {
                        case Keys.F1:
                        case Keys.F2:
                        case Keys.F3:
                        case Keys.F4:
                        case Keys.F5:
                        case Keys.F6:
                        case Keys.F7:
                        case Keys.F8:
                        case Keys.F9:
                        case Keys.F10:
                        case Keys.F11:
                        case Keys.F12:
                            this.txtSetHotKey.Text = "Shift + " + e.KeyCode.ToString();
                            this.keyModifiers = 4;
                            this.mainKeyPass = (int)e.KeyCode;
                            return;
                    }
                    // Any other Shift combination blanks the text but leaves keyModifiers and
                    // mainKeyPass unchanged.
                    this.txtSetHotKey.Text = "";
                }
                else
                {
                    // A key with no modifier, or a modifier pressed alone, also blanks the text
                    // without changing the stored fields.
                    this.txtSetHotKey.Text = "";
                }
            }
        }
        /// <summary>
        /// Fills the quote-list panel. Candidate names for the default list come from up to four
        /// sources, added in order. Then the saved choices are applied and the font previews are
        /// loaded.
        /// </summary>
        private void LoadQuoteList()
        {
            this.comboFontStyle.SelectedIndex = 1 + ((int)ApplicationOptions.Default.QuoteList.FontStyle);
            // Page labels are used when any exist; otherwise the nominal exchange abbreviation is
            // added, but only when it is not empty. Custom plates and category menus are added
            // after either of these.
            if (GroupConfigManager.PageList.Count > 0)
            {
                for (int i = 0; i < GroupConfigManager.PageList.Count; i++)
                {
                    this.cbxDefaultQuoteList.Items.Add(GroupConfigManager.PageList[i].LableName);
                }
            }
            else if (!string.IsNullOrEmpty(QuoteCategoryManager.NominalExchangeAbbr))
            {
                this.cbxDefaultQuoteList.Items.Add(QuoteCategoryManager.NominalExchangeAbbr);
            }
            if (UserManager.CustomPlate != null)
            {
                foreach (Zalrilia.Apis.Data.Plate plate in UserManager.CustomPlate)
                {
                    this.cbxDefaultQuoteList.Items.Add(plate.Name);
                }
            }
            if (Zalrilia.Apis.CommonControl.Quote.CategoryMenuManager.lstCategoryMenuData != null)
            {
                foreach (CategoryMenuData data in Zalrilia.Apis.CommonControl.Quote.CategoryMenuManager.lstCategoryMenuData)
                {
                    this.cbxDefaultQuoteList.Items.Add(data.strModeName);
                }
            }
            // The saved name is applied only after every candidate has been added, so a saved name
            // that appears in the list can be matched.
            this.cbxDefaultQuoteList.Text = ApplicationOptions.Default.QuoteList.DefaultQuoteList;
            this.cbxBorderDisplayTime.Text = ApplicationOptions.Default.QuoteList.BorderDisplayTime.ToString();
            // Runs last so ApplicationOptions.Default starts from the fonts currently held in
            // PriceSources.
            this.InitPriceCardFont();
        }

        /// <summary>
        /// Copies the live fonts from PriceSources into ApplicationOptions.Default. This discards
        /// any font a font dialog stored during an earlier session that was cancelled. It then
        /// shows each font in its preview label.
        /// </summary>
        private void InitPriceCardFont()
        {
            ApplicationOptions.Default.QuoteList.PriceHeadFont = PriceSources.PriceHeadFont;
            ApplicationOptions.Default.QuoteList.RowFieldFont = PriceSources.RowFieldFont;
            ApplicationOptions.Default.QuoteList.RowHeadFont = PriceSources.RowHeadFont;
            ApplicationOptions.Default.QuoteList.RowValueFont = PriceSources.RowValueFont;
            this.lblFontShow1.Font = ApplicationOptions.Default.QuoteList.PriceHeadFont;
            // The size is rounded for display, so a 9.75 pt font appears as "…,10".
            this.lblFontShow1.Text = ApplicationOptions.Default.QuoteList.PriceHeadFont.FontFamily.Name + "," + Math.Round((double)ApplicationOptions.Default.QuoteList.PriceHeadFont.Size);
            this.lblFontShow2.Font = ApplicationOptions.Default.QuoteList.RowFieldFont;
            this.lblFontShow2.Text = ApplicationOptions.Default.QuoteList.RowFieldFont.FontFamily.Name + "," + Math.Round((double)ApplicationOptions.Default.QuoteList.RowFieldFont.Size);
            this.lblFontShow4.Font = ApplicationOptions.Default.QuoteList.RowHeadFont;
            this.lblFontShow4.Text = ApplicationOptions.Default.QuoteList.RowHeadFont.FontFamily.Name + "," + Math.Round((double)ApplicationOptions.Default.QuoteList.RowHeadFont.Size);
            this.lblFontShow3.Font = ApplicationOptions.Default.QuoteList.RowValueFont;
            this.lblFontShow3.Text = ApplicationOptions.Default.QuoteList.RowValueFont.FontFamily.Name + "," + Math.Round((double)ApplicationOptions.Default.QuoteList.RowValueFont.Size);
        }

        /// <summary>
        /// Fills the technical-analysis panel from ApplicationOptions.Default.QuoteView.
        /// </summary>
        private void LoadQuoteView()
        {
            this.comboQuoteViewOpen.SelectedIndex = (int)ApplicationOptions.Default.QuoteView.OpenMode;
            this.comboDrawLine.SelectedIndex = (int)ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
            // Out-of-range widths are corrected in ApplicationOptions.Default itself, not only in
            // the box: a stored 650 becomes 500, and a stored 40 becomes 100.
            if (ApplicationOptions.Default.QuoteView.PricePanelWidth > this.editPricePanelWidth.Maximum)
            {
                ApplicationOptions.Default.QuoteView.PricePanelWidth = (int)this.editPricePanelWidth.Maximum;
            }
            if (ApplicationOptions.Default.QuoteView.PricePanelWidth < this.editPricePanelWidth.Minimum)
            {
                ApplicationOptions.Default.QuoteView.PricePanelWidth = (int)this.editPricePanelWidth.Minimum;
            }
            this.editPricePanelWidth.Value = ApplicationOptions.Default.QuoteView.PricePanelWidth;
            this.comboViewCount.SelectedItem = (int)ApplicationOptions.Default.QuoteView.ViewCount;
            this.chkRelevanceState.Checked = ApplicationOptions.Default.QuoteView.RelevancePanelState;
            this.comboLeftShow.SelectedIndex = (int)ApplicationOptions.Default.QuoteView.LeftAxis;
            this.comboRightShow.SelectedIndex = (int)ApplicationOptions.Default.QuoteView.RightAxis;
            // None means no saved position, so the index falls back to
            // ApplicationParamater.NominalInfo.RelevanceVisible.
            if (ApplicationOptions.Default.QuoteView.VisiblePosition == RelevancePosition.None)
            {
                this.comboRelevance.SelectedIndex = ApplicationParamater.NominalInfo.RelevanceVisible;
            }
            else
            {
                this.comboRelevance.SelectedIndex = (int)ApplicationOptions.Default.QuoteView.VisiblePosition;
            }
        }

        /// <summary>
        /// Fills the environment, import/export and mouse panels and the hot-key fields from
        /// ApplicationOptions.Default.
        /// </summary>
        private void LoadEnvironment()
        {
            switch (ApplicationOptions.Default.MdiLayoutMode)
            {
                case 0:
                    this.radioCascade.Checked = true;
                    break;

                case 1:
                    this.radioTileHorizontal.Checked = true;
                    break;

                case 2:
                    this.radioTileVertical.Checked = true;
                    break;
                case 6:
                    this.rabCoustom.Checked = true;
                    break;

                default:
                    this.radioTabbed.Checked = true;
                    break;
            }
            this.cobToolBarStyle.SelectedIndex = ((int)ApplicationOptions.Default.ToolBarMode) - 1;
            this.checkToolBarVisible.Checked = ApplicationOptions.Default.ToolBarVisible;
            this.checkStatusBarVisible.Checked = ApplicationOptions.Default.StatusBarVisible;
            this.chkNewsBarVisible.Checked = ApplicationOptions.Default.NewsBarVisible;
            // Tests each bit of the import/export mode separately, so modes can combine; a mode of
            // 7 checks all three boxes.
            if ((((int)ApplicationOptions.Default.ImportExportMode) & 1) == 1)
            {
                this.checkChooseEnvir.Checked = true;
            }
            if ((((int)ApplicationOptions.Default.ImportExportMode) & 2) == 2)
            {
                this.checkQuoteChart.Checked = true;
            }
            if ((((int)ApplicationOptions.Default.ImportExportMode) & 4) == 4)
            {
                this.checkUserData.Checked = true;
            }
            this.comboWheel.SelectedIndex = (int)ApplicationOptions.Default.MouseListWheelMode;
            // A stored 0 for either part falls back to Ctrl and F1, so a key that was never set
            // still shows and saves as Ctrl+F1.
            KeyModifiers modifiers = (KeyModifiers)ApplicationOptions.Default.KeyModifiers;
            Keys keys = (Keys)ApplicationOptions.Default.MainPress;
            if (modifiers == KeyModifiers.None)
            {
                modifiers = KeyModifiers.Control;
            }
            if (keys == Keys.None)
            {
                keys = Keys.F1;
            }
            // Shows the enum member names joined by "+", without spaces. This differs from the
            // "Ctrl + K" form that txtSetHotKey_KeyDown writes.
            this.txtSetHotKey.Text = modifiers.ToString() + "+" + keys.ToString();
            this.keyModifiers = (int)modifiers;
            this.mainKeyPass = (int)keys;
        }

        /// <summary>
        /// Resets the four fonts in ApplicationOptions.Default at once, not only in the controls,
        /// and refreshes the previews. PriceSources receives them only if OK is pressed.
        /// </summary>
        private void SetDefaultPriceCardFont()
        {
            // The two 9.75 pt fonts display as size 10 in their labels, because the preview text
            // rounds the size.
            ApplicationOptions.Default.QuoteList.PriceHeadFont = new Font("宋体", 9.75f, FontStyle.Regular);
            ApplicationOptions.Default.QuoteList.RowFieldFont = new Font("宋体", 9f, FontStyle.Regular);
            ApplicationOptions.Default.QuoteList.RowHeadFont = new Font("宋体", 9.75f, FontStyle.Regular);
            ApplicationOptions.Default.QuoteList.RowValueFont = new Font("Arial", 9f, FontStyle.Regular);
            this.lblFontShow1.Font = ApplicationOptions.Default.QuoteList.PriceHeadFont;
            this.lblFontShow1.Text = ApplicationOptions.Default.QuoteList.PriceHeadFont.FontFamily.Name + "," + Math.Round((double)ApplicationOptions.Default.QuoteList.PriceHeadFont.Size);
            this.lblFontShow2.Font = ApplicationOptions.Default.QuoteList.RowFieldFont;
            this.lblFontShow2.Text = ApplicationOptions.Default.QuoteList.RowFieldFont.FontFamily.Name + "," + Math.Round((double)ApplicationOptions.Default.QuoteList.RowFieldFont.Size);
            this.lblFontShow4.Font = ApplicationOptions.Default.QuoteList.RowHeadFont;
            this.lblFontShow4.Text = ApplicationOptions.Default.QuoteList.RowHeadFont.FontFamily.Name + "," + Math.Round((double)ApplicationOptions.Default.QuoteList.RowHeadFont.Size);
            this.lblFontShow3.Font = ApplicationOptions.Default.QuoteList.RowValueFont;
            this.lblFontShow3.Text = ApplicationOptions.Default.QuoteList.RowValueFont.FontFamily.Name + "," + Math.Round((double)ApplicationOptions.Default.QuoteList.RowValueFont.Size);
        }
    }
}
