/*
 * Shows quote data in one of three grids and writes the shown grid to an .xls file. A caller can
 * push ready data through BindDateChangeDetail, BindDataPriceVolum, InitChartExport or
 * QuoteListDataBind, which hide the query controls. Otherwise the user picks goods and a cycle,
 * btnSeach_Click sends a history request through LinkerManager, and LinkerManager_Response takes
 * the byte reply from the HisResponse event and runs the parsing on the UI thread through Invoke.
 * Candles end up in gridControl1, tick and change rows in gridControl2, and quote lists in
 * gridControl3. The static IsHasSendRequest flag, together with the per-form m_requestSent and
 * IsExistResponses, decides which replies are accepted and when a new query may go out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;


namespace Zalrilia.Apis.ExportQuote
{ 
    public partial class ExportQuoteFrom : DevExpress.XtraEditors.XtraForm
    {
        #region 变量
        /// <summary>
        /// Raw reply bytes from the last accepted response, or the bytes passed to InitChartExport.
        /// The parse methods read this field directly, so it must be set before BindDate,
        /// BindFBData, BindChangeDetail or either print method runs.
        /// </summary>
        private byte[] aryDates;
        /// <summary>
        /// Goods being exported, set by a bind method or by the key wizard. Each successful export
        /// sets it back to null, so a later search shows the goods-not-found message until goods
        /// are picked again.
        /// </summary>
        private QuoteGoods CurrGoods;
        /// <summary>
        /// Static, so one lock object is shared by every instance of the form; only
        /// PrintQuoteData2Xls takes it.
        /// </summary>
        private static object lockObj = new object();
        /// <summary>
        /// Set to true by each caller-fed bind method. While it is true, the Shown handler does not
        /// force the day-line selection.
        /// </summary>
        private bool IsChartData;
        /// <summary>
        /// Gate for btnSeach_Click, which returns at once while this is false. Sending a request
        /// clears it. A reply sets it again, and so does a change of goods, cycle or either date,
        /// so any of these changes also allows a new query.
        /// </summary>
        private bool IsExistResponses = true;
        /// <summary>
        /// Static and public, so it is shared by all open export forms and by outside code. Candle
        /// replies bind only while both this flag and m_requestSent are true. BindFBData and
        /// BindChangeDetail parse only while this flag is true, and they clear it afterwards.
        /// </summary>
        public static bool IsHasSendRequest = false;
        /// <summary>
        /// True while this dialog's own history request awaits its candle reply.
        /// </summary>
        private bool m_requestSent;

        /// <summary>
        /// Kept between clicks. btnSeach_Click overwrites it only for the tick export type or for
        /// the Min1, Min30 and Day cycles, so any other cycle reuses the previous value.
        /// </summary>
        private QuoteHistoryRequestType RequestType;
        /// <summary>
        /// Cycle for the next query or parse. CycleType.None sends caller-fed chart bytes to the
        /// tick-style parser.
        /// </summary>
        private CycleType m_currCycType;
        /// <summary>
        /// Selects between tick requests (TickData) and candle parsing (ChartData) in
        /// btnSeach_Click, BindChartData and BindDate.
        /// </summary>
        private ExportType m_currexporttype;
        /// <summary>
        /// Date text built into the band captions. Those captions become the suggested file and
        /// sheet names. The text is rebuilt on every query and cleared after each export.
        /// </summary>
        private string strDateHeader = string.Empty;

        /// <summary>
        /// Plain wrapper over m_currCycType. The combo handler and InitChartExport write the field
        /// directly, so no logic runs in this setter.
        /// </summary>
        public CycleType CurrCycType
        {
            get { return m_currCycType; }
            set { m_currCycType = value; }
        }

        /// <summary>
        /// Plain wrapper over m_currexporttype. btnSeach_Click, BindChartData and BindDate decide
        /// their path on this value.
        /// </summary>
        public ExportType CurrExporttype
        {
            get { return m_currexporttype; }
            set { m_currexporttype = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Subscribes to history replies right after the controls exist, so a reply can arrive at
        /// any point from here until FormClosed or Dispose removes the handler.
        /// </summary>
        public ExportQuoteFrom()
        {
            InitializeComponent();
            RegisterEvent();
        }
        #endregion


        #region 公共方法
        /// <summary>
        /// 图表分笔导出数据
        /// </summary>
        /// <param name="changeDetail"></param>
        /// <param name="goods"></param>
        public void BindDateChangeDetail(IList<GoodsChangeDetail> changeDetail, QuoteGoods goods)
        {
            // Returns with nothing changed when the list is empty or goods is null.
            if (changeDetail.Count == 0 | goods == null) return;
            IsChartData = true;
            comboBoxEdit1.Visible = false;
            comboBoxEdit1.Enabled = false;
            labelControl2.Visible = false;
            comboBoxEdit1.Visible = false;
            lblStartTime.Visible = false;
            dateStart.Visible = false;
            lblEndTime.Visible = false;
            dateEndTime.Visible = false;
            btnSeach.Enabled = false;
            CurrGoods = goods;
            textBox1.Text = string.Empty + goods.Name + " " + goods.GoodsCode;
            textBox1.Enabled = false;
            // Tab headers are hidden, so the index picks the page. Pages are ordered chart, tick,
            // quote, so index 1 is the tick page.
            xtraTabControl1.SelectedTabPageIndex = 1;
            if (changeDetail.Count != 0)
            {
                // Takes the first item as the start and the last item as the end. For times 09:30
                // and 15:00 the header is the first day as yyyyMMdd followed by (0930-1500).
                DateTime endTime = changeDetail[changeDetail.Count - 1].Time;
                DateTime firstTime = changeDetail[0].Time;
                strDateHeader = string.Format("{0}({1}-{2})", firstTime.ToString("yyyyMMdd"), firstTime.ToString("HHmm"), endTime.ToString("HHmm"));
                gridBand1.Caption = CurrGoods.Name + "分笔数据—" + strDateHeader;
                // Needs CurrGoods set above, because SetFBVisible reads its volume flag and
                // category.
                SetFBVisible();
                gridControl2.DataSource = changeDetail;
            }
        }

        /// <summary>
        /// 图表价量导出数据
        /// </summary>
        /// <param name="changeDetail"></param>
        /// <param name="goods"></param>
        public void BindDataPriceVolum(PriceVolumeRate changeDetail, QuoteGoods goods)
        {
            if (changeDetail == null | goods == null) return;
            IsChartData = true;
            comboBoxEdit1.Visible = false;
            comboBoxEdit1.Enabled = false;
            labelControl2.Visible = false;
            comboBoxEdit1.Visible = false;
            lblStartTime.Visible = false;
            dateStart.Visible = false;
            lblEndTime.Visible = false;
            dateEndTime.Visible = false;
            btnSeach.Enabled = false;
            CurrGoods = goods;
            xtraTabControl1.SelectedTabPageIndex = 1;
            textBox1.Text = string.Empty + goods.Name + " " + goods.GoodsCode;
            textBox1.Enabled = false;
            m_MikSign.Visible = false;
            m_Arrow.Visible = false;
            m_MikDateTime.Visible = false;
            // With no rows, both the grid and the caption keep their previous content.
            if (changeDetail.Count > 0)
            {

                strDateHeader = goods.Config.TradeDate.ToString("yyyyMMdd");

                gridBand1.Caption = CurrGoods.Name + "价量分布数据——(" + strDateHeader + ")";

                gridControl2.DataSource = changeDetail;
            }
        }

        /// <summary>
        /// 图表导出数据接受
        /// </summary>
        /// <param name="arryData"></param>
        /// <param name="goods"></param>
        public void InitChartExport(QuoteGoods goods, CycleType cyc, ExportType etype, byte[] arryData)
        {
            if (arryData == null | goods == null)
            {
                return;
            }
            IsChartData = true;
            comboBoxEdit1.Visible = false;
            comboBoxEdit1.Enabled = false;
            labelControl2.Visible = false;
            comboBoxEdit1.Visible = false;
            lblStartTime.Visible = false;
            dateStart.Visible = false;
            lblEndTime.Visible = false;
            dateEndTime.Visible = false;
            btnSeach.Enabled = false;
            CurrGoods = goods;
            m_currCycType = cyc;
            m_currexporttype = etype;
            aryDates = arryData;
            textBox1.Text = string.Empty + goods.Name + " " + goods.GoodsCode;
            textBox1.Enabled = false;
            // Cycle None selects the tick page and any other cycle the candle page. These match
            // where PrintQuoteTik2Xls and PrintQuoteData2Xls bind their rows.
            if (cyc == CycleType.None)
            {
                xtraTabControl1.SelectedTabPageIndex = 1;
            }
            else
            {
                xtraTabControl1.SelectedTabPageIndex = 0;
            }
        }

        /// <summary>
        /// 导出行情数据
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="Column"></param>
        /// <param name="text"></param>
        public void QuoteListDataBind(GoodsKeyedCollection dataSource, GridColumnCollection Column, string text)
        {
            if (dataSource == null) return;
            IsChartData = true;
            comboBoxEdit1.Visible = false;
            comboBoxEdit1.Enabled = false;
            labelControl2.Visible = false;
            comboBoxEdit1.Visible = false;
            lblStartTime.Visible = false;
            dateStart.Visible = false;
            lblEndTime.Visible = false;
            dateEndTime.Visible = false;
            textBox1.Visible = false;
            labelControl1.Visible = false;
            btnSeach.Visible = false;
            xtraTabControl1.SelectedTabPageIndex = 2;
            IniteGridviewColumn(Column);
            // Square brackets become parentheses, so "A[B]" reads "A(B)". This caption is also the
            // suggested file name in btnQuoteExport_Click.
            gbHeadInfo.Caption = text.Replace('[', '(').Replace(']', ')');
            bandedGridView3.OptionsFilter.AllowColumnMRUFilterList = false;
            bandedGridView3.OptionsFilter.AllowFilterEditor = false;
            bandedGridView3.OptionsFilter.AllowMRUFilterList = false;
            gridControl3.DataSource = dataSource;
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 生成行情列表对应的列
        /// </summary>
        /// <param name="Columns"></param>
        private void IniteGridviewColumn(GridColumnCollection Columns)
        {
            int Width = 0;
            foreach (GridColumn gridColumn in Columns)
            {
                BandedGridColumn bgColumn = bandedGridView3.Columns.AddField(gridColumn.FieldName);

                bgColumn.Caption = gridColumn.Caption;
                bgColumn.Name = gridColumn.Name;
                bgColumn.Visible = gridColumn.Visible;
                bgColumn.Width = gridColumn.Width;
                Width += gridColumn.Width;

                bgColumn.AppearanceHeader.TextOptions.HAlignment = gridColumn.AppearanceHeader.TextOptions.HAlignment;
                bgColumn.AppearanceHeader.TextOptions.VAlignment = gridColumn.AppearanceHeader.TextOptions.VAlignment;
                bgColumn.AppearanceHeader.TextOptions.WordWrap = gridColumn.AppearanceHeader.TextOptions.WordWrap;
                bgColumn.AppearanceCell.TextOptions.WordWrap = gridColumn.AppearanceCell.TextOptions.WordWrap;

                // A format string containing "E" is shown as fixed two decimals, so "E3" becomes
                // "f2". Any other format is copied unchanged.
                if (gridColumn.DisplayFormat.FormatString.Contains("E"))
                {
                    bgColumn.DisplayFormat.FormatType = FormatType.Numeric;
                    bgColumn.DisplayFormat.Format = gridColumn.DisplayFormat.Format;
                    bgColumn.DisplayFormat.FormatString = "f2";
                }
                else
                {
                    bgColumn.DisplayFormat.FormatType = gridColumn.DisplayFormat.FormatType;
                    bgColumn.DisplayFormat.Format = gridColumn.DisplayFormat.Format;
                    bgColumn.DisplayFormat.FormatString = gridColumn.DisplayFormat.FormatString;
                }

                if (gridColumn.ColumnEdit != null)
                {
                    bgColumn.ColumnEdit = gridColumn.ColumnEdit;
                }
                bgColumn.VisibleIndex = gridColumn.VisibleIndex;
                // Header colour, font and fore colour are taken from the tick grid's direction
                // column so both grids look alike.
                bgColumn.AppearanceHeader.BackColor = Color.FromArgb(255, 255, 153);
                bgColumn.AppearanceHeader.Font = m_Arrow.AppearanceHeader.Font;
                bgColumn.AppearanceHeader.ForeColor = m_Arrow.AppearanceHeader.ForeColor;

                // Name and MarketCode stay pinned on the left. The designer turns off automatic
                // column width, so the grid scrolls sideways.
                if (bgColumn.FieldName == "Name" || bgColumn.FieldName == "MarketCode")
                {
                    bgColumn.Fixed = FixedStyle.Left;
                }
                gbHeadInfo.Columns.Add(bgColumn);
            }
            gbHeadInfo.Width = Width;
        }
        /// <summary>
        /// Once added, the handler runs on every history reply until UnRegisterEvent removes it.
        /// </summary>
        void RegisterEvent()
        {
            LinkerManager.HisResponse += LinkerManager_Response;
        }
        void UnRegisterEvent()
        {
            LinkerManager.HisResponse -= LinkerManager_Response;
        }

        /// <summary>
        /// Sorts incoming history replies by function code. The five candle codes share one path
        /// and the two tick codes another; every other code is ignored. A reply of 10 bytes or
        /// fewer counts as empty. The event may come from a non-UI thread, so all grid work goes
        /// through Invoke.
        /// </summary>
        private void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            // Replies from the basic server are not history data for this form.
            if (e.ServerType == ServerType.BasicServer) return;

            byte[] ar = e.Data as byte[];
            QuoteHistoryRequestType funCode = (QuoteHistoryRequestType)e.FunCode;

            switch (funCode)
            {
                case QuoteHistoryRequestType.MinLine:
                case QuoteHistoryRequestType.OneMinute_Kalman:
                case QuoteHistoryRequestType.DayLine:
                case QuoteHistoryRequestType.DayLine_Kalman:
                case QuoteHistoryRequestType.ChartWeight_Kalman:
                    // An empty candle reply binds nothing. It re-opens Search only when this form
                    // is the one that asked.
                    if (ar.Length <= 10)
                    {
                        if (m_requestSent) IsExistResponses = true;
                        return;
                    }
                    // The static flag says some form asked, and m_requestSent says this form
                    // asked. Together they make another open export form ignore a reply meant for
                    // this one.
                    if (!IsHasSendRequest || !m_requestSent) return;
                    this.aryDates = ar;
                    IsExistResponses = true;
                    // Invoke blocks this thread until BindDate finishes on the UI thread. The
                    // nested Invoke inside BindDate then runs directly, because it is already on
                    // that thread.
                    this.Invoke(new MethodInvoker(BindDate));
                    // Cleared after binding, so a repeated reply for the same request is dropped.
                    IsHasSendRequest = false;
                    m_requestSent = false;
                    break;
                case QuoteHistoryRequestType.TickExchangeChange_IndexChange:
                case QuoteHistoryRequestType.SingleWareHousSpreadChange:
                    // For an empty tick reply the flags stay as they are, so IsExistResponses
                    // remains false. Search stays blocked until the goods, cycle or a date
                    // changes.
                    if (ar.Length <= 10)
                    {
                        MethodInvoker method = () =>
                        {
                            MessageDialog.Show(this, "服务端无数据返回，请重试，若查询范围过大请缩小查询范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        };
                        this.Invoke(method);
                        return;
                    }
                    // This path does not check m_requestSent. It relies on the IsHasSendRequest
                    // and goods-key checks inside the bind methods.
                    this.aryDates = ar;
                    IsExistResponses = true;
                    // The first tick code is parsed as 14-byte records and the other as 26-byte
                    // records.
                    if (funCode == QuoteHistoryRequestType.TickExchangeChange_IndexChange)
                    {
                        this.Invoke(new MethodInvoker(BindFBData));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(BindChangeDetail));
                    }
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Parses a tick reply as the code reads it: byte 1 is the sort number, bytes 2 to 7 are
        /// the ASCII code up to the first zero byte, byte 9 is the number of decimal places, and
        /// 14-byte records start at offset 10. It binds only when the reply's key matches CurrGoods
        /// and at least one row survives the filters. It always clears IsHasSendRequest.
        /// </summary>
        private void BindFBData()
        {
            byte[] ar = aryDates;

            if (IsHasSendRequest)
            {
                string WareSort = string.Empty;
                string WareCode = string.Empty;

                // The byte prints as decimal text, so a byte of 12 gives "12".
                WareSort = ar[1].ToString();
                int pos;
                int nLen = 6;
                byte[] WareCd = new byte[nLen];
                int j = 0;
                // Copies at most six code bytes and stops at the first zero. The bytes 'A', 'B',
                // '1', 0 give "AB1", and spaces are then removed.
                for (pos = 2; pos < 8; pos++)
                {
                    if (Convert.ToInt32(ar[pos]) <= 0)
                    {
                        break;
                    }
                    WareCd[pos - 2] = ar[pos];
                    j++;
                }
                WareCode = System.Text.Encoding.ASCII.GetString(WareCd, 0, j).Replace(" ", "");
                // The key has the form "12 AB1". If it differs from CurrGoods.Id, the reply is
                // discarded and the grid stays as it was.
                string key = WareSort + " " + WareCode;
                if (CurrGoods.Id == key)
                {
                    int lotSize = CurrGoods.LotSize;
                    int plusLotSize = 1;
                    // The extra divisor of 1000 is used only in the WareSort "91" volume scaling
                    // below.
                    if (CurrGoods.PriceUnit == "千克")
                    {
                        plusLotSize = 1000;
                    }

                    int nDecPoint = ar[9];
                    // Turns the decimal count into a divisor. A value of 2 gives 100, so a raw
                    // price of 12345 becomes 123.45.
                    int nDecPoint2 = (int)(Math.Pow(10, nDecPoint));
                    int nEntryLog = 14;

                    Collection<GoodsChangeDetail> Details = new Collection<GoodsChangeDetail>();

                    DateTime closeTime = GroupConfigManager.GetCloseTime(CurrGoods);
                    // Walks backwards from the last full record, so rows come out in reverse
                    // order. Records are aligned to the end of the buffer: a length of 52 gives k
                    // = 38, 24, 10, and any partial bytes just after offset 10 are skipped.
                    for (int k = ar.Length - nEntryLog; k >= 10; k -= nEntryLog)
                    {
                        // Record offset 0 holds seconds added to
                        // ApplicationParamater.BasicDateTime. Offset 4 holds the scaled price and
                        // offset 8 the volume.
                        DateTime Time = ApplicationParamater.BasicDateTime.AddSeconds(BitConverter.ToInt32(ar, k));
                        decimal Price = Convert.ToDecimal(BitConverter.ToInt32(ar, k + 4)) / (nDecPoint2 * 1.0M);
                        // Rows with a zero or negative price are dropped.
                        if (Price <= 0)
                        {
                            continue;
                        }

                        int qty = BitConverter.ToInt32(ar, k + 8);
                        // A zero-volume row is dropped only for goods that carry volume and only
                        // before the close time. A zero-volume row at or after the close is kept.
                        if (qty == 0 && CurrGoods.HasVolume && Time < closeTime)//是否是收盘的最后一笔数据，增加判断是否有成交量
                        {
                            continue;
                        }

                        // The last two bytes of each record become two char flags for
                        // GoodsChangeDetail. The fourth constructor argument is always 0.
                        char ch2 = (char)ar[k + 12];
                        char ch3 = (char)ar[k + 13];

                        if (WareSort == "91")
                        {
                            // Integer division truncates. A volume of 20000 with lot size 10 and
                            // the kilogram divisor gives 2, and 5000 gives 0.
                            qty = qty / lotSize / plusLotSize;
                        }
                        GoodsChangeDetail detailInfo = new GoodsChangeDetail(Time, Price, qty, 0, ch2, ch3);
                        Details.Add(detailInfo);
                    }
                    List<GoodsChangeDetail> list = null;

                    if (Details.Count > 0)
                    {
                        list = new List<GoodsChangeDetail>(Details);
                    }


                    // When nothing survives, the grid keeps the empty state that btnSeach_Click
                    // set before sending.
                    if (list != null)
                    {
                        gridControl2.DataSource = list;
                    }
                }


            }
            // Cleared even when the key did not match, so no further tick reply is parsed until a
            // new request is sent.
            IsHasSendRequest = false;
        }

        /// <summary>
        /// Same parsing as BindFBData, but records are 26 bytes long. The flag chars come from
        /// record offsets 24 and 25, and bytes 12 to 23 of each record are not read.
        /// </summary>
        private void BindChangeDetail()
        {
            byte[] ar = aryDates;

            if (IsHasSendRequest)
            {
                string WareSort = string.Empty;
                string WareCode = string.Empty;

                WareSort = ar[1].ToString();
                int pos;
                int nLen = 6;
                byte[] WareCd = new byte[nLen];
                int j = 0;
                for (pos = 2; pos < 8; pos++)
                {
                    if (Convert.ToInt32(ar[pos]) <= 0)
                    {
                        break;
                    }
                    WareCd[pos - 2] = ar[pos];
                    j++;
                }
                WareCode = System.Text.Encoding.ASCII.GetString(WareCd, 0, j).Replace(" ", "");
                string key = WareSort + " " + WareCode;
                if (CurrGoods.Id == key)
                {
                    int lotSize = CurrGoods.LotSize;
                    int plusLotSize = 1;
                    if (CurrGoods.PriceUnit == "千克")
                    {
                        plusLotSize = 1000;
                    }

                    int nDecPoint = ar[9];
                    int nDecPoint2 = (int)(Math.Pow(10, nDecPoint));
                    int nEntryLog = 26;

                    Collection<GoodsChangeDetail> Details = new Collection<GoodsChangeDetail>();
                    DateTime closeTime = GroupConfigManager.GetCloseTime(CurrGoods);

                    // A length of 62 holds two records, read at k = 36 and then k = 10.
                    for (int k = ar.Length - nEntryLog; k >= 10; k -= nEntryLog)
                    {
                        DateTime Time = ApplicationParamater.BasicDateTime.AddSeconds(BitConverter.ToInt32(ar, k));
                        decimal Price = Convert.ToDecimal(BitConverter.ToInt32(ar, k + 4)) / (nDecPoint2 * 1.0M);
                        if (Price <= 0)
                        {
                            continue;
                        }

                        int qty = BitConverter.ToInt32(ar, k + 8);
                        if (qty == 0 && CurrGoods.HasVolume && Time < closeTime)//是否是收盘的最后一笔数据，增加判断是否有成交量
                        {
                            continue;
                        }

                        char ch2 = (char)ar[k + 24];
                        char ch3 = (char)ar[k + 25];

                        if (WareSort == "91")
                        {
                            qty = qty / lotSize / plusLotSize;
                        }
                        GoodsChangeDetail detailInfo = new GoodsChangeDetail(Time, Price, qty, 0, ch2, ch3);
                        Details.Add(detailInfo);
                    }
                    List<GoodsChangeDetail> list = null;

                    if (Details.Count > 0)
                    {
                        list = new List<GoodsChangeDetail>(Details);
                    }


                    if (list != null)
                    {
                        gridControl2.DataSource = list;
                    }
                }


            }
            IsHasSendRequest = false;
        }

        /// <summary>
        /// Exports the candle grid, with the file and sheet named after the m_ctlHeadInfo caption.
        /// After a confirmed save it clears the request flag, the date header and the goods.
        /// Cancelling the dialog changes nothing, and an empty grid only shows a notice.
        /// </summary>
        private void btnChartExport_Click(object sender, EventArgs e)
        {
            if (bandedGridView1.RowCount != 0)
            {
                saveFile.FileName = m_ctlHeadInfo.Caption + ".xls";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    DevExpress.XtraPrinting.XlsExportOptions opt = new DevExpress.XtraPrinting.XlsExportOptions();
                    opt.SheetName = m_ctlHeadInfo.Caption;
                    opt.ShowGridLines = true;
                    opt.UseNativeFormat = false;
                    bandedGridView1.ExportToXls(saveFile.FileName, opt);
                    IsHasSendRequest = false;
                    strDateHeader = string.Empty;
                    CurrGoods = null;
                    MessageDialog.Show(this, "导出完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageDialog.Show(this, "没有数据可以导出！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same flow as the candle export, but for the tick grid and named after the gridBand1
        /// caption.
        /// </summary>
        private void btnMikExport_Click(object sender, EventArgs e)
        {
            if (bandedGridView2.RowCount != 0)
            {
                saveFile.FileName = gridBand1.Caption + ".xls";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    DevExpress.XtraPrinting.XlsExportOptions opt = new DevExpress.XtraPrinting.XlsExportOptions();
                    opt.SheetName = gridBand1.Caption;
                    opt.ShowGridLines = true;
                    opt.UseNativeFormat = false;
                    bandedGridView2.ExportToXls(saveFile.FileName, opt);
                    IsHasSendRequest = false;
                    strDateHeader = string.Empty;
                    CurrGoods = null;
                    MessageDialog.Show(this, "导出完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageDialog.Show(this, "没有数据可以导出", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Exports the quote list. The file is named from gbHeadInfo, the sheet from m_ctlHeadInfo,
        /// and native XLS format is used, unlike the other two exports.
        /// </summary>
        private void btnQuoteExport_Click(object sender, EventArgs e)
        {
            if (bandedGridView3.RowCount != 0)
            {
                saveFile.FileName = gbHeadInfo.Caption + ".xls";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    DevExpress.XtraPrinting.XlsExportOptions opt = new DevExpress.XtraPrinting.XlsExportOptions();
                    opt.SheetName = m_ctlHeadInfo.Caption;
                    opt.ShowGridLines = true;
                    opt.UseNativeFormat = true;
                    bandedGridView3.ExportToXls(saveFile.FileName, opt);
                    IsHasSendRequest = false;
                    strDateHeader = string.Empty;
                    CurrGoods = null;
                    MessageDialog.Show(this, "导出完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageDialog.Show(this, "没有数据可以导出！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Builds and sends one history request for CurrGoods. It returns at once while an earlier
        /// request is still unanswered. Before choosing the request type it unbinds all three
        /// grids, so stale rows never sit next to a new query.
        /// </summary>
        private void btnSeach_Click(object sender, EventArgs e)
        {
            if (!IsExistResponses) return;
            gridControl1.DataSource = null;
            gridBand1.Caption = "";
            gridControl2.DataSource = null;
            gridControl3.DataSource = null;        //重置行情数据绑定
            // For the tick export type the combo also sets the Tick cycle, which the switch below
            // does not match, so the tick request type is kept.
            if (CurrExporttype == ExportType.TickData)
            {
                RequestType = QuoteHistoryRequestType.TickExchangeChange_IndexChange;   //请求即时数据
                strDateHeader = dateStart.Value.ToString("yyyyMMdd");
            }
            switch (CurrCycType)
            {
                case CycleType.Min1:
                    RequestType = QuoteHistoryRequestType.MinLine;
                    strDateHeader = dateStart.Value.ToString("yyyyMMdd");
                    break;
                case CycleType.Min30:
                    RequestType = QuoteHistoryRequestType.DayLine;
                    strDateHeader = dateStart.Value.ToString("yyyyMMdd") + "-" + dateEndTime.Value.ToString("yyyyMMdd");
                    break;
                case CycleType.Day:
                    // Equal start and end days are allowed for day lines. Only a start later than
                    // the end is rejected.
                    if (dateStart.Value > dateEndTime.Value)
                    {
                        MessageDialog.Show(this, "请设置一个大于或等于开始时间的结束时间");
                        return;
                    }
                    RequestType = QuoteHistoryRequestType.DayLine_Kalman;
                    strDateHeader = dateStart.Value.ToString("yyyyMMdd") + "-" + dateEndTime.Value.ToString("yyyyMMdd");
                    break;
                default:
                    break;
            }
            if (RequestType != QuoteHistoryRequestType.NoQuoteHistory)
            {
                if (CurrGoods != null)
                {
                    ReqViewHisArgs req = new ReqViewHisArgs();
                    req.ExchangeCode = CurrGoods.ExchangeCode;
                    // The sort enum is cast to int and written as text, so 12 becomes "12". That
                    // is the same form BindFBData builds from reply byte 1 when it matches the
                    // goods key.
                    req.WareSort = string.Empty + (int)CurrGoods.Sort;
                    req.WareCode = CurrGoods.GoodsCode.ToString();
                    // Day-line requests start one day before the chosen start date.
                    if (CurrCycType == CycleType.Day)
                        req.StartTime = dateStart.Value.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        req.StartTime = dateStart.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    // Candle requests end at the last millisecond of a day. The minute line ends
                    // on the start date, and day lines end on the end date. A start of 10:15 still
                    // ends at 23:59:59.999 of that date.
                    if (CurrExporttype != ExportType.TickData)
                    {
                        switch (RequestType)
                        {
                            case QuoteHistoryRequestType.MinLine:
                            case QuoteHistoryRequestType.OneMinute_Kalman:
                                req.EndTime = dateStart.Value.ToString("yyyy-MM-dd 23:59:59.999");
                                break;
                            case QuoteHistoryRequestType.DayLine:
                            case QuoteHistoryRequestType.DayLine_Kalman:
                                req.EndTime = dateEndTime.Value.ToString("yyyy-MM-dd 23:59:59.999");
                                break;
                            default:

                                req.EndTime = dateEndTime.Value.ToString("yyyy-MM-dd 23:59:59.999");
                                break;
                        }
                    }
                    // Tick queries need an end strictly after the start and a span of at most 24
                    // hours; 09:00 to 10:00 the next day is 25 hours and is refused. The start and
                    // end are then resent at minute precision, replacing the StartTime set above.
                    if (RequestType == QuoteHistoryRequestType.TickExchangeChange_IndexChange || RequestType == QuoteHistoryRequestType.SingleWareHousSpreadChange)
                    {
                        if (dateStart.Value >= dateEndTime.Value)
                        {
                            MessageDialog.Show(this, "请设置一个大于开始时间的结束时间");
                            return;
                        }
                        // The caption and columns change before the 24-hour check, so a refused
                        // range has already altered the caption.
                        gridBand1.Caption = CurrGoods.Name + "分笔数据——(" + strDateHeader + ")";
                        SetFBVisible();
                        double timeTotal = (dateEndTime.Value - dateStart.Value).TotalHours;
                        if (timeTotal > 24)
                        {
                            MessageDialog.Show(this, "分笔数据查询开始时间到结束时间范围不能超过24小时！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        req.DataLen = 32767;
                        req.StartTime = dateStart.Value.ToString("yyyy-MM-dd HH:mm");
                        req.EndTime = dateEndTime.Value.ToString("yyyy-MM-dd HH:mm");
                    }
                    // Casting the enum value to char gives a one-character request code.
                    req.ReqType = ((char)RequestType).ToString();
                    // The flags are set before sending, so a reply that arrives during the send
                    // call is still accepted.
                    IsHasSendRequest = true;
                    m_requestSent = true;
                    IsExistResponses = false;
                    LinkerManager.RequestHisQuoteChart(req);
                }
                else
                {
                    MessageDialog.Show(this, "没有找到商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
        }


        /// <summary>
        /// Makes all tick columns visible, then hides sign, volume and direction for goods without
        /// volume. For the listed categories it hides only the sign. CurrGoods must not be null.
        /// </summary>
        private void SetFBVisible()
        {
            SetGridControlCloumVisibel(true);
            if (!CurrGoods.HasVolume)
            {
                m_MikSign.Visible = false;
                m_MikVolum.Visible = false;
                m_Arrow.Visible = false;
                return;
            }
            switch (CurrGoods.Category)
            {
                case QuoteCategory.INTERNALFARERATE:
                    m_MikSign.Visible = false;
                    break;
                case QuoteCategory.DOMESTICINDEX:
                    break;
                case QuoteCategory.CASH:
                    m_MikSign.Visible = false;
                    break;
                case QuoteCategory.INDEXSPELL:
                    m_MikSign.Visible = false;
                    break;
                case QuoteCategory.NNCS:
                    m_MikSign.Visible = false;

                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Public entry that parses the bytes given to InitChartExport. With ChartData, the None
        /// cycle goes to the tick parser and any other cycle to the candle parser. With TickData it
        /// does nothing.
        /// </summary>
        public void BindChartData()
        {
            if (CurrExporttype == ExportType.ChartData)
            {
                if (CurrCycType == CycleType.None)
                {
                    PrintQuoteTik2Xls();
                }
                else
                {
                    PrintQuoteData2Xls();
                }
            }
        }

        /// <summary>
        /// Same choice as BindChartData, reached from LinkerManager_Response, with the parse run
        /// through Invoke.
        /// </summary>
        public void BindDate()
        {
            switch (CurrExporttype)
            {
                case ExportType.ChartData:
                    if (CurrCycType == CycleType.None)
                    {
                        this.Invoke(new MethodInvoker(PrintQuoteTik2Xls));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(PrintQuoteData2Xls));
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 打印历史图表数据
        /// </summary>
        private void PrintQuoteData2Xls()
        {
            lock (lockObj)
            {
                List<ChartViewType> lstLists = new List<ChartViewType>();
                ExprotDataStruct.HisQuoteRepHead head = new ExprotDataStruct.HisQuoteRepHead();
                int headSize = Marshal.SizeOf(head);
                // BytesToStruct receives the whole array, so the header is read from offset 0. The
                // ArraySegment constructor throws if aryDates is shorter than the header.
                ArraySegment<byte> abHead = new ArraySegment<byte>(aryDates, 0, headSize);
                head = (ExprotDataStruct.HisQuoteRepHead)ExprotDataStruct.BytesToStruct(abHead.Array, typeof(ExprotDataStruct.HisQuoteRepHead));
                int nDecPoint = head.nDecPoint;
                double f = Math.Pow(10, nDecPoint);
                int qRepDataLen = Marshal.SizeOf(typeof(ExprotDataStruct.HisQuoteRep));
                // Trailing bytes shorter than one record are ignored, because the division
                // truncates.
                int ReturnCount = (aryDates.Length - headSize) / qRepDataLen;

                if (ReturnCount > 0)
                {
                    int n = 0;
                    // A negative decimal count gives 0 places in the text, while the divisor
                    // becomes a fraction: -1 makes f = 0.1, so a raw 5 becomes 50.
                    if (nDecPoint > 0)
                    {
                        n = nDecPoint;
                    }
                    for (int i = 0; i < ReturnCount; i++)
                    {
                        try
                        {
                            ExprotDataStruct.HisQuoteRep qRep = new ExprotDataStruct.HisQuoteRep();
                            byte[] bServer = new byte[qRepDataLen];
                            int offset = headSize + qRepDataLen * i;
                            Array.Copy(aryDates, offset, bServer, 0, qRepDataLen);
                            qRep = (ExprotDataStruct.HisQuoteRep)ExprotDataStruct.BytesToStruct(bServer, typeof(ExprotDataStruct.HisQuoteRep));
                            // lDataTime is a count of seconds added to this fixed base.
                            DateTime time1970 = new DateTime(1970, 1, 1, 8, 0, 0);
                            DateTime time = time1970.AddSeconds(qRep.lDataTime);
                            decimal dclOpen = (decimal)(qRep.lOpen / f);
                            decimal dclHigh = (decimal)(qRep.lHigh / f);
                            decimal dclLow = (decimal)(qRep.lLow / f);
                            decimal dclClose = (decimal)(qRep.lClose / f); ;
                            string strOpen = dclOpen.ToString("f" + n);
                            string strHigh = dclHigh.ToString("f" + n);
                            string strLow = dclLow.ToString("f" + n);
                            string strClose = dclClose.ToString("f" + n);
                            string strVolume = string.Format("{0:f0}", qRep.dVolume);
                            string strSum = string.Format("{0:f0}", qRep.dCash);

                            ChartViewType chartValue = new ChartViewType();
                            chartValue.ChartDate = time;
                            chartValue.ChartOpen = strOpen;
                            chartValue.ChartHigh = strHigh;
                            chartValue.ChartLow = strLow;
                            chartValue.ChartClose = strClose;
                            chartValue.ChartVolum = strVolume;
                            chartValue.ChartSum = strSum;
                            if (CurrGoods.HasVolume)
                            {
                                // The test is on formatted text, so a volume of 0.4 formats to "0"
                                // and its row is dropped for goods with volume.
                                if (chartValue.ChartVolum != "0")
                                {
                                    lstLists.Add(chartValue);
                                }
                            }
                            else
                            {
                                lstLists.Add(chartValue);
                            }

                        }
                        catch (OverflowException)
                        {
                        }
                    }

                }

                if (lstLists != null && lstLists.Count != 0)
                {
                    // The first and last times are compared, so the header runs from earliest to
                    // latest for both ascending and descending data.
                    if (lstLists[lstLists.Count - 1].ChartDate > lstLists[0].ChartDate)
                    {
                        strDateHeader = lstLists[0].ChartDate.ToString("yyyyMMdd") + "-" +
                                        lstLists[lstLists.Count - 1].ChartDate.ToString("yyyyMMdd");
                    }
                    else
                    {
                        strDateHeader = lstLists[lstLists.Count - 1].ChartDate.ToString("yyyyMMdd") + "-" +
                                        lstLists[0].ChartDate.ToString("yyyyMMdd");
                    }
                    m_gbDate.Caption = "日期";
                    string cyc = this.GetCycTextDescription(CurrCycType);
                    string adjust = "不复权";
                    m_ctlHeadInfo.Caption = string.Format("{0}{1}数据--{2}({3})", CurrGoods.Name, cyc, adjust, strDateHeader);
                    // Relies on enum order: Day and every cycle numbered above it show dates only,
                    // and shorter cycles also show the time.
                    if ((int)CurrCycType > (int)CycleType.Day || CurrCycType == CycleType.Day)
                    {
                        m_ChartDate.DisplayFormat.FormatString = "yyyy-MM-dd";
                        m_ChartDate.DisplayFormat.FormatType = FormatType.DateTime;
                    }
                    else
                    {
                        m_ChartDate.DisplayFormat.FormatString = @"yyyy-MM-dd HH:mm:ss";
                        m_ChartDate.DisplayFormat.FormatType = FormatType.DateTime;
                    }
                    // Only the first row decides whether the volume and cash columns and their
                    // bands are shown.
                    if (lstLists[0].ChartVolum == "0" && lstLists[0].ChartSum == "0")
                    {
                        m_ChartSum.Visible = false;
                        m_ChartVolum.Visible = false;
                        m_gbVol.Visible = false;
                        m_gbMVol.Visible = false;
                        m_gbUnit5.Visible = false;
                        m_gbUnit6.Visible = false;
                    }
                    else
                    {
                        m_ChartSum.Visible = true;
                        m_ChartVolum.Visible = true;
                        m_gbVol.Visible = true;
                        m_gbMVol.Visible = true;
                        m_gbUnit5.Visible = true;
                        m_gbUnit6.Visible = true;
                    }
                }
                else
                {
                    // With no rows the caption reads as no data, and the empty list is still bound
                    // below.
                    m_ctlHeadInfo.Caption = "无数据";
                }

                // The four price bands and the cash band show the currency in parentheses. The
                // volume unit band stays blank.
                string unit = string.Format("({0})", CurrGoods.PriceCurrency); ;
                string headVolUnit = "";

                m_gbUnit1.Caption = unit;
                m_gbUnit2.Caption = unit;
                m_gbUnit3.Caption = unit;
                m_gbUnit4.Caption = unit;
                m_gbUnit5.Caption = headVolUnit;
                m_gbUnit6.Caption = unit;

                gridControl1.DataSource = lstLists;
            }
        }
        /// <summary>
        /// Decodes the same header followed by HisQuoteTikRep records, keeping only time and price.
        /// The price is rounded with decimal.Round's default to-even rule, so 1.225 at 2 places
        /// gives 1.22. Unlike the candle parser, it runs without lockObj.
        /// </summary>
        private void PrintQuoteTik2Xls()
        {
            ExprotDataStruct.HisQuoteRepHead head = new ExprotDataStruct.HisQuoteRepHead();
            int headSize = Marshal.SizeOf(head);
            ArraySegment<byte> abHead = new ArraySegment<byte>(aryDates, 0, headSize);
            head = (ExprotDataStruct.HisQuoteRepHead)ExprotDataStruct.BytesToStruct(abHead.Array, typeof(ExprotDataStruct.HisQuoteRepHead));
            int nDecPoint = head.nDecPoint;
            double f = Math.Pow(10, nDecPoint);

            List<MikDataType> lstLists = new List<MikDataType>();


            int qRepDataLen = Marshal.SizeOf(typeof(ExprotDataStruct.HisQuoteTikRep));
            int ReturnCount = (aryDates.Length - headSize) / qRepDataLen;

            if (ReturnCount > 0)
            {
                int n = 0;
                if (nDecPoint > 0)
                {
                    n = nDecPoint;
                }
                for (int i = 0; i < ReturnCount; i++)
                {
                    try
                    {
                        ExprotDataStruct.HisQuoteTikRep qRep = new ExprotDataStruct.HisQuoteTikRep();
                        byte[] bServer = new byte[qRepDataLen];
                        int offset = headSize + qRepDataLen * i;
                        Array.Copy(aryDates, offset, bServer, 0, qRepDataLen);
                        qRep = (ExprotDataStruct.HisQuoteTikRep)ExprotDataStruct.BytesToStruct(bServer,
                                                                                               typeof
                                                                                                   (ExprotDataStruct.
                                                                                                        HisQuoteTikRep));
                        DateTime time1970 = new DateTime(1970, 1, 1, 8, 0, 0);
                        DateTime time = time1970.AddSeconds(qRep.lDataTime);


                        decimal pr = (decimal)(qRep.lLast / f);
                        decimal price = decimal.Round(pr, n);
                        string strPrice = price.ToString();
                        MikDataType data = new MikDataType();
                        data.Time = time;
                        data.Price = strPrice;
                        lstLists.Add(data);
                    }
                    catch (OverflowException)
                    {
                    }
                }

            }
            if (lstLists.Count != 0)
            {
                if (lstLists[lstLists.Count - 1].Time > lstLists[0].Time)
                {
                    strDateHeader = lstLists[0].Time.ToString("yyyyMMdd") + "-" + lstLists[lstLists.Count - 1].Time.ToString("yyyyMMdd");
                }
                else
                {
                    strDateHeader = lstLists[lstLists.Count - 1].Time.ToString("yyyyMMdd") + "-" +
                                    lstLists[0].Time.ToString("yyyyMMdd");
                }
            }
            string cyc = "即时";
            string adjust = "不复权";
            // No separator is placed before the date header, so it follows the last word directly.
            gridBand1.Caption = string.Format("{0}{1}{2}数据{3}", CurrGoods.Name, cyc, adjust, strDateHeader);
            SetGridControlCloumVisibel(false);
            gridControl2.DataSource = lstLists;

        }

        /// <summary>
        /// Shows or hides the sign, volume and direction columns together. Time and price are not
        /// touched.
        /// </summary>
        private void SetGridControlCloumVisibel(bool flage)
        {
            m_MikSign.Visible = flage;
            m_MikVolum.Visible = flage;
            m_Arrow.Visible = flage;
            m_MikSign.Visible = flage;
        }

        /// <summary>
        /// Maps the combo index to an export type, a cycle and a page. Index 0 is ticks with both
        /// pickers at minute precision. Indexes 1 and 2 use one date picker. Index 3 is a day
        /// range. Any other index, such as -1, gives a day range starting one year back. Every
        /// branch re-opens Search.
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //分笔 分钟 日
            IsExistResponses = true;
            switch (comboBoxEdit1.SelectedIndex)
            {
                case 0:
                    m_currCycType = CycleType.Tick;
                    m_currexporttype = ExportType.TickData;
                    lblStartTime.Text = "时间";
                    lblEndTime.Visible = true;
                    dateEndTime.Visible = true;
                    dateEndTime.CustomFormat = "yyyy-MM-dd HH:mm";
                    dateStart.CustomFormat = "yyyy-MM-dd HH:mm";
                    dateStart.Value = DateTime.Now.Date;
                    dateEndTime.Value = DateTime.Now.Date;
                    xtraTabControl1.SelectedTabPageIndex = 1;
                    break;
                case 1:
                    m_currexporttype = ExportType.ChartData;
                    m_currCycType = CycleType.Min1;
                    lblStartTime.Text = "时间";
                    lblEndTime.Visible = false;
                    dateEndTime.Visible = false;
                    dateEndTime.CustomFormat = "yyyy-MM-dd";
                    dateStart.CustomFormat = "yyyy-MM-dd";
                    dateStart.Value = DateTime.Now.Date;
                    dateEndTime.Value = DateTime.Now.Date;
                    xtraTabControl1.SelectedTabPageIndex = 0;
                    break;
                case 2:
                    m_currCycType = CycleType.Min30;
                    m_currexporttype = ExportType.ChartData;
                    lblStartTime.Text = "时间";
                    lblEndTime.Visible = false;
                    dateEndTime.Visible = false;
                    dateEndTime.CustomFormat = "yyyy-MM-dd";
                    dateStart.CustomFormat = "yyyy-MM-dd";
                    dateStart.Value = DateTime.Now.Date;
                    dateEndTime.Value = DateTime.Now.Date;
                    xtraTabControl1.SelectedTabPageIndex = 0;
                    break;
                case 3:
                    m_currexporttype = ExportType.ChartData;
                    m_currCycType = CycleType.Day;
                    lblStartTime.Text = "开始时间";
                    lblEndTime.Visible = true;
                    dateEndTime.Visible = true;
                    dateEndTime.CustomFormat = "yyyy-MM-dd";
                    dateStart.CustomFormat = "yyyy-MM-dd";
                    dateStart.Value = DateTime.Now.Date;
                    dateEndTime.Value = DateTime.Now.Date;
                    xtraTabControl1.SelectedTabPageIndex = 0;
                    break;
                default:
                    m_currexporttype = ExportType.ChartData;
                    m_currCycType = CycleType.Day;
                    lblStartTime.Text = "开始时间";
                    lblEndTime.Visible = true;
                    dateEndTime.Visible = true;
                    dateEndTime.CustomFormat = "yyyy-MM-dd";
                    dateStart.CustomFormat = "yyyy-MM-dd";
                    dateStart.Value = DateTime.Now.AddYears(-1).Date;
                    dateEndTime.Value = DateTime.Now.Date;
                    xtraTabControl1.SelectedTabPageIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// For interactive use it selects day lines and calls the handler directly. The direct call
        /// runs even when the designer's initial value already matches index 3 and no change event
        /// fires. Both pickers are then set to the current time, replacing the midnight values the
        /// handler set.
        /// </summary>
        private void ExportDataFrom_Shown(object sender, EventArgs e)
        {
            if (!IsChartData)
            {
                comboBoxEdit1.SelectedIndex = 3;
                this.comboBoxEdit1_SelectedIndexChanged(comboBoxEdit1, e);
            }
            dateStart.Value = DateTime.Now;
            dateEndTime.Value = DateTime.Now;
        }

        /// <summary>
        /// The box is read-only, so typing a letter or digit opens the key wizard at the box
        /// instead. A goods result is looked up by its two values. A match replaces CurrGoods and
        /// re-opens Search; no match keeps the current goods.
        /// </summary>
        private void txtGoods_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.Handled) return;
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                KeysWizardResult result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods, PointToScreen(textBox1.Location), KeysWizardInputBoxDockStyle.Auto);
                if (result.HasResult && (result.Type == KeysWizardFilters.Goods))
                {
                    QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);
                    if (goods != null)
                    {
                        CurrGoods = goods;
                        textBox1.Text = string.Empty + goods.Name + " " + goods.GoodsCode;
                        IsExistResponses = true;
                    }
                }
            }
        }

        /// <summary>
        /// When the start is later than the end, copies the start text into the end picker and
        /// shows a warning.
        /// </summary>
        private void dateEndTime_EditValueChanged(object sender, EventArgs e)
        {
            if (dateStart.Value > dateEndTime.Value)
            {
                dateEndTime.Text = this.dateStart.Text;
                MessageDialog.Show(this, "开始日期不能大于结束日期！");
            }
        }

        /// <summary>
        /// Turns a cycle into caption text. Cycles not listed, such as None or Tick, give an empty
        /// string, so the caption has no cycle word.
        /// </summary>
        private string GetCycTextDescription(CycleType cyc)
        {
            string text = "";
            CycleType cycleType = cyc;

            switch (cycleType)
            {
                case CycleType.Min1:
                    text = "1分钟线";
                    break;
                case CycleType.Min3:
                    text = "3分钟线";
                    break;
                case CycleType.Min5:
                    text = "5分钟线";
                    break;
                case CycleType.Min10:
                    text = "10分钟线";
                    break;
                case CycleType.Min15:
                    text = "15分钟线";
                    break;
                case CycleType.Min30:
                    text = "30分钟线";
                    break;
                case CycleType.Min60:
                    text = "60分钟线";
                    break;
                case CycleType.Min90:
                    text = "90分钟线";
                    break;
                case CycleType.Min120:
                    text = "120分钟线";
                    break;
                case CycleType.Min180:
                    text = "180分钟线";
                    break;
                case CycleType.Min240:
                    text = "240分钟线";
                    break;
                case CycleType.Day:
                    text = "日线";
                    break;
                case CycleType.Week:
                    text = "周线";
                    break;
                case CycleType.Month:
                    text = "月线";
                    break;
                case CycleType.Quarter:
                    text = "季线";
                    break;
                case CycleType.Year:
                    text = "年线";
                    break;
                default:
                    break;


            }
            return text;
        }

        /// <summary>
        /// Both pickers use this handler, so any date change re-opens Search even while a reply is
        /// still pending.
        /// </summary>
        private void dateStart_ValueChanged(object sender, EventArgs e)
        {
            IsExistResponses = true;
        }

        /// <summary>
        /// Removes the reply handler so a closed form no longer parses replies. Dispose removes it
        /// again, and removing a handler that is no longer attached does nothing.
        /// </summary>
        private void ExportQuoteFrom_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEvent();
        }
        #endregion

        /// <summary>
        /// Designer components are disposed only when disposing is true. The reply handler is
        /// removed on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            this.UnRegisterEvent();

            base.Dispose(disposing);
        }
    }

}
