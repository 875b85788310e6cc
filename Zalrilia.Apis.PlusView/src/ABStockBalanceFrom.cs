/*
 * Shows a live grid of paired securities, one A-side and one B-side goods per row, built once in
 * the constructor from PlusManager.GetABGoods and the goods cache. LoadAHStock resolves each pair
 * and computes its premium figures with a per-pair currency rate. It then registers every distinct
 * goods with QuoteGoodsManager under a static key and binds list to the grid. The two tick
 * handlers find the matching pair through GetIndex, which recomputes its figures, and then refresh
 * the displayed row. Band-header clicks drive one-column sorting with arrows in the captions, key
 * presses and double clicks open a pair, and closing the form unsubscribes and unregisters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

using Caches = Zalrilia.Apis.CommonControl.Caches;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// Quote window that pairs each A-share with its B-share in one grid row. Rows are refreshed
    /// from QuoteGoodsManager tick events, and the premium figures are recomputed as they refresh.
    /// </summary>
    public class ABStockBalanceFrom : XtraForm
    {
        #region Fields

        /// <summary>
        /// Yuan per US dollar and per Hong Kong dollar, read from the SysDict cache columns
        /// "oneusd" and "onehkd". They stay 0 when the cache has no rows, and TryParse also leaves
        /// 0 when a value does not parse.
        /// </summary>
        private decimal rembToUsd;
        private decimal rembToHK;
        /// <summary>
        /// Pairs in the order LoadAHStock built them, and the grid's DataSource once bound.
        /// GetIndex returns positions in it, and the tick handlers map those to row handles before
        /// refreshing.
        /// </summary>
        private Collection<AHGoods> list;

        /// <summary>
        /// Set only when a mouse press lands on a band header, and read on MouseUp. A release over
        /// a header therefore sorts only if the press also started on a header.
        /// </summary>
        private bool needsort;

        /// <summary>
        /// Holds the distinct goods of every resolved pair, both sides. It is created only when at
        /// least one pair resolves, and the tick handlers treat null as nothing loaded.
        /// UpdateTikQuote also uses Contains to drop updates for goods outside this form's pairs.
        /// </summary>
        private GoodsKeyedCollection VilisQuoteGoods;
        /// <summary>
        /// Key for registering this form's goods with QuoteGoodsManager and removing them on close.
        /// It is static, so every instance of the form registers under the same key.
        /// </summary>
        private static object QuoteViewGoodsKey = new object();
        /// <summary>
        /// Backing field for FontStyle. Write through the property so the grid is restyled.
        /// </summary>
        private QuoteGridFontStyle m_FontStyle;
        private IContainer components;
        private GridControl gridControl1;
        private GridView gridView2;
        private AdvBandedGridView advBandedGridView1;
        private BandedGridColumn bgAName;
        private GridBand gridBand5;
        private BandedGridColumn bgACode;
        private BandedGridColumn bgHCode;
        private BandedGridColumn bgALast;
        private BandedGridColumn bgAChangeRate;
        private BandedGridColumn bgAEntitlementRatio;
        private BandedGridColumn bgATotalTurnover;
        private BandedGridColumn bgHLast;
        private BandedGridColumn bgHChangeRate;
        private BandedGridColumn bgHEntitlementRation;
        private BandedGridColumn bgHTotalTurnover;
        private BandedGridColumn bgPremiumRate;
        private BandedGridColumn bgAHLastRate;
        private GridBand bandAGJC;
        private GridBand bandAGDM;
        private GridBand bandGGDM;
        private GridBand banGroupA;
        private GridBand bandAXJ;
        private GridBand bandAZF;
        private GridBand bandAHS;
        private GridBand bandACJL;
        private GridBand bandGroupH;
        private GridBand bandHXJ;
        private GridBand bandHZF;
        private GridBand bandHHS;
        private GridBand bandHCJL;
        private GridBand bandYJ;
        private GridBand bandBJ;
        private GridBand gridBand1;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The setter has no equality check, so every assignment reapplies the style, including one
        /// with an unchanged value.
        /// </summary>
        public QuoteGridFontStyle FontStyle
        {
            get { return m_FontStyle; }
            set
            {
                m_FontStyle = value;
                OnFontStyleChanged();
            }
        }

        #endregion Properties

        #region Events

        private void OnFontStyleChanged()
        {
            // Runs from the FontStyle setter, including the first assignment in the constructor.
            PriceSources.ApplyFontStyle(advBandedGridView1, m_FontStyle);
        }

        #endregion Events
        /// <summary>
        /// Rate of 1 used for pairs whose A-side exchange code is neither "17" nor "18".
        /// </summary>
        private decimal rmbRate = 1;

        /// <summary>The same rate per pair as LoadAHStock uses: "17" US dollar, "18" Hong Kong dollar.</summary>
        private decimal RateOf(AHGoods pair)
        {
            // Example: a pair whose A side has ExchangeCode "18" gets rembToHK. If the rate cache
            // had no rows, that is 0, and 0 is what InitPremiumRateAndAHLastRate receives.
            return pair.AGoods.ExchangeCode == "17" ? rembToUsd : pair.AGoods.ExchangeCode == "18" ? rembToHK : rmbRate;
        }
        #region Constructors

        /// <summary>
        /// Loading is synchronous, so any binding of the grid happens before the form is first
        /// shown.
        /// </summary>
        public ABStockBalanceFrom()
        {
            InitializeComponent();
            // The setter applies the style to advBandedGridView1, so this has to come after
            // InitializeComponent.
            FontStyle = QuoteGridFontStyle.Normal;
            // Subscribes before LoadAHStock asks for the quotes, so a quick reply is not missed. The
            // handlers return while VilisQuoteGoods is null, and LoadAHStock sets it after list.
            RegisterEvent();
            LoadAHStock();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// These are static events. UnRegisterEvent in FormClosed is the only place that removes
        /// the handlers again.
        /// </summary>
        private void RegisterEvent()
        {
            QuoteGoodsManager.LastTikUpdate += QuoteGoodsManager_UpdateLastTik;
            QuoteGoodsManager.TikQuoteUpdate += QuoteGoodsManager_UpdateTikQuote;
        }

        private void UnRegisterEvent()
        {
            QuoteGoodsManager.LastTikUpdate -= QuoteGoodsManager_UpdateLastTik;
            QuoteGoodsManager.TikQuoteUpdate -= QuoteGoodsManager_UpdateTikQuote;
        }

        /// <summary>
        /// Handles a single-goods update. Only goods registered by this form pass the Contains
        /// filter, and then the owning pair is recomputed and its row redrawn.
        /// </summary>
        private void QuoteGoodsManager_UpdateTikQuote(object sender, UpdateTikQuoteEventArgs e)
        {
            // VilisQuoteGoods stays null when no pair could be resolved in LoadAHStock.
            if ((null == VilisQuoteGoods) || (VilisQuoteGoods.Count < 0))
            {
                return;
            }

            // Updates for goods outside this form's pairs stop here, before the linear search in
            // GetIndex.
            if (VilisQuoteGoods.Contains(e.Goods))
            {
                // GetIndex returns a position in list, which is the data-source order.
                // GetRowHandle maps it to the displayed row, and the two differ once the grid is
                // sorted.
                int val = GetIndex(e.Goods);
                // A result of -1 means no pair holds the goods, and the refresh is skipped.
                if (val > -1)
                {
                    advBandedGridView1.RefreshRow(advBandedGridView1.GetRowHandle(val));
                }
            }
        }

        /// <summary>
        /// Handles a batch of last ticks. There is no Contains filter here, and each tick is
        /// matched by goods Id straight against list.
        /// </summary>
        private void QuoteGoodsManager_UpdateLastTik(object sender, UpdateLastTikEventArgs e)
        {
            if ((null == VilisQuoteGoods) || (VilisQuoteGoods.Count < 0))
            {
                return;
            }
            foreach (var tik in e.QuoteTiks)
            {
                // A pair whose A and B ticks both arrive in one batch is recomputed and refreshed
                // twice.
                int ss = GetIndex(tik.Goods.Id);
                if (ss > -1)
                {
                    advBandedGridView1.RefreshRow(advBandedGridView1.GetRowHandle(ss));
                }
            }
        }

        /// <summary>
        /// Returns the list position of the first pair holding goods on either side, or -1 if goods
        /// is null or not found. As a side effect, it recomputes that pair's premium rate and price
        /// ratio before the row is redrawn.
        /// </summary>
        private int GetIndex(QuoteGoods goods)
        {
            int selectIndex = -1;
            // A null goods or an empty list returns -1 without scanning.
            if (null != goods && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // The scan stops at the first match. If the same goods appears in two pairs,
                    // the later pair is neither recomputed nor refreshed.
                    if (list[i].AGoods.Equals(goods)
                        || list[i].HGoods.Equals(goods))
                    {
                        selectIndex = i;
                        // The recomputation lives here, not in the handlers, so any caller of
                        // GetIndex updates PremiumRate and AHLastRate before the redraw.
                        list[i].InitPremiumRateAndAHLastRate(RateOf(list[i]));
                        break;
                    }
                }
            }
            return selectIndex;
        }

        /// <summary>
        /// Same as the overload above, but matches by goods Id.
        /// </summary>
        private int GetIndex(string GoodsId)
        {
            int selectIndex = -1;
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Each side is matched by Equals on its Id, scanning from the start of list.
                    if (list[i].AGoods.Id.Equals(GoodsId) || list[i].HGoods.Id.Equals(GoodsId))
                    {
                        selectIndex = i;
                        list[i].InitPremiumRateAndAHLastRate(RateOf(list[i]));
                        break;
                    }
                }
            }
            return selectIndex;
        }

        /// <summary>
        /// Builds one pair per row whose IsValid is "1". The A code is looked up with Sort AStock and
        /// the B code with Sort AB, and a row is skipped unless both resolve. If no pair resolves,
        /// VilisQuoteGoods stays null and the grid is left unbound.
        /// </summary>
        private void LoadAHStock()
        {
            // list is replaced before any early return. GetIndex, GetAHGoods and FormClosed
            // therefore always find a collection once the constructor has run.
            list = new Collection<AHGoods>();
            DataTable dt = PlusManager.GetABGoods;
            if (dt == null)
            {
                // With no pairing table, the form stays empty and unbound, and VilisQuoteGoods
                // stays null, so both tick handlers return at once.
                return;
            }
            // Only the first row of the rate table is read. Any later rows are ignored.
            DataTable memoryCacheData = Zalrilia.Apis.CommonControl.Caches.MemoryData[MemoryCacheType.RmbRate];
            if(memoryCacheData != null && memoryCacheData.Rows.Count>0)
            {
                decimal.TryParse(memoryCacheData.Rows[0]["onehkd"].ToString(),out rembToHK);
                decimal.TryParse(memoryCacheData.Rows[0]["oneusd"].ToString(),out rembToUsd);
            }
            Collection<QuoteGoods> goodslist = new Collection<QuoteGoods>();
            foreach (DataRow row in dt.Rows)
            {
                // Only an IsValid that reads exactly "1" after ToString builds a pair. Any other
                // value skips the row.
                if (row["IsValid"].ToString().Equals("1"))
                {
                    string ACode = row["ACode"].ToString().Trim();
                    string BCode = row["BCode"].ToString().Trim();
                    // Both codes are trimmed and put into the filter expression as quoted strings.
                    // Sort is compared with the integer value of the GoodsType member, AStock for
                    // the A side and AB for the B side.
                    string A_filter = string.Format("SecCode='{0}' And Sort='{1}' ", ACode, (int)GoodsType.AStock);
                    string B_filter = string.Format("SecCode='{0}' And Sort='{1}' ", BCode, (int)GoodsType.AB);
                    // If several cache rows match a filter, only the first is used on that side.
                    DataRow[] arrrowA = Caches.Select(MemoryCacheType.Goods, A_filter);
                    DataRow[] arrrowB = Caches.Select(MemoryCacheType.Goods, B_filter);
                    QuoteGoods Agoods = null;
                    QuoteGoods Bgoods = null;
                    if (arrrowA != null && arrrowA.Length > 0)
                    {
                        // Exchange and SecCode from the cache row locate the live QuoteGoods.
                        // FindGoods can still yield null, and then the pair is dropped at the
                        // check below.
                        Agoods = QuoteCategoryManager.FindGoods(arrrowA[0]["Exchange"].ToString().Trim(), arrrowA[0]["SecCode"].ToString().Trim());
                    }
                    if (arrrowB != null && arrrowB.Length > 0)
                    {
                        Bgoods = QuoteCategoryManager.FindGoods(arrrowB[0]["Exchange"].ToString().Trim(), arrrowB[0]["SecCode"].ToString().Trim());
                    }
                    if (null != Agoods && null != Bgoods)
                    {
                        AHGoods hb = new AHGoods(Agoods, Bgoods);
                        // An A side on exchange "17" is converted with the US dollar rate and one
                        // on "18" with the Hong Kong dollar rate. Any other exchange uses 1.
                        if (hb.AGoods.ExchangeCode == "17")
                        {
                            hb.InitPremiumRateAndAHLastRate(rembToUsd);
                        }
                        else if (hb.AGoods.ExchangeCode == "18")
                        {
                            hb.InitPremiumRateAndAHLastRate(rembToHK);
                        }
                        else
                        {
                            hb.InitPremiumRateAndAHLastRate(rmbRate);
                        }
                        // Pairs are appended in table order, which becomes the grid's unsorted row
                        // order.
                        list.Add(hb);
                        // Both sides are collected here and duplicates are filtered before
                        // subscribing.
                        goodslist.Add(Agoods);
                        goodslist.Add(Bgoods);

                    }
                }
            }
            // No pair resolved: return before VilisQuoteGoods is created and before the grid is
            // bound.
            if (goodslist.Count == 0)
            {
                return;
            }

            if (goodslist.Count > 0)
            {
                // The keyed collection takes the category of the first goods. All later goods are
                // added to it as well.
                VilisQuoteGoods = new GoodsKeyedCollection(goodslist[0].Category);
            }

            // Goods that appear in more than one pair are added only once.
            foreach (QuoteGoods goods in goodslist)
            {
                if (!VilisQuoteGoods.Contains(goods))
                {
                    VilisQuoteGoods.Add(goods);
                }
            }

            if (VilisQuoteGoods.Count == 0)
            {
                return;
            }
            // The third argument is goodslist[0], the A side of the first resolved pair.
            QuoteGoodsManager.AddGoods(QuoteViewGoodsKey, VilisQuoteGoods,goodslist[0]);
            // Collection<T> raises no list-change notifications, so rows are redrawn through
            // RefreshRow in the tick handlers. Binding comes last so the grid sees the complete
            // list.
            gridControl1.DataSource = this.list;
        }

        /// <summary>
        /// For every cell of the row, the B side's drawer is called first and then the A side's, on
        /// the same wrapped arguments.
        /// </summary>
        private void advBandedGridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            AHGoods goods = (AHGoods)advBandedGridView1.GetRow(e.RowHandle);
            if (goods.AGoods != null && goods.HGoods != null)
            {
                CustomDrawCellEventArgs e2 = new CustomDrawCellEventArgs(advBandedGridView1, e);
                PriceSources.CustomDrawCell(goods.HGoods.Category, goods.HGoods, e2);
                PriceSources.CustomDrawCell(goods.AGoods.Category, goods.AGoods, e2);
            }
        }

        /// <summary>
        /// Draws 1-based row numbers in the 40-pixel indicator set in InitializeComponent. The
        /// number follows the row handle, so after a sort it counts displayed rows, not list
        /// positions.
        /// </summary>
        private void advBandedGridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (this.advBandedGridView1.OptionsView.ShowIndicator)
            {
                e.Info.ImageIndex = -1;
                Rectangle r = e.Bounds;
                if (e.RowHandle >= 0)
                {
                    e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                    e.Appearance.FillRectangle(e.Cache, r);
                    // The background is filled across the full bounds first. Only the text
                    // rectangle is then narrowed by 2 pixels on each side.
                    r.Inflate(-2, 0);
                    // Row numbers are 1-based, so handle 0 shows "1". Negative handles are not
                    // real rows and keep default drawing.
                    e.Info.DisplayText = string.Empty + (e.RowHandle + 1).ToString();
                    e.Appearance.DrawString(e.Cache, e.Info.DisplayText, r);
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Puts the sort arrow on the band whose first column is sorted: "↓" for ascending and "↑"
        /// for descending. Old arrows are stripped first so repeated calls do not stack them. Only
        /// one level of child bands is walked.
        /// </summary>
        private void OnDrawBandCaptionWithSort()
        {
            foreach (GridBand band1 in advBandedGridView1.Bands)
            {
                if (band1.HasChildren)
                {
                    foreach (GridBand band in band1.Children)
                    {
                        if (band.Visible  && band.Columns.Count > 0 && band.Columns[0].Visible)
                        {
                            band.Caption = band.Caption.Replace("↑", "").Replace("↓", "");
                            switch (band.Columns[0].SortOrder)
                            {
                                case ColumnSortOrder.Ascending:
                                    band.Caption = band.Caption + "↓";
                                    break;

                                case ColumnSortOrder.Descending:
                                    band.Caption = band.Caption + "↑";
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                    // A parent band never gets an arrow itself. Only its children do.
                    continue;
                }
                // Top-level bands without children, such as the name and code bands, get the same
                // arrow handling. gridBand1 has no columns, fails the Count check and never gets
                // an arrow.
                if (band1.Visible && band1.Columns.Count > 0 && band1.Columns[0].Visible)
                {
                    band1.Caption = band1.Caption.Replace("↑", "").Replace("↓", "");
                    switch (band1.Columns[0].SortOrder)
                    {
                        case ColumnSortOrder.Ascending:
                            band1.Caption = band1.Caption + "↓";
                            break;

                        case ColumnSortOrder.Descending:
                            band1.Caption = band1.Caption + "↑";
                            break;

                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Finishes a header click begun in MouseDown. Sorting changes only when needsort is set,
        /// the grid is bound and the release lands on a sortable band.
        /// </summary>
        private void advBandedGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Returning here leaves needsort as it was.
            if (advBandedGridView1.DataSource == null || !this.needsort)
            {
                return;
            }
            try
            {
                BandedGridHitInfo hit = advBandedGridView1.CalcHitInfo(e.Location);
                if ((hit != null) && hit.InBandPanel)
                {
                    // The A and B group bands hold no columns of their own, so clicking them does
                    // not sort.
                    if ((hit.Band == null) || (hit.Band == banGroupA) || (hit.Band == bandGroupH))
                    {
                        return;
                    }
                    // Sorting always acts on the band's first column, the same column
                    // OnDrawBandCaptionWithSort reads for its arrow.
                    if (hit.Band.Visible && hit.Band.Columns.Count != 0 && hit.Band.Columns[0].Visible)
                    {
                        // Other sorting is cleared only when the clicked column is unsorted, so
                        // only one column sorts at a time. Clicking an already sorted column just
                        // flips its direction.
                        if (hit.Band.Columns[0].SortOrder == ColumnSortOrder.None)
                        {
                            advBandedGridView1.SortInfo.ClearSorting();
                        }
                        // Cycle: unsorted goes to ascending, ascending goes to descending, and
                        // descending goes back to ascending.
                        if (hit.Band.Columns[0].SortOrder == ColumnSortOrder.Descending ||
                            hit.Band.Columns[0].SortOrder == ColumnSortOrder.None)
                        {
                            // ColumnSortMode.Value sorts by cell values rather than display text.
                            hit.Band.Columns[0].SortMode = ColumnSortMode.Value;
                            hit.Band.Columns[0].SortOrder = ColumnSortOrder.Ascending;
                        }
                        else
                        {
                            hit.Band.Columns[0].SortMode = ColumnSortMode.Value;
                            hit.Band.Columns[0].SortOrder = ColumnSortOrder.Descending;
                        }
                        // Captions are rebuilt after every change, so bands that ClearSorting set
                        // back to None lose their old arrows.
                        OnDrawBandCaptionWithSort();
                    }
                }
                // Reached only when the try block runs to its end. A release outside the band
                // panel clears needsort, but the early return on a group band leaves it set.
                this.needsort = false;
            }
            catch (NullReferenceException ex)
            {
                // Only a NullReferenceException is caught. It is written to the console, and
                // needsort stays set.
                Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Any press on a band, group bands included, sets needsort. A press elsewhere does not
        /// clear it.
        /// </summary>
        private void advBandedGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            BandedGridHitInfo hit = this.advBandedGridView1.CalcHitInfo(e.Location);
            if (hit.HitTest == BandedGridHitTest.Band)
            {
                this.needsort = true;
            }
        }
        #region keywizard

        /// <summary>
        /// Linear search for the first pair with the goods on either side, returning null for null
        /// goods or an empty list. Unlike GetIndex, it does not recompute the pair's figures.
        /// </summary>
        private AHGoods GetAHGoods(QuoteGoods goods)
        {
            AHGoods result = null;
            if (goods == null)
            {
                return result;
            }
            if (this.list.Count==0)
            {
                return result;
            }
            foreach (AHGoods hb in this.list)
            {
                if (hb.AGoods.Equals(goods) || hb.HGoods.Equals(goods))
                {
                    result = hb;
                    break;
                }
            }
            return result;
        }

        private void AHStockBalanceFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so letters and digits reach this handler before the grid and open
            // the key wizard. The key is marked handled whatever the wizard returns.
            if (char.IsLetterOrDigit(e.KeyChar) && e.Handled == false)
            {
                // The wizard receives the key event. Only a result of the Goods type is acted on.
                KeysWizardResult wizardResult = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods);
                if (wizardResult.HasResult && wizardResult.Type == KeysWizardFilters.Goods)
                {
                    // Value and Value2 go into the same argument positions LoadAHStock uses for
                    // exchange and security code.
                    QuoteGoods goods = QuoteCategoryManager.FindGoods(wizardResult.Value, wizardResult.Value2);
                    if (goods != null)
                    {
                        AHGoods hb = GetAHGoods(goods);
                        // Goods that belong to no pair open on their own. A pair opens with the
                        // whole list and its position in it.
                        if (hb == null)
                        {
                            QuoteGoodsManager.Open(goods);
                        }
                        else
                        {
                            // IndexOf gives the position in list, which is the data-source order,
                            // not the displayed row.
                            int index = this.list.IndexOf(hb);
                            QuoteGoodsManager.AHOpen(hb, this.list, index);
                        }
                    }
                }
                e.Handled = true;
            }
        }
        #endregion
        /// <summary>
        /// The QuoteGoodsManager events are static and hold a reference to this form until
        /// unsubscribed. The goods registered under QuoteViewGoodsKey are also removed here.
        /// </summary>
        private void AHStockBalanceFrom_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEvent();
            QuoteGoodsManager.Remove(QuoteViewGoodsKey);
            // This runs after UnRegisterEvent, so the tick handlers no longer scan the cleared
            // list.
            this.list.Clear();
        }

        /// <summary>
        /// Opens the focused row's pair together with the whole list. The third argument passed is
        /// the focused row handle.
        /// </summary>
        private void advBandedGridView1_DoubleClick(object sender, EventArgs e)
        {
            BandedGridHitInfo info = this.advBandedGridView1.CalcHitInfo(Cursor.Position);
            if (!info.InGroupColumn && this.advBandedGridView1.FocusedRowHandle != -1)
            {
                AHGoods hb = (AHGoods)this.advBandedGridView1.GetRow(this.advBandedGridView1.FocusedRowHandle);
                if (hb != null)
                {
                    QuoteGoodsManager.AHOpen(hb, this.list, this.advBandedGridView1.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// The keyboard path to the same steps as DoubleClick.
        /// </summary>
        private void advBandedGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key.
            if (e.KeyChar == '\r')
            {
                BandedGridHitInfo info = this.advBandedGridView1.CalcHitInfo(Cursor.Position);
                if (!info.InGroupColumn && this.advBandedGridView1.FocusedRowHandle != -1)
                {
                    AHGoods hb = (AHGoods)this.advBandedGridView1.GetRow(this.advBandedGridView1.FocusedRowHandle);
                    if (hb != null)
                    {
                        QuoteGoodsManager.AHOpen(hb, this.list, this.advBandedGridView1.FocusedRowHandle);
                    }
                }
            }
        }

        #endregion Methods

        #region Windows-Form
        /// <summary>
        /// Disposes components when it is present, then the form and its controls through
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a read-only grid with eight top-level bands. banGroupA and bandGroupH each hold
        /// four child bands, and each band that holds a column has exactly one, thirteen in all.
        /// Column headers are hidden, so band captions serve as the headers that sorting and the
        /// arrows use. Both scrollbars are set never to show, and KeyPreview is turned on for the
        /// form's key wizard.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.advBandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.bandAGJC = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgAName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandAGDM = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgACode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandGGDM = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.banGroupA = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandAXJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgALast = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandAZF = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgAChangeRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandAHS = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgAEntitlementRatio = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandACJL = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgATotalTurnover = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandGroupH = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandHXJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHLast = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandHZF = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHChangeRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandHHS = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHEntitlementRation = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandHCJL = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHTotalTurnover = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandYJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgPremiumRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandBJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgAHLastRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridBand5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.advBandedGridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(905, 648);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advBandedGridView1,
            this.gridView2});
            // 
            // advBandedGridView1
            // 
            this.advBandedGridView1.Appearance.BandPanel.BackColor = System.Drawing.Color.Black;
            this.advBandedGridView1.Appearance.BandPanel.BorderColor = System.Drawing.Color.Maroon;
            this.advBandedGridView1.Appearance.BandPanel.Font = new System.Drawing.Font("宋体", 10.125F);
            this.advBandedGridView1.Appearance.BandPanel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.advBandedGridView1.Appearance.BandPanel.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.BandPanel.Options.UseBorderColor = true;
            this.advBandedGridView1.Appearance.BandPanel.Options.UseFont = true;
            this.advBandedGridView1.Appearance.BandPanel.Options.UseForeColor = true;
            this.advBandedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.Black;
            this.advBandedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.FixedLine.BackColor = System.Drawing.Color.Transparent;
            this.advBandedGridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.DimGray;
            this.advBandedGridView1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.Transparent;
            this.advBandedGridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.advBandedGridView1.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.advBandedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.advBandedGridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Black;
            this.advBandedGridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Red;
            this.advBandedGridView1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Arial", 9F);
            this.advBandedGridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.advBandedGridView1.Appearance.Row.BackColor = System.Drawing.Color.Black;
            this.advBandedGridView1.Appearance.Row.Font = new System.Drawing.Font("宋体", 9.75F);
            this.advBandedGridView1.Appearance.Row.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.advBandedGridView1.Appearance.Row.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.Row.Options.UseFont = true;
            this.advBandedGridView1.Appearance.Row.Options.UseForeColor = true;
            this.advBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandAGJC,
            this.bandAGDM,
            this.bandGGDM,
            this.banGroupA,
            this.bandGroupH,
            this.bandYJ,
            this.bandBJ,
            this.gridBand1});
            this.advBandedGridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.advBandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bgAName,
            this.bgACode,
            this.bgHCode,
            this.bgALast,
            this.bgAChangeRate,
            this.bgAEntitlementRatio,
            this.bgATotalTurnover,
            this.bgHLast,
            this.bgHChangeRate,
            this.bgHEntitlementRation,
            this.bgHTotalTurnover,
            this.bgPremiumRate,
            this.bgAHLastRate});
            this.advBandedGridView1.FixedLineWidth = 1;
            this.advBandedGridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.advBandedGridView1.GridControl = this.gridControl1;
            this.advBandedGridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.advBandedGridView1.IndicatorWidth = 40;
            this.advBandedGridView1.Name = "advBandedGridView1";
            this.advBandedGridView1.OptionsBehavior.Editable = false;
            this.advBandedGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.advBandedGridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.advBandedGridView1.OptionsView.ColumnAutoWidth = true;
            this.advBandedGridView1.OptionsView.ShowColumnHeaders = false;
            this.advBandedGridView1.OptionsView.ShowDetailButtons = false;
            this.advBandedGridView1.OptionsView.ShowGroupPanel = false;
            this.advBandedGridView1.OptionsView.ShowHorzLines = false;
            this.advBandedGridView1.OptionsView.ShowPreviewLines = false;
            this.advBandedGridView1.OptionsView.ShowVertLines = false;
            this.advBandedGridView1.PaintStyleName = "UltraFlat";
            this.advBandedGridView1.RowHeight = 20;
            this.advBandedGridView1.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveHorzScroll;
            this.advBandedGridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.advBandedGridView1.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.advBandedGridView1.DoubleClick += new System.EventHandler(this.advBandedGridView1_DoubleClick);
            this.advBandedGridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.advBandedGridView1_CustomDrawRowIndicator);
            this.advBandedGridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.advBandedGridView1_CustomDrawCell);
            this.advBandedGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.advBandedGridView1_MouseUp);
            this.advBandedGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advBandedGridView1_MouseDown);
            this.advBandedGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.advBandedGridView1_KeyPress);
            // 
            // bandAGJC
            // 
            this.bandAGJC.Caption = "A股简称";
            this.bandAGJC.Columns.Add(this.bgAName);
            this.bandAGJC.Name = "bandAGJC";
            this.bandAGJC.Width = 75;
            // 
            // bgAName
            // 
            this.bgAName.Caption = "A股简称";
            this.bgAName.FieldName = "AName";
            this.bgAName.Name = "bgAName";
            this.bgAName.Visible = true;
            // 
            // bandAGDM
            // 
            this.bandAGDM.Caption = "A股代码";
            this.bandAGDM.Columns.Add(this.bgACode);
            this.bandAGDM.Name = "bandAGDM";
            this.bandAGDM.Width = 75;
            // 
            // bgACode
            // 
            this.bgACode.Caption = "A股代码";
            this.bgACode.FieldName = "ACode";
            this.bgACode.Name = "bgACode";
            this.bgACode.Visible = true;
            // 
            // bandGGDM
            // 
            this.bandGGDM.Caption = "B股代码";
            this.bandGGDM.Columns.Add(this.bgHCode);
            this.bandGGDM.Name = "bandGGDM";
            this.bandGGDM.Width = 75;
            // 
            // bgHCode
            // 
            this.bgHCode.Caption = "B股代码";
            this.bgHCode.FieldName = "HCode";
            this.bgHCode.Name = "bgHCode";
            this.bgHCode.Visible = true;
            // 
            // banGroupA
            // 
            this.banGroupA.AppearanceHeader.Options.UseTextOptions = true;
            this.banGroupA.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.banGroupA.Caption = "A股";
            this.banGroupA.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandAXJ,
            this.bandAZF,
            this.bandAHS,
            this.bandACJL});
            this.banGroupA.Name = "banGroupA";
            this.banGroupA.Width = 300;
            // 
            // bandAXJ
            // 
            this.bandAXJ.AppearanceHeader.Options.UseTextOptions = true;
            this.bandAXJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandAXJ.Caption = "现价";
            this.bandAXJ.Columns.Add(this.bgALast);
            this.bandAXJ.Name = "bandAXJ";
            this.bandAXJ.Width = 75;
            // 
            // bgALast
            // 
            this.bgALast.Caption = "现价";
            this.bgALast.FieldName = "ALast";
            this.bgALast.Name = "bgALast";
            this.bgALast.Visible = true;
            // 
            // bandAZF
            // 
            this.bandAZF.AppearanceHeader.Options.UseTextOptions = true;
            this.bandAZF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandAZF.Caption = "涨幅%";
            this.bandAZF.Columns.Add(this.bgAChangeRate);
            this.bandAZF.Name = "bandAZF";
            this.bandAZF.Width = 75;
            // 
            // bgAChangeRate
            // 
            this.bgAChangeRate.Caption = "涨幅%";
            this.bgAChangeRate.FieldName = "AChangeRate";
            this.bgAChangeRate.Name = "bgAChangeRate";
            this.bgAChangeRate.Visible = true;
            // 
            // bandAHS
            // 
            this.bandAHS.AppearanceHeader.Options.UseTextOptions = true;
            this.bandAHS.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandAHS.Caption = "换手%";
            this.bandAHS.Columns.Add(this.bgAEntitlementRatio);
            this.bandAHS.Name = "bandAHS";
            this.bandAHS.Width = 75;
            // 
            // bgAEntitlementRatio
            // 
            this.bgAEntitlementRatio.Caption = "换手率%";
            this.bgAEntitlementRatio.FieldName = "AEntitlementRatio";
            this.bgAEntitlementRatio.Name = "bgAEntitlementRatio";
            this.bgAEntitlementRatio.Visible = true;
            // 
            // bandACJL
            // 
            this.bandACJL.AppearanceHeader.Options.UseTextOptions = true;
            this.bandACJL.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandACJL.Caption = "成交额";
            this.bandACJL.Columns.Add(this.bgATotalTurnover);
            this.bandACJL.Name = "bandACJL";
            this.bandACJL.Width = 75;
            // 
            // bgATotalTurnover
            // 
            this.bgATotalTurnover.Caption = "成交额";
            this.bgATotalTurnover.FieldName = "ATotalTurnover";
            this.bgATotalTurnover.Name = "bgATotalTurnover";
            this.bgATotalTurnover.Visible = true;
            // 
            // bandGroupH
            // 
            this.bandGroupH.AppearanceHeader.Options.UseTextOptions = true;
            this.bandGroupH.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandGroupH.Caption = "B股";
            this.bandGroupH.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandHXJ,
            this.bandHZF,
            this.bandHHS,
            this.bandHCJL});
            this.bandGroupH.Name = "bandGroupH";
            this.bandGroupH.Width = 300;
            // 
            // bandHXJ
            // 
            this.bandHXJ.AppearanceHeader.Options.UseTextOptions = true;
            this.bandHXJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandHXJ.Caption = "现价";
            this.bandHXJ.Columns.Add(this.bgHLast);
            this.bandHXJ.Name = "bandHXJ";
            this.bandHXJ.Width = 75;
            // 
            // bgHLast
            // 
            this.bgHLast.Caption = "现价";
            this.bgHLast.FieldName = "HLast";
            this.bgHLast.Name = "bgHLast";
            this.bgHLast.Visible = true;
            // 
            // bandHZF
            // 
            this.bandHZF.AppearanceHeader.Options.UseTextOptions = true;
            this.bandHZF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandHZF.Caption = "涨幅";
            this.bandHZF.Columns.Add(this.bgHChangeRate);
            this.bandHZF.Name = "bandHZF";
            this.bandHZF.Width = 75;
            // 
            // bgHChangeRate
            // 
            this.bgHChangeRate.Caption = "涨幅%";
            this.bgHChangeRate.FieldName = "HChangeRate";
            this.bgHChangeRate.Name = "bgHChangeRate";
            this.bgHChangeRate.Visible = true;
            // 
            // bandHHS
            // 
            this.bandHHS.AppearanceHeader.Options.UseTextOptions = true;
            this.bandHHS.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandHHS.Caption = "换手率";
            this.bandHHS.Columns.Add(this.bgHEntitlementRation);
            this.bandHHS.Name = "bandHHS";
            this.bandHHS.Width = 75;
            // 
            // bgHEntitlementRation
            // 
            this.bgHEntitlementRation.Caption = "换手率";
            this.bgHEntitlementRation.FieldName = "HEntitlementRation";
            this.bgHEntitlementRation.Name = "bgHEntitlementRation";
            this.bgHEntitlementRation.Visible = true;
            // 
            // bandHCJL
            // 
            this.bandHCJL.AppearanceHeader.Options.UseTextOptions = true;
            this.bandHCJL.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandHCJL.Caption = "成交额";
            this.bandHCJL.Columns.Add(this.bgHTotalTurnover);
            this.bandHCJL.Name = "bandHCJL";
            this.bandHCJL.Width = 75;
            // 
            // bgHTotalTurnover
            // 
            this.bgHTotalTurnover.Caption = "成交额";
            this.bgHTotalTurnover.FieldName = "HTotalTurnover";
            this.bgHTotalTurnover.Name = "bgHTotalTurnover";
            this.bgHTotalTurnover.Visible = true;
            // 
            // bandYJ
            // 
            this.bandYJ.AppearanceHeader.Options.UseTextOptions = true;
            this.bandYJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandYJ.Caption = "溢价率";
            this.bandYJ.Columns.Add(this.bgPremiumRate);
            this.bandYJ.Name = "bandYJ";
            this.bandYJ.Width = 75;
            // 
            // bgPremiumRate
            // 
            this.bgPremiumRate.Caption = "溢价率";
            this.bgPremiumRate.FieldName = "PremiumRate";
            this.bgPremiumRate.Name = "bgPremiumRate";
            this.bgPremiumRate.Visible = true;
            // 
            // bandBJ
            // 
            this.bandBJ.AppearanceHeader.Options.UseTextOptions = true;
            this.bandBJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandBJ.Caption = "A/B%";
            this.bandBJ.Columns.Add(this.bgAHLastRate);
            this.bandBJ.Name = "bandBJ";
            this.bandBJ.Width = 75;
            // 
            // bgAHLastRate
            // 
            this.bgAHLastRate.Caption = "A/B%";
            this.bgAHLastRate.FieldName = "AHLastRate";
            this.bgAHLastRate.Name = "bgAHLastRate";
            this.bgAHLastRate.Visible = true;
            // 
            // gridBand1
            // 
            this.gridBand1.MinWidth = 20;
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.AllowMove = false;
            this.gridBand1.OptionsBand.AllowSize = false;
            this.gridBand1.OptionsBand.FixedWidth = true;
            this.gridBand1.Width = 20;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            // 
            // gridBand5
            // 
            this.gridBand5.Caption = "现价";
            this.gridBand5.Name = "gridBand5";
            this.gridBand5.Visible = false;
            this.gridBand5.Width = 75;
            // 
            // ABStockBalanceFrom
            // 
            this.Appearance.BackColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(905, 648);
            this.Controls.Add(this.gridControl1);
            this.KeyPreview = true;
            this.Name = "ABStockBalanceFrom";
            this.ShowIcon = false;
            this.Text = "A+B行情对比";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AHStockBalanceFrom_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AHStockBalanceFrom_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
