/*
 * Shows one quoted goods item in a top grid and a set of related goods in a lower grid, with a
 * combo box choosing which relation fills the lower grid. InitQuote loads the main row, fills the
 * combo box from QuoteRelevanceExpress and selects an entry, and that selection fires
 * comboBox1_SelectedValueChanged, which loads the lower grid. Each grid's visible goods are
 * registered with QuoteGoodsManager under one of two static keys. The manager's control and tick
 * events then come back here to redraw matching rows. A separate horizontal scroll bar mirrors the
 * lower grid's scroll range and moves both grids together.
 */
namespace Zalrilia.Apis.QuoteRelevance
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using Zalrilia.Apis.CommonControl;
    using Zalrilia.Apis.CommonControl.Quote;
    using Zalrilia.Apis.Data;
    using Zalrilia.Apis.Management;
    using Zalrilia.Apis.QuoteRelevance.Properties;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class RelevanceForm : Form
    {
        private IContainer components = null;
        private HScrollBar hScrollBar1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
        private Collection<RelevanceExpress> m_ExpressCollection;
        /// <summary>
        /// These keys are static, so every RelevanceForm instance registers its goods with
        /// QuoteGoodsManager under the same two keys.
        /// </summary>
        private static object QuoteRelevanceMainGoodsKey = new object();
        private static object QuoteRelevanceGoodsKey = new object();
        /// <summary>
        /// Set by InitQuote and null before it. While it is null, OnVisibleGoodsChanged, the
        /// main-row tick refresh and the main grid's open action all do nothing.
        /// </summary>
        private QuoteGoods m_MainGoods;
        private Panel panel1;
        private QuoteGrid quoteGridMain;
        private Panel panel2;
        private QuoteGrid quoteGrid1;

        public RelevanceForm()
        {
            this.InitializeComponent();
            // Subscribes to static QuoteGoodsManager events, so the form stays referenced by them
            // until UnregistEvent runs.
            this.RegistEvent();
        }

        /// <summary>
        /// Also runs when InitQuote sets SelectedIndex. Category loads goods selected by the
        /// entry's Expression. Plate ignores Expression and loads the index components of
        /// m_MainGoods. CustomPlate loads custom plate goods.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.comboBox1.SelectedItem != null)
            {
                RelevanceExpress selectedItem = (RelevanceExpress) this.comboBox1.SelectedItem;
                switch (selectedItem.ExpressType)
                {
                    case RelevanceExpressType.Category:
                        this.quoteGrid1.GoodsRows = QuoteCategoryManager.SelectGoodsRow(selectedItem.Expression, true);
                        // Columns are rebuilt from the loaded goods' category, so an empty result
                        // leaves the columns from the previous selection in place.
                        if (this.quoteGrid1.VisibleGoods != null)
                        {
                            PriceSources.CreateField(this.quoteGrid1.Columns, this.quoteGrid1.VisibleGoods.QuoteCategory);
                        }
                        break;

                    case RelevanceExpressType.Plate:
                        this.quoteGrid1.GoodsRows = QuoteCategoryManager.SelectIndexComponentRow(this.m_MainGoods);
                        if (this.quoteGrid1.VisibleGoods != null)
                        {
                            PriceSources.CreateField(this.quoteGrid1.Columns, this.quoteGrid1.VisibleGoods.QuoteCategory);
                        }
                        break;

                    case RelevanceExpressType.CustomPlate:
                        this.quoteGrid1.GoodsRows = QuoteCategoryManager.SelectCustomPlateGoods(selectedItem.Expression);
                        // CustomPlate always builds stock columns, even when no goods were found.
                        PriceSources.CreateField(this.quoteGrid1.Columns, QuoteCategory.Stock);
                        break;
                }
                // An empty lower grid drops its registration rather than keeping the goods from
                // the previous selection.
                if ((this.quoteGrid1.VisibleGoods != null) && (this.quoteGrid1.VisibleGoods.Count > 0))
                {
                    QuoteGoodsManager.AddGoods(QuoteRelevanceGoodsKey, this.quoteGrid1.VisibleGoods);
                }
                else
                {
                    QuoteGoodsManager.Remove(QuoteRelevanceGoodsKey);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs here as well as in FormClosed, so the static subscriptions are dropped even
            // when the form is disposed without being closed.
            this.UnregistEvent();
            base.Dispose(disposing);
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // Both grids get the same horizontal offset, which keeps their columns aligned.
            if (e.NewValue != e.OldValue)
            {
                this.quoteGridMain.ScrollInfo.HScroll.Value = e.NewValue;
                this.quoteGrid1.ScrollInfo.HScroll.Value = e.NewValue;
            }
        }

        /// <summary>
        /// Reloads the whole form and can be called repeatedly on the one instance RelevanceManager
        /// keeps.
        /// </summary>
        internal void InitQuote(QuoteGoods quoteGoods, RelevanceExpress relevanceExpress)
        {
            this.Text = string.Format(Resources.RelevanceFormText, quoteGoods.Name);
            this.m_MainGoods = quoteGoods;
            // The main grid holds exactly one row, looked up in the goods cache by exchange code
            // and goods code.
            this.quoteGridMain.GoodsRows = new DataRow[] { Caches.Find(MemoryCacheType.Goods, new object[] { quoteGoods.ExchangeCode, quoteGoods.GoodsCode }) };
            PriceSources.CreateField(this.quoteGridMain.Columns, quoteGoods.Category);
            if (this.quoteGridMain.VisibleGoods != null)
            {
                // Unlike the lower grid's registration, this one also passes the main goods
                // itself.
                QuoteGoodsManager.AddGoods(QuoteRelevanceMainGoodsKey, this.quoteGridMain.VisibleGoods, this.m_MainGoods);
            }
            // Clearing first stops entries from an earlier InitQuote call from piling up.
            this.comboBox1.Properties.Items.Clear();
            this.m_ExpressCollection = QuoteRelevanceExpress.GetRelevanceExpress(quoteGoods);
            foreach (RelevanceExpress express in this.m_ExpressCollection)
            {
                this.comboBox1.Properties.Items.Add(express);
            }
            // Selecting the first entry triggers the change handler, which loads the lower grid.
            this.comboBox1.SelectedIndex = 0;
            if (relevanceExpress != null)
            {
                // Linear search by Code, where the first match wins. For example, with codes A, B,
                // C and a requested C, index 2 is selected. With no match, index 0 stays selected.
                int selectedIndex = 0;
                int index = 0;
                while (index < this.m_ExpressCollection.Count)
                {
                    if (this.m_ExpressCollection[index].Code.Equals(relevanceExpress.Code))
                    {
                        selectedIndex = index;
                        break;
                    }
                    index++;
                }
                this.comboBox1.SelectedIndex = selectedIndex;
            }
        }

        private void InitializeComponent()
        {
            this.hScrollBar1 = new HScrollBar();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.quoteGridMain = new QuoteGrid();
            this.quoteGrid1 = new QuoteGrid();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize) this.comboBox1.Properties).BeginInit();
            base.SuspendLayout();
            this.hScrollBar1.Dock = DockStyle.Bottom;
            this.hScrollBar1.Location = new Point(0, 0x21e);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new Size(0x310, 20);
            this.hScrollBar1.TabIndex = 5;
            this.hScrollBar1.Scroll += new ScrollEventHandler(this.hScrollBar1_Scroll);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.quoteGridMain);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x310, 0x4f);
            this.panel1.TabIndex = 6;
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 0x36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x310, 0x19);
            this.panel2.TabIndex = 1;
            this.comboBox1.Location = new Point(3, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBox1.Properties.Appearance.BackColor = Color.Black;
            this.comboBox1.Properties.Appearance.ForeColor = Color.FromArgb(2, 0xe2, 0xf4);
            this.comboBox1.Properties.Appearance.Options.UseBackColor = true;
            this.comboBox1.Properties.Appearance.Options.UseForeColor = true;
            this.comboBox1.Properties.AppearanceDropDown.BackColor = Color.Black;
            this.comboBox1.Properties.AppearanceDropDown.BorderColor = Color.Black;
            this.comboBox1.Properties.AppearanceDropDown.ForeColor = Color.WhiteSmoke;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.comboBox1.Properties.AppearanceFocused.BackColor = Color.Black;
            this.comboBox1.Properties.AppearanceFocused.BorderColor = Color.Black;
            this.comboBox1.Properties.AppearanceFocused.ForeColor = Color.FromArgb(2, 0xe2, 0xf4);
            this.comboBox1.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBox1.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.comboBox1.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBox1.Properties.BorderStyle = BorderStyles.NoBorder;
            this.comboBox1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.CloseUpKey = new KeyShortcut(Keys.None);
            this.comboBox1.Properties.DropDownRows = 9;
            this.comboBox1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.comboBox1.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.comboBox1.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.comboBox1.Properties.SelectedValueChanged += new EventHandler(this.comboBox1_SelectedValueChanged);
            this.comboBox1.Size = new Size(210, 0x13);
            this.comboBox1.TabIndex = 1;
            this.quoteGridMain.BackColor = Color.Black;
            this.quoteGridMain.ColumnIndicatorText = null;
            this.quoteGridMain.Dock = DockStyle.Top;
            this.quoteGridMain.Filter = null;
            this.quoteGridMain.FocusedRowHandle = -999999;
            this.quoteGridMain.FontStyle = QuoteGridFontStyle.Normal;
            this.quoteGridMain.ForeColor = Color.WhiteSmoke;
            this.quoteGridMain.GoodsRows = null;
            this.quoteGridMain.Location = new Point(0, 0);
            this.quoteGridMain.Name = "quoteGridMain";
            this.quoteGridMain.ShowHScroll = true;
            this.quoteGridMain.Size = new Size(0x310, 0x49);
            this.quoteGridMain.TabIndex = 0;
            this.quoteGridMain.CustomDrawCell += new EventHandler<CustomDrawCellEventArgs>(this.quoteGridMain_CustomDrawCell);
            this.quoteGridMain.FocusedRowOpen += new EventHandler(this.quoteGridMain_FocusedRowOpen);
            this.quoteGrid1.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.quoteGrid1.BackColor = Color.Black;
            this.quoteGrid1.ColumnIndicatorText = null;
            this.quoteGrid1.Filter = null;
            this.quoteGrid1.FocusedRowHandle = -999999;
            this.quoteGrid1.FontStyle = QuoteGridFontStyle.Normal;
            this.quoteGrid1.ForeColor = Color.WhiteSmoke;
            this.quoteGrid1.GoodsRows = null;
            this.quoteGrid1.Location = new Point(0, 0x4f);
            this.quoteGrid1.Name = "quoteGrid1";
            this.quoteGrid1.Size = new Size(0x310, 0x1e1);
            this.quoteGrid1.TabIndex = 4;
            this.quoteGrid1.CustomDrawCell += new EventHandler<CustomDrawCellEventArgs>(this.quoteGrid1_CustomDrawCell);
            this.quoteGrid1.ScrollInfoPropertiesChanged += new EventHandler(this.quoteGrid1_ScrollInfoPropertiesChanged);
            this.quoteGrid1.FocusedRowOpen += new EventHandler(this.quoteGrid1_FocusedRowOpen);
            this.quoteGrid1.VisibleGoodsChanged += new EventHandler(this.quoteGrid1_VisibleGoodsChanged);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            base.ClientSize = new Size(0x310, 0x232);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.hScrollBar1);
            base.Controls.Add(this.quoteGrid1);
            this.ForeColor = Color.WhiteSmoke;
            base.KeyPreview = true;
            base.Name = "RelevanceForm";
            base.ShowIcon = false;
            this.Text = "关联报价[{0}]";
            base.Deactivate += new EventHandler(this.QuoteListForm_Deactivate);
            base.Activated += new EventHandler(this.QuoteListForm_Activated);
            base.FormClosed += new FormClosedEventHandler(this.RelevanceForm_FormClosed);
            base.KeyPress += new KeyPressEventHandler(this.RelevanceForm_KeyPress);
            base.KeyUp += new KeyEventHandler(this.RelevanceForm_KeyUp);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize) this.comboBox1.Properties).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Re-sends both grids' goods to QuoteGoodsManager. Unlike the combo handler, it never
        /// removes a registration when a grid is empty.
        /// </summary>
        private void OnVisibleGoodsChanged()
        {
            if (this.m_MainGoods != null)
            {
                if ((this.quoteGridMain.VisibleGoods != null) && (this.quoteGridMain.VisibleGoods.Count > 0))
                {
                    QuoteGoodsManager.AddGoods(QuoteRelevanceMainGoodsKey, this.quoteGridMain.VisibleGoods, this.m_MainGoods);
                }
                if ((this.quoteGrid1.VisibleGoods != null) && (this.quoteGrid1.VisibleGoods.Count > 0))
                {
                    QuoteGoodsManager.AddGoods(QuoteRelevanceGoodsKey, this.quoteGrid1.VisibleGoods);
                }
            }
        }

        /// <summary>
        /// Finds the goods named in the control message in each grid and redraws only that row,
        /// converting the visible index to a row handle. Goods found in neither grid are ignored.
        /// </summary>
        private void QuoteGoodsManager_QuoteGoodsClear(object sender, QuoteControlMessageEventArgs e)
        {
            int index = -1;
            if (this.quoteGridMain.VisibleGoods != null)
            {
                index = this.quoteGridMain.VisibleGoods.IndexOf(e.Goods);
                if (index > -1)
                {
                    this.quoteGridMain.RefreshRow(this.quoteGridMain.GetRowHandle(index));
                }
            }
            if (this.quoteGrid1.VisibleGoods != null)
            {
                index = this.quoteGrid1.VisibleGoods.IndexOf(e.Goods);
                if (index > -1)
                {
                    this.quoteGrid1.RefreshRow(this.quoteGrid1.GetRowHandle(index));
                }
            }
        }

        /// <summary>
        /// Each tick in the batch is matched to the lower grid by goods Id.
        /// </summary>
        private void QuoteGoodsManager_UpdateLastTik(object sender, UpdateLastTikEventArgs e)
        {
            if (this.quoteGrid1.VisibleGoods != null)
            {
                Collection<LastTikQuote> quoteTiks = e.QuoteTiks;
                foreach (LastTikQuote quote in quoteTiks)
                {
                    int visibleIndex = this.quoteGrid1.VisibleGoods.IndexOf(quote.Goods.Id);
                    if (visibleIndex > -1)
                    {
                        this.quoteGrid1.RefreshRow(this.quoteGrid1.GetRowHandle(visibleIndex));
                    }
                }
            }
            if (this.m_MainGoods != null)
            {
                // The single main row is redrawn on every batch while a main goods is set, without
                // checking whether the batch contains it.
                this.quoteGridMain.RefreshRow(0);
            }
        }

        /// <summary>
        /// Same lookup as the control-message handler, applied to one tick quote and both grids.
        /// </summary>
        private void QuoteGoodsManager_UpdateTikQuote(object sender, UpdateTikQuoteEventArgs e)
        {
            int index = -1;
            if (this.quoteGridMain.VisibleGoods != null)
            {
                index = this.quoteGridMain.VisibleGoods.IndexOf(e.Goods);
                if (index > -1)
                {
                    this.quoteGridMain.RefreshRow(this.quoteGridMain.GetRowHandle(index));
                }
            }
            if (this.quoteGrid1.VisibleGoods != null)
            {
                index = this.quoteGrid1.VisibleGoods.IndexOf(e.Goods);
                if (index > -1)
                {
                    this.quoteGrid1.RefreshRow(this.quoteGrid1.GetRowHandle(index));
                }
            }
        }

        private void QuoteListForm_Activated(object sender, EventArgs e)
        {
            // On activation, re-registers both grids' goods when either grid has rows.
            if ((this.quoteGrid1.RowCount > 0) || (this.quoteGridMain.RowCount > 0))
            {
                this.OnVisibleGoodsChanged();
            }
        }

        private void QuoteListForm_Deactivate(object sender, EventArgs e)
        {
        }

        private void quoteGrid1_CustomDrawCell(object sender, CustomDrawCellEventArgs e)
        {
            // Painting is delegated to PriceSources according to the row's category, and null rows
            // are skipped.
            QuoteGoods row = (QuoteGoods) e.View.GetRow(e.DrawArgs.RowHandle);
            if (row != null)
            {
                PriceSources.CustomDrawCell(row.Category, row, e);
            }
        }

        private void quoteGrid1_FocusedRowOpen(object sender, EventArgs e)
        {
            // The position passed to Open is TopRowIndex plus FocusedRowHandle. For example, top
            // row 20 and focused handle 3 give 23.
            if ((this.quoteGrid1.VisibleGoods != null) && (this.quoteGrid1.VisibleGoods.Count > 0))
            {
                QuoteGoods goods = (QuoteGoods) this.quoteGrid1.GetRow(this.quoteGrid1.FocusedRowHandle);
                QuoteGoodsManager.Open(goods, this.quoteGrid1.GoodsRows, this.quoteGrid1.TopRowIndex + this.quoteGrid1.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Copies the lower grid's scroll settings so the external bar covers the same range. Value
        /// is assigned after Minimum and Maximum, so it is checked against the new range.
        /// </summary>
        private void quoteGrid1_ScrollInfoPropertiesChanged(object sender, EventArgs e)
        {
            this.hScrollBar1.Enabled = this.quoteGrid1.ScrollInfo.HScroll.Enabled;
            this.hScrollBar1.Maximum = this.quoteGrid1.ScrollInfo.HScroll.Maximum;
            this.hScrollBar1.Minimum = this.quoteGrid1.ScrollInfo.HScroll.Minimum;
            this.hScrollBar1.SmallChange = this.quoteGrid1.ScrollInfo.HScroll.SmallChange;
            this.hScrollBar1.LargeChange = this.quoteGrid1.ScrollInfo.HScroll.LargeChange;
            this.hScrollBar1.Value = this.quoteGrid1.ScrollInfo.HScroll.Value;
        }

        /// <summary>
        /// Keeps the lower grid's registration in step with what it shows: the goods are added when
        /// present and the key is removed when the grid is empty.
        /// </summary>
        private void quoteGrid1_VisibleGoodsChanged(object sender, EventArgs e)
        {
            if ((this.quoteGrid1.VisibleGoods != null) && (this.quoteGrid1.VisibleGoods.Count > 0))
            {
                QuoteGoodsManager.AddGoods(QuoteRelevanceGoodsKey, this.quoteGrid1.VisibleGoods);
            }
            else
            {
                QuoteGoodsManager.Remove(QuoteRelevanceGoodsKey);
            }
        }

        private void quoteGridMain_CustomDrawCell(object sender, CustomDrawCellEventArgs e)
        {
            QuoteGoods row = (QuoteGoods) e.View.GetRow(e.DrawArgs.RowHandle);
            if (row != null)
            {
                PriceSources.CustomDrawCell(row.Category, row, e);
            }
        }

        /// <summary>
        /// Always opens the stored main goods, whichever row is focused, using the single-argument
        /// Open.
        /// </summary>
        private void quoteGridMain_FocusedRowOpen(object sender, EventArgs e)
        {
            if (this.m_MainGoods != null)
            {
                QuoteGoodsManager.Open(this.m_MainGoods);
            }
        }

        private void RegistEvent()
        {
            QuoteGoodsManager.QuoteControl += new EventHandler<QuoteControlMessageEventArgs>(this.QuoteGoodsManager_QuoteGoodsClear);
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_UpdateLastTik);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(this.QuoteGoodsManager_UpdateTikQuote);
        }

        /// <summary>
        /// Removes both registrations and unsubscribes, so this form no longer receives quote
        /// events.
        /// </summary>
        private void RelevanceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            QuoteGoodsManager.Remove(QuoteRelevanceMainGoodsKey);
            QuoteGoodsManager.Remove(QuoteRelevanceGoodsKey);
            this.UnregistEvent();
        }

        /// <summary>
        /// A letter or digit opens KeysWizard seeded with the key press. If it returns goods that
        /// FindGoods can locate, the form reloads with them and the default relation. Any wizard
        /// result marks the key as handled, even when no goods were found.
        /// </summary>
        private void RelevanceForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!e.Handled && char.IsLetterOrDigit(e.KeyChar))
            {
                KeysWizardResult result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods);
                if (result.HasResult)
                {
                    if (result.Type == KeysWizardFilters.Goods)
                    {
                        QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);
                        if (goods != null)
                        {
                            this.InitQuote(goods, null);
                        }
                    }
                    e.Handled = true;
                }
            }
        }

        private void RelevanceForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Handled)
            {
                // Keys.Next and Keys.Prior are Page Down and Page Up, and they page only the lower
                // grid. KeyPreview lets the form see these keys before the focused control does.
                switch (e.KeyCode)
                {
                    case Keys.Next:
                        this.quoteGrid1.MoveNextPage();
                        e.Handled = true;
                        break;

                    case Keys.Prior:
                        this.quoteGrid1.MovePrevPage();
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Delegates built from the same method and target compare equal, so these new instances
        /// remove the handlers added in RegistEvent.
        /// </summary>
        private void UnregistEvent()
        {
            QuoteGoodsManager.QuoteControl -= new EventHandler<QuoteControlMessageEventArgs>(this.QuoteGoodsManager_QuoteGoodsClear);
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_UpdateLastTik);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(this.QuoteGoodsManager_UpdateTikQuote);
        }
    }
}
