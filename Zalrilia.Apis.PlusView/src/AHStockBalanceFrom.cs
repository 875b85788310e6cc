/*
 * Shows each A share beside its matching H share in a banded grid, loaded once from the pair table
 * and kept live by quote events. LoadAHStock builds list as the grid's data source and registers
 * the goods of every pair with QuoteGoodsManager under a static key shared by every instance of
 * this form. The quote handlers map each updated goods back to its pair, recompute that pair's
 * rates with rmbRate and repaint one row. Band header clicks sort by one column at a time through
 * a MouseDown/MouseUp pair that shares the needsort flag. Double-click, Enter and typed goods
 * codes open a pair through QuoteGoodsManager.AHOpen, and closing the form removes the
 * registration and detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// 加行情排序
    /// </summary>
    public partial class AHStockBalanceFrom : XtraForm
    {
        /// <summary>
        /// Set from the first row of the RmbRate cache in LoadAHStock. It stays 0 if that cache is
        /// null or empty, and every pair's premium and A/H rates are computed from it.
        /// </summary>
        private decimal rmbRate;//A股和H股的汇率
        /// <summary>
        /// Holds one AHGoods per accepted row, in table order. It is the grid's DataSource, so an
        /// index into it is a data source index, which stops matching the row handle once the grid
        /// is sorted.
        /// </summary>
        private Collection<AHGoods> list;
        /// <summary>
        /// Set by MouseDown on a band header and cleared by MouseUp, so a sort happens only when
        /// the press began on a band.
        /// </summary>
        private bool needsort = false;
        /// <summary>
        /// Holds the A and H goods of the loaded pairs, without duplicates. The quote handlers
        /// ignore every event while it is still null.
        /// </summary>
        private GoodsKeyedCollection VilisQuoteGoods;

        //谨慎修改此键值
        private static object QuoteViewGoodsKey = new object();

        private QuoteGridFontStyle m_FontStyle;
        /// <summary>
        /// Setting it reapplies the style to the grid at once through PriceSources.ApplyFontStyle.
        /// </summary>
        public QuoteGridFontStyle FontStyle
        {
            get { return this.m_FontStyle; }
            set
            {
                this.m_FontStyle = value;
                this.OnFontStyleChanged();
            }
        }

        private void OnFontStyleChanged()
        {
            PriceSources.ApplyFontStyle(this.advBandedGridView1, this.m_FontStyle);
        }

        /// <summary>
        /// InitializeComponent must run first, because both the font style and LoadAHStock touch
        /// the grid it creates.
        /// </summary>
        public AHStockBalanceFrom()
        {
            InitializeComponent();
            this.index = 1;
            this.FontStyle = QuoteGridFontStyle.FontItalic;
            // Subscribed first so the reply to LoadAHStock's quote request is not missed.
            this.RegisterEvent();
            LoadAHStock();
        }

        private void RegisterEvent()
        {
            // These are static events, so they keep a reference to this form until UnRegisterEvent
            // runs on close or dispose.
            QuoteGoodsManager.QuoteControl +=new EventHandler<Zalrilia.Apis.CommonControl.Quote.QuoteControlMessageEventArgs>(QuoteGoodsManager_QuoteGoodsClear);
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_UpdateLastTik);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_UpdateTikQuote);

        }

        private void UnRegisterEvent()
        {
            QuoteGoodsManager.QuoteControl -= new EventHandler<Zalrilia.Apis.CommonControl.Quote.QuoteControlMessageEventArgs>(QuoteGoodsManager_QuoteGoodsClear);
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_UpdateLastTik);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_UpdateTikQuote);
        }

        /// <summary>
        /// Repaints the pair that holds a goods named in a quote control message. Goods outside
        /// VilisQuoteGoods are ignored.
        /// </summary>
        void QuoteGoodsManager_QuoteGoodsClear(object sender, Zalrilia.Apis.CommonControl.Quote.QuoteControlMessageEventArgs e)
        {
            if (this.VilisQuoteGoods == null || this.VilisQuoteGoods.Count < 0)
                return;
            if (this.VilisQuoteGoods.Contains(e.Goods))
            {
                int rowHandle = GetIndex(e.Goods);
                if (rowHandle > -1)
                {
                    // GetRowHandle turns the list index into the row's current handle. For
                    // example, list index 3 may sit at handle 0 after sorting by premium.
                    this.advBandedGridView1.RefreshRow(this.advBandedGridView1.GetRowHandle(rowHandle));
                }
            }
        }

        /// <summary>
        /// Searches linearly for the first pair with either side equal to goods. On a match it
        /// recomputes that pair's rates with rmbRate so the repaint shows fresh values. A miss, a
        /// null goods or an empty list all return 0, the same value a match on the first pair
        /// gives.
        /// </summary>
        private int GetIndex(QuoteGoods goods)
        {
            int index = 0;
            if (goods != null && this.list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].AGoods.Equals(goods) || list[i].HGoods.Equals(goods))
                    {
                        index = i;
                        list[i].InitPremiumRateAndAHLastRate(this.rmbRate);
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Does the same search and recompute as the overload above, but compares the Id strings of
        /// both sides instead of goods equality.
        /// </summary>
        private int GetIndex(string GoodsId)
        {
            int index = 0;
            if (this.list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].AGoods.Id.Equals(GoodsId) || list[i].HGoods.Id.Equals(GoodsId))
                    {
                        index = i;
                        list[i].InitPremiumRateAndAHLastRate(this.rmbRate);
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Repaints the affected pair for a tick quote update, using the same filtering and lookup
        /// as the quote control handler.
        /// </summary>
        void QuoteGoodsManager_UpdateTikQuote(object sender, UpdateTikQuoteEventArgs e)
        {
            if (this.VilisQuoteGoods == null || this.VilisQuoteGoods.Count < 0)
                return;
            if (this.VilisQuoteGoods.Contains(e.Goods))
            {
                int rowHandle = GetIndex(e.Goods);
                if (rowHandle > -1)
                {
                    this.advBandedGridView1.RefreshRow(this.advBandedGridView1.GetRowHandle(rowHandle));
                }
            }
        }

        /// <summary>
        /// A last-tick event carries a batch of quotes. Each quote repaints its pair, matched by
        /// goods Id, without the membership check the other two handlers make.
        /// </summary>
        void QuoteGoodsManager_UpdateLastTik(object sender, UpdateLastTikEventArgs e)
        {
            if (this.VilisQuoteGoods == null || this.VilisQuoteGoods.Count < 0)
                return;
            foreach (LastTikQuote quote in e.QuoteTiks)
            {
                int rowHandle = GetIndex(quote.Goods.Id);
                if (rowHandle > -1)
                {
                    this.advBandedGridView1.RefreshRow(this.advBandedGridView1.GetRowHandle(rowHandle));
                }
            }
        }
        /// <summary>
        /// Next Id to hand out. LoadAHStock resets it to 1 and advances it only for accepted pairs.
        /// </summary>
        private int index = 1;

        /// <summary>
        /// Reads the pair table and the rate cache, then turns each usable row into an AHGoods.
        /// Nothing is loaded when the pair table is null.
        /// </summary>
        private void LoadAHStock()
        {
            this.list = new Collection<AHGoods>();
            DataTable dt = PlusManager.GetAHGoods;
            DataTable dt2 = Caches.MemoryData[MemoryCacheType.RmbRate];

            if (dt == null)
            {
                return;
            }
            Collection<QuoteGoods> goods = new Collection<QuoteGoods>();
            if (dt2 != null && dt2.Rows.Count != 0)
            {
                // TryParse writes 0 on failure, so an unreadable rate yields 0.
                decimal.TryParse(dt2.Rows[0]["onehkd"].ToString(), out rmbRate);
            }
            this.index = 1;
            foreach (DataRow dr in dt.Rows)
            {
                // Only rows whose IsValid text is exactly "1" are used.
                if (dr["IsValid"].ToString().Equals("1"))
                {
                    string ACode = dr["ACode"].ToString().Trim();
                    string AExchange = dr["AExchange"].ToString().Trim();
                    string HCode = dr["HCode"].ToString().Trim();
                    string HExchange = dr["HExchange"].ToString().Trim();
                    // All four codes are required; a row with any blank code is skipped.
                    if (!string.IsNullOrEmpty(AExchange) && !string.IsNullOrEmpty(ACode) && !string.IsNullOrEmpty(HExchange) && !string.IsNullOrEmpty(HCode))
                    {
                        QuoteGoods aGoods = QuoteCategoryManager.FindGoods(AExchange, ACode);
                        QuoteGoods hGoods = QuoteCategoryManager.FindGoods(HExchange, HCode);
                        if (aGoods != null && hGoods != null)
                        {
                            AHGoods ah = new AHGoods(aGoods, hGoods);
                            ah.InitPremiumRateAndAHLastRate(this.rmbRate);
                            // Ids count accepted pairs from 1. If rows 1 and 3 match but row 2's
                            // goods are not found, the pairs get Ids 1 and 2.
                            ah.Id = this.index;
                            list.Add(ah);
                            this.index++;
                            goods.Add(aGoods);
                            goods.Add(hGoods);
                        }

                        if (goods.Count == 0)
                            continue; // a row whose goods are not found must not end the load of the later rows

                        // goods keeps growing across rows, so each accepted row rebuilds the
                        // collection from all goods found so far. The collection is keyed by the
                        // first goods' category.
                        if (goods.Count > 0)
                            this.VilisQuoteGoods = new GoodsKeyedCollection(goods[0].Category);

                        foreach (QuoteGoods item in goods)
                        {
                            if (!this.VilisQuoteGoods.Contains(item))
                                this.VilisQuoteGoods.Add(item);
                        }
                        if (this.VilisQuoteGoods.Count == 0)
                            return;

                        // Registers the rebuilt collection again under the same static key,
                        // passing the first goods with it. The data source is set to the same list
                        // object each time, so the grid shows every pair added so far.
                        QuoteGoodsManager.AddGoods(QuoteViewGoodsKey, this.VilisQuoteGoods, goods[0]);
                        gridControl1.DataSource = list;
                    }
                }
            }
        }
        /// <summary>
        /// Passes each cell to PriceSources for both the H and the A goods of its row, H first,
        /// through one shared args wrapper.
        /// </summary>
        private void advBandedGridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            AHGoods ah = (AHGoods)this.advBandedGridView1.GetRow(e.RowHandle);
            if (ah.AGoods != null && ah.HGoods != null)
            {
                CustomDrawCellEventArgs args = new CustomDrawCellEventArgs(advBandedGridView1, e);
                PriceSources.CustomDrawCell(ah.HGoods.Category, ah.HGoods, args);
                PriceSources.CustomDrawCell(ah.AGoods.Category, ah.AGoods, args);
            }
        }

        /// <summary>
        /// Opens the focused pair by passing the whole list and the focused row handle to AHOpen.
        /// Clicks over a group column are ignored.
        /// </summary>
        private void advBandedGridView1_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridHitInfo p = this.advBandedGridView1.CalcHitInfo(Cursor.Position);
            if (p.InGroupColumn == false && this.advBandedGridView1.FocusedRowHandle != -1)
            {
                AHGoods ah = (AHGoods)this.advBandedGridView1.GetRow(this.advBandedGridView1.FocusedRowHandle);
                if (ah != null)
                {
                    QuoteGoodsManager.AHOpen(ah, this.list, this.advBandedGridView1.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// 功能:排序框上面文字增加排序标识
        /// </summary>
        private void OnDrawBandCaptionWithSort()
        {
            // Walks the top-level bands and one level of child bands. Bands that are hidden, have
            // no columns, or whose first column is hidden are left untouched.
            foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand band in this.advBandedGridView1.Bands)
            {
                if (band.HasChildren)
                {
                    foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand band1 in band.Children)
                    {
                        if (band1.Visible == false || band1.Columns.Count == 0 || band1.Columns[0].Visible == false)
                            continue;

                        // Old arrows are stripped first so repeated calls never stack them. An
                        // ascending column gets ↓ and a descending one ↑, so "现价↓" becomes "现价↑"
                        // when that column flips to descending, and an unsorted band keeps its
                        // bare caption.
                        band1.Caption = band1.Caption.Replace("↑", "").Replace("↓", "");

                        switch (band1.Columns[0].SortOrder)
                        {
                            case DevExpress.Data.ColumnSortOrder.Ascending:
                                band1.Caption = band1.Caption + "↓";
                                break;
                            case DevExpress.Data.ColumnSortOrder.Descending:
                                band1.Caption = band1.Caption + "↑";
                                break;
                        }
                    }
                    // A parent band's own caption is never marked; only its children are.
                    continue;
                }
                if (band.Visible == false || band.Columns.Count == 0 || band.Columns[0].Visible == false)
                    continue;

                band.Caption = band.Caption.Replace("↑", "").Replace("↓", "");

                switch (band.Columns[0].SortOrder)
                {
                    case DevExpress.Data.ColumnSortOrder.Ascending:
                        band.Caption = band.Caption + "↓";
                        break;
                    case DevExpress.Data.ColumnSortOrder.Descending:
                        band.Caption = band.Caption + "↑";
                        break;
                }
            }
        }

        /// <summary>
        /// 功能:列表排序
        /// </summary>
        private void advBandedGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Runs only after a MouseDown in the band area has set needsort; a click that started
            // elsewhere does nothing.
            if (this.advBandedGridView1.DataSource == null || this.needsort == false)
                return;
            try
            {
                DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridHitInfo hitInfo = this.advBandedGridView1.CalcHitInfo(e.Location);
                if (hitInfo != null && hitInfo.InBandPanel)
                {
                    // The A and H group bands only hold child bands, so clicks on them are
                    // ignored.
                    if (hitInfo.Band == null || hitInfo.Band == banGroupA || hitInfo.Band == bandGroupH)
                        return;
                    if (hitInfo.Band.Visible && hitInfo.Band.Columns.Count != 0 && hitInfo.Band.Columns[0].Visible)
                    {
                        // Clicking a band that is not yet sorted clears all other sorting first,
                        // so at most one column is sorted. Clicking the already sorted band leaves
                        // the rest alone.
                        if (hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.None)
                        {
                            //在点击时把其它列的排序置为空,只有一个列可以排序
                            this.advBandedGridView1.SortInfo.ClearSorting();
                        }

                        // Clicks cycle None to Ascending, Ascending to Descending, and Descending
                        // back to Ascending. SortMode Value sorts by the column values rather than
                        // their display text.
                        if (hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.Descending || hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.None)
                        {
                            hitInfo.Band.Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                            hitInfo.Band.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                        }
                        else
                        {
                            hitInfo.Band.Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                            hitInfo.Band.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                        }
                        OnDrawBandCaptionWithSort();
                    }
                }
                // Cleared even when the release lands outside the band panel, so each press allows
                // at most one sort. A NullReferenceException skips this line and leaves needsort
                // set.
                needsort = false;

            }
            catch (NullReferenceException exp)
            {
                Console.WriteLine(exp.Message + "\r\n" + exp.StackTrace);
            }
        }

        private void advBandedGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // The press point is hit-tested in grid coordinates; only a hit on a band header arms
            // the sort for MouseUp.
            DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridHitInfo hitInfo =
              this.advBandedGridView1.CalcHitInfo(e.Location);
            // 点击Band区域
            if (hitInfo.HitTest == DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridHitTest.Band)
            {
                needsort = true;
            }
        }

        /// <summary>
        /// Draws a 1-based row number in the indicator; for example, handle 0 shows "1". Negative
        /// handles keep the grid's default drawing.
        /// </summary>
        private void advBandedGridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (advBandedGridView1.OptionsView.ShowIndicator == true)
            {
                e.Info.ImageIndex = -1;
                Rectangle r = e.Bounds;
                if (e.RowHandle >= 0)
                {
                    e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    e.Appearance.FillRectangle(e.Cache, r);

                    // Shrinks the text box by 2 px on each side so the number clears the cell
                    // borders.
                    r.Inflate(-2, 0);
                    e.Info.DisplayText = string.Empty + (e.RowHandle + 1).ToString();
                    e.Appearance.DrawString(e.Cache, e.Info.DisplayText, r);
                    // Setting Handled stops the grid from drawing its own indicator over the
                    // number.
                    e.Handled = true;
                }

            }
        }
        /// <summary>
        /// 查找AH一体化
        /// </summary>
        private AHGoods GetAHGoods(Apis.Data.QuoteGoods goods)
        {
            AHGoods result = null;
            if (goods == null)
                return result;
            if (this.list.Count == 0)
                return result;
            // Returns the first pair with either side equal to goods, or null for a null goods, an
            // empty list or no match. Unlike GetIndex, it does not recompute the rates.
            foreach (AHGoods ah in this.list)
            {
                if (ah.AGoods.Equals(goods) || ah.HGoods.Equals(goods))
                {
                    result = ah;
                    break;
                }
            }
            return result;
        }

        private void AHStockBalanceFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so the form sees typed letters and digits before the grid and
            // opens the goods lookup dialog with that key event.
            if (Char.IsLetterOrDigit(e.KeyChar))
            {
                if (!e.Handled)
                {
                    KeysWizardResult result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods);

                    if (result.HasResult && result.Type == KeysWizardFilters.Goods)
                    {
                        QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);

                        if (goods != null)
                        {
                            // A goods that belongs to a loaded pair opens in pair view at its
                            // position in list; any other goods opens on its own.
                            AHGoods ah = GetAHGoods(goods);
                            if (ah == null)
                            {
                                QuoteGoodsManager.Open(goods);
                            }
                            else
                            {
                                int index = this.list.IndexOf(ah);
                                QuoteGoodsManager.AHOpen(ah, this.list, index);
                            }
                        }
                    }

                    // The key is marked handled whether or not a goods was chosen.
                    e.Handled = true;
                }
            }
        }

        private void AHStockBalanceFrom_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the goods registered under the shared key, then detaches the quote handlers so
            // no update reaches a closed form.
            QuoteGoodsManager.Remove(QuoteViewGoodsKey);
            this.UnRegisterEvent();
        }

        private void advBandedGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter opens the focused pair the same way a double-click does.
            if (e.KeyChar == '\r')
            {
                DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridHitInfo p = this.advBandedGridView1.CalcHitInfo(Cursor.Position);
                if (p.InGroupColumn == false && this.advBandedGridView1.FocusedRowHandle != -1)
                {
                    AHGoods ah = (AHGoods)this.advBandedGridView1.GetRow(this.advBandedGridView1.FocusedRowHandle);
                    if (ah != null)
                    {
                        QuoteGoodsManager.AHOpen(ah, this.list, this.advBandedGridView1.FocusedRowHandle);
                    }
                }
            }
        }
    }
}
