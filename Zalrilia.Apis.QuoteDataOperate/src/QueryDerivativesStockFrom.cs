/*
 * A WinForms dialog that picks Hong Kong warrants, or CBBCs when IsCBBC is set, from the in-memory
 * caches and shows them with live quotes in a DevExpress grid. The user chooses an underlying
 * stock on exchange '81', an issuer, call or put, standard type, listing and expiry windows, a
 * value status and numeric ranges. btnQueryStock_Click builds one filter over the goods cache and
 * one over the warrant cache, keeps the goods found by both, subscribes them under the static key
 * and requests their quotes. The two QuoteGoodsManager handlers remove each goods from WaitUpdate
 * and NeedRefreshQuote; when both lists are empty they unsubscribe, and BindDate applies the
 * status and ranges through FilterGoods and binds the grid. A two-minute timer or the cancel
 * button sets IsTimeOut so that a late completion leaves the grid unbound, and btnOk_Click builds
 * its own filter into QuerySql and sets DialogResult to OK.
 */
namespace Zalrilia.Apis.QuoteDataOperate
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Zalrilia.Apis.CommonControl;
    using Zalrilia.Apis.CommonControl.Quote;
    using Zalrilia.Apis.Data;
    using Zalrilia.Apis.Management;
    using Zalrilia.Apis.QuoteDataOperate;
    using Zalrilia.Apis.Users;

    /// <summary>
    /// 衍生证条件选股
    /// </summary>
    public class QueryDerivativesStockFrom : Form
    {
        /// <summary>
        /// 行情订阅使用的键
        /// </summary>
        private static object QuoteViewGoodsKey = new object();

        /// <summary>
        /// 港股权证基本行情
        /// </summary>
        private DataTable HKWarrant = null;

        /// <summary>
        /// Public result holding the goods-cache filter text last built by btnQueryStock_Click or
        /// btnOk_Click; when a stock is chosen it has the shape ( conditions ) Or ( Exchange='x'
        /// And SecCode='y' ).
        /// </summary>
        public string QuerySql = string.Empty;

        /// <summary>
        /// 请求的所有的金融资产
        /// </summary>
        private Collection<QuoteGoods> reqQuotes = null;

        /// <summary>
        /// Goods of the current query still waiting for a LastTikUpdate event; btnQueryStock_Click
        /// refills it and RemoveWaitUpdate drains it. It stays null until the first query that
        /// finds goods.
        /// </summary>
        private Collection<QuoteGoods> WaitUpdate = null;

        /// <summary>
        /// Goods still waiting for a NeedRefreshQuote event; the grid is bound only when this list
        /// and WaitUpdate are both empty.
        /// </summary>
        private Collection<QuoteGoods> NeedRefreshQuote = null;

        /// <summary>
        /// Reset to zero on each query and set to the number of requested goods when quotes are
        /// requested.
        /// </summary>
        private int UpdateCount = 0;

        /// <summary>
        /// Set by the timer tick and by the cancel button, and cleared when a new request starts;
        /// while it is true, BindDate resets the busy UI but leaves the grid and the query button
        /// alone.
        /// </summary>
        private bool IsTimeOut = false;

        /// <summary>
        /// 定义最新价
        /// </summary>
        private ReadOnlyCollection<LastTikQuote> quoteTiks;

        /// <summary>
        /// Container that owns timer1, so Dispose releases the timer through it.
        /// </summary>
        private IContainer components;
        private Label label1;
        private ComboBox cboStocks;
        private Label label2;
        private ComboBox cboIssuer;
        private Label label3;
        private Panel panel1;
        /// <summary>
        /// Put choice, which sends Direction='P' to the warrant query; rbnGGGou sends 'C' and
        /// rbnGGAll adds no condition.
        /// </summary>
        private RadioButton rbnGGGu;
        private RadioButton rbnGGGou;
        private RadioButton rbnGGAll;
        private Label label4;
        private Panel panel3;
        /// <summary>
        /// Non-standard choice, which sends Nature='2' to the warrant query (WrtCharacter='2' in
        /// btnOk_Click); rbnQzClassStd sends 1 and rbnQzClassAll adds no condition.
        /// </summary>
        private RadioButton rbnQzClassNStd;
        private RadioButton rbnQzClassStd;
        private RadioButton rbnQzClassAll;
        private Label label5;
        private Label label6;
        private ComboBox cboUpDate;
        private ComboBox cboEndDate;
        private Label label7;
        private Panel panel2;
        /// <summary>
        /// 价外 keeps only goods with PriceArrow Down in FilterGoods and 价内 keeps only Rise; 全部 adds
        /// no status condition. The status never reaches the cache query in btnQueryStock_Click.
        /// </summary>
        private RadioButton rbnValueStatusOut;
        private RadioButton rbnValueStatusIn;
        private RadioButton rbnValueStatusAll;
        private Label label8;
        private TextBox txtDJBLStart;
        private TextBox txtDJBLEnd;
        private Label label12;
        private TextBox txtYJLStart;
        private TextBox txtYJLEnd;
        private Label label15;
        private Label label16;
        private TextBox txtGGBLStart;
        private TextBox txtGGBLEnd;
        private Label label17;
        private Label label18;
        private TextBox txtDCZStart;
        private TextBox txtDCZEnd;
        private Label label20;
        private Label label22;
        private TextBox txtSJGGStart;
        private TextBox txtSJGGEnd;
        private Label label24;
        private Label label26;
        private TextBox txtYSBFStart;
        private TextBox txtYSBFEnd;
        private Label label28;
        private Label label30;
        private TextBox txtXSJStart;
        private TextBox txtXSJEnd;
        private Label label31;
        private Label label32;
        private TextBox txtJHLBStart;
        private TextBox txtJHLBEnd;
        private Label label34;
        private Label label36;
        private TextBox txtVolumeStart;
        private TextBox txtVolumeEnd;
        private Label label37;
        private Panel panel4;
        private Panel panel5;
        private Label label10;
        private Button btnQueryStock;
        private Button btnSavePlate;
        private Panel panel6;
        private GridControl gridControl1;
        private GridView gridView1;
        private System.Windows.Forms.Timer timer1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel11;
        private Panel panel12;
        private Panel panel13;
        private Button btncencal;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;

        /// <summary>
        /// 牛熊证: the form is QueryCBBCFrom and lists CBBCs (goods of Sort 18/19, warrant kind 1) instead of warrants.
        /// </summary>
        private readonly bool IsCBBC;

        /// <summary>
        /// 初始化一个<see cref="Zalrilia.Apis.QuoteDataOperate.QueryDerivativesStockFrom"/>类的新实例
        /// </summary>
        public QueryDerivativesStockFrom() : this(false)
        {
        }

        /// <summary>
        /// Shared by the public constructor (warrants, false) and the CBBC form (true). The flag is
        /// set first because LoadData passes it to GetStocksList.
        /// </summary>
        protected QueryDerivativesStockFrom(bool cbbc)
        {
            this.IsCBBC = cbbc;
            InitializeComponent();


            // HKWarrant must be loaded before LoadData. Filling cboStocks selects index 0, which
            // runs cboStocks_SelectedIndexChanged, and that handler returns without filling
            // cboIssuer while HKWarrant is null or empty.
            this.HKWarrant = Caches.GetHKWarrant();
            this.LoadData();

            // btnQueryStock_Click clears and refills this collection on every query; nothing in
            // LoadData reads it.
            this.reqQuotes = new Collection<QuoteGoods>();
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            // Filling the stock list also fills the issuer list, because selecting the first stock
            // raises SelectedIndexChanged.
            this.InitUpDateAndEndDate();
            this.InitComboBoxWithHashtable(this.GetStocksList(this.IsCBBC));
        }

        /// <summary>
        /// Registers the event.
        /// </summary>
        private void RegisterEvent()
        {
            // Called by btnQueryStock_Click before AddGoods and RequestGoodsWarrant, so both
            // handlers are attached before any reply for the new request can arrive.
            QuoteGoodsManager.NeedRefreshQuote += new EventHandler<QuoteGoodsEventArgs>(this.QuoteGoodsManager_NeedRefreshQuote);
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_LastTikUpdate);
        }

        /// <summary>
        /// Uns the register event.
        /// </summary>
        private void UnRegisterEvent()
        {
            // In C#, removing a handler that is not attached does nothing, so this can run more
            // than once; completion, cancel and form close all call it. Remove gets the same key
            // that was passed to AddGoods.
            QuoteGoodsManager.NeedRefreshQuote -= new EventHandler<QuoteGoodsEventArgs>(this.QuoteGoodsManager_NeedRefreshQuote);
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.Remove(QuoteViewGoodsKey);
        }

        /// <summary>
        /// Runs on the UI thread once every requested goods has reported both events. It always
        /// clears the busy state (progress bar, cancel button, save button), but after a timeout or
        /// cancel it stops there and leaves the grid and query button as timer1_Tick or
        /// btncencal_Click set them.
        /// </summary>
        private void BindDate()
        {
            this.marqueeProgressBarControl1.Visible = false;
            this.btnSavePlate.Enabled = true;
            this.btncencal.Visible = false;

            if (this.IsTimeOut)
            {
                return;
            }

            // FilterGoods applies the value status and numeric ranges to the goods whose quotes
            // have just arrived; these ranges are not part of the cache query.
            this.gridControl1.DataSource = this.FilterGoods();

            this.timer1.Enabled = false;
            this.btnQueryStock.Enabled = true;
        }

        /// <summary>
        /// Quotes the goods manager_ need refresh quote.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalrilia.Apis.Data.QuoteGoodsEventArgs"/> instance containing the event data.</param>
        private void QuoteGoodsManager_NeedRefreshQuote(object sender, QuoteGoodsEventArgs e)
        {
            // Marks e.Goods as refreshed and ignores goods that are not in reqQuotes. The
            // completion check also needs WaitUpdate to be empty, so whichever of the two events
            // comes last for the last goods starts the binding.
            if (e.Goods != null)
            {
                foreach (QuoteGoods warrant in this.reqQuotes)
                {
                    if (warrant.Equals(e.Goods))
                    {
                        // The pending lists change on the thread that raised the event; only
                        // BindDate is marshalled to the UI thread.
                        this.RemoveNeedRefreshQuote(warrant.Id);
                        if (this.NeedRefreshQuote.Count != 0 || this.WaitUpdate.Count != 0)
                        {
                            break;
                        }

                        this.UnRegisterEvent();

                        // Invoke blocks until BindDate has run on the UI thread; the break then
                        // ends the scan so BindDate is not called a second time directly.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(this.BindDate));
                            break;
                        }

                        this.BindDate();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the need refresh quote.
        /// </summary>
        /// <param name="goodid">The goodid.</param>
        private void RemoveNeedRefreshQuote(string goodid)
        {
            // Removes only the first goods with that Id and breaks at once, so the enumerator
            // never moves on after the change, which would throw; an unknown Id leaves the list
            // unchanged.
            foreach (QuoteGoods goods in this.NeedRefreshQuote)
            {
                if (goods.Id.Equals(goodid))
                {
                    this.NeedRefreshQuote.Remove(goods);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the wait update.
        /// </summary>
        /// <param name="goodid">The goodid.</param>
        private void RemoveWaitUpdate(string goodid)
        {
            // Same pattern as RemoveNeedRefreshQuote, applied to WaitUpdate.
            foreach (QuoteGoods goods in this.WaitUpdate)
            {
                if (goods.Id.Equals(goodid))
                {
                    this.WaitUpdate.Remove(goods);
                    break;
                }
            }
        }

        /// <summary>
        /// 根据Goods的Key值取在GoodsList中的序号
        /// </summary>
        /// <param name="goodsId">The goods id.</param>
        /// <returns></returns>
        private int GetQuoteGoodIndex(string goodsId)
        {
            // Linear search by Id. An Id that is not in reqQuotes also yields 0, the same result
            // as a match on the first goods.
            int index = 0;
            for (int i = 0; i < this.reqQuotes.Count; i++)
            {
                if (goodsId.Equals(this.reqQuotes[i].Id))
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Filters the goods.
        /// </summary>
        /// <returns></returns>
        private List<QuoteGoods> FilterGoods()
        {
            // Copies reqQuotes into a new list, so each FindAll below, which returns a new list,
            // narrows the result without touching reqQuotes; btnSavePlate_Click still passes
            // reqQuotes on whole.
            List<QuoteGoods> gg = new List<QuoteGoods>();
            foreach (QuoteGoods q in this.reqQuotes)
            {
                gg.Add(q);
            }

            {
                #region 等价比率

                // These bounds are parsed as double only to test their signs. The filters then
                // parse the text again as decimal through GetDoubleByString, and text that does
                // not parse counts as 0 both times.
                double StartValue = 0;
                double endValue = 0;

                double.TryParse(this.txtDJBLStart.Text, out StartValue);
                double.TryParse(this.txtDJBLEnd.Text, out endValue);

                // A blank box parses as 0 here. With 价内 and bounds "5"~"", only goods with
                // PriceArrow Rise and EquivalenceRatio of at least 5 are kept. With 价外, both
                // bounds must be zero or below, and goods must have PriceArrow Down and an
                // EquivalenceRatio of at most the end bound.
                if (this.rbnValueStatusIn.Checked)
                {
                    if (StartValue >= 0 && endValue >= 0)
                    {
                        gg = gg.FindAll(goods => ((goods.EquivalenceRatio >= this.GetDoubleByString(this.txtDJBLStart.Text)) && ((int)goods.PriceArrow == (int)(WarrantPriceArrow.Rise))));
                    }
                }
                else if (this.rbnValueStatusOut.Checked)
                {
                    if (StartValue <= 0 && endValue <= 0)
                    {
                        gg = gg.FindAll(goods => ((goods.EquivalenceRatio <= this.GetDoubleByString(this.txtDJBLEnd.Text)) && ((int)goods.PriceArrow == (int)(WarrantPriceArrow.Down))));
                    }
                }

                // The inclusive range is applied on top of any status filter, and only when both
                // boxes hold text. Example: 价内 with 5 ~ 20 first keeps Rise goods with a ratio of
                // at least 5, then those of at most 20; with 5 and an empty end box, only the
                // status filter applies.
                if (!string.IsNullOrEmpty(this.txtDJBLStart.Text) && !string.IsNullOrEmpty(this.txtDJBLEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.EquivalenceRatio >= this.GetDoubleByString(this.txtDJBLStart.Text)) && (goods.EquivalenceRatio <= this.GetDoubleByString(this.txtDJBLEnd.Text)));
                }

                #endregion

                #region 溢价率

                // Every block below follows the same rule: both boxes must be non-empty, both
                // bounds are inclusive, and a box with non-numeric text counts as 0, so 'abc' ~ 10
                // acts as 0 ~ 10.
                if ((!string.IsNullOrEmpty(this.txtYJLStart.Text)) && !string.IsNullOrEmpty(this.txtYJLEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.PremiumRate >= this.GetDoubleByString(this.txtYJLStart.Text)) && (goods.PremiumRate <= this.GetDoubleByString(this.txtYJLEnd.Text)));
                }

                #endregion

                #region 杠杆比率

                if ((!string.IsNullOrEmpty(this.txtGGBLStart.Text)) && !string.IsNullOrEmpty(this.txtGGBLEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.LeverageRate >= this.GetDoubleByString(this.txtGGBLStart.Text)) && (goods.LeverageRate <= this.GetDoubleByString(this.txtGGBLEnd.Text)));
                }

                #endregion

                #region 实际杠杆

                if ((!string.IsNullOrEmpty(this.txtSJGGStart.Text)) && !string.IsNullOrEmpty(this.txtSJGGEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.RealLeverageRate >= this.GetDoubleByString(this.txtSJGGStart.Text)) && (goods.RealLeverageRate <= this.GetDoubleByString(this.txtSJGGEnd.Text)));
                }

                #endregion

                #region 隐含波幅

                if ((!string.IsNullOrEmpty(this.txtYSBFStart.Text)) && !string.IsNullOrEmpty(this.txtYSBFEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.ImpliedVolatility >= this.GetDoubleByString(this.txtYSBFStart.Text)) && (goods.ImpliedVolatility <= this.GetDoubleByString(this.txtYSBFEnd.Text)));
                }

                #endregion

                #region 行使价

                if ((!string.IsNullOrEmpty(this.txtXSJStart.Text)) && !string.IsNullOrEmpty(this.txtXSJEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.ExercisePrice >= this.GetDoubleByString(this.txtXSJStart.Text)) && (goods.ExercisePrice <= this.GetDoubleByString(this.txtXSJEnd.Text)));
                }

                #endregion

                #region 街货量比

                if ((!string.IsNullOrEmpty(this.txtJHLBStart.Text)) && !string.IsNullOrEmpty(this.txtJHLBEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.OutRate >= this.GetDoubleByString(this.txtJHLBStart.Text)) && (goods.OutRate <= this.GetDoubleByString(this.txtJHLBEnd.Text)));
                }

                #endregion

                #region 成交量

                if ((!string.IsNullOrEmpty(this.txtVolumeStart.Text)) && !string.IsNullOrEmpty(this.txtVolumeEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.TotalVolume >= this.GetDoubleByString(this.txtVolumeStart.Text)) && (goods.TotalVolume <= this.GetDoubleByString(this.txtVolumeEnd.Text)));
                }

                #endregion

                #region 对冲值

                // Each block is an independent FindAll over the list left by the previous one, so
                // the order of the blocks does not change the final result.
                if ((!string.IsNullOrEmpty(this.txtDCZStart.Text)) && !string.IsNullOrEmpty(this.txtDCZEnd.Text))
                {
                    gg = gg.FindAll(goods => (goods.Delta >= this.GetDoubleByString(this.txtDCZStart.Text)) && (goods.Delta <= this.GetDoubleByString(this.txtDCZEnd.Text)));
                }

                #endregion

                // May be empty; the grid then shows no rows and btnSavePlate_Click refuses to save
                // because gridView1.RowCount is 0.
                return gg;
            }
        }

        /// <summary>
        /// Gets the double by string.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns></returns>
        private decimal GetDoubleByString(string param)
        {
            // Returns a decimal. Empty, null or non-numeric text gives 0, so a caller cannot tell
            // a typed 0 from text that could not be read.
            decimal Value = 0;
            decimal.TryParse(param, out Value);

            return Value;
        }

        /// <summary>
        /// Quotes the goods manager_ last tik update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalrilia.Apis.Data.UpdateLastTikEventArgs"/> instance containing the event data.</param>
        private void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            // One tick batch may hold several goods. Each goods that matches is removed from
            // WaitUpdate, and the inner loop stops at the first match in reqQuotes. Completion
            // also needs NeedRefreshQuote to be empty.
            foreach (LastTikQuote lastTik in e.QuoteTiks)
            {
                for (int i = 0; i < this.reqQuotes.Count; i++)
                {
                    QuoteGoods temp = this.reqQuotes[i];
                    if (temp.Equals(lastTik.Goods))
                    {
                        this.RemoveWaitUpdate(lastTik.Goods.Id);

                        if (this.WaitUpdate.Count != 0 || this.NeedRefreshQuote.Count != 0)
                        {
                            break;
                        }

                        this.UnRegisterEvent();
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(this.BindDate));
                            break;
                        }

                        this.BindDate();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // temp gathers every condition, each ending in 'And'. filter is overwritten by every
            // GetFilterString call, because that method clears its ref argument first, and is then
            // extended with the underlying-stock clause. Only filter is stored in QuerySql.
            string filter = "";
            string temp = "";


            #region 等价比率 溢价率 杠杆比率 衍生证

            double StartValue = 0;
            double endValue = 0;
            double.TryParse(this.txtDJBLStart.Text, out StartValue);
            double.TryParse(this.txtDJBLEnd.Text, out endValue);

            // The sign checks use the 等价比率 bounds, with blank text as 0. 价内 with -3 ~ 5 is
            // refused, while 价外 with -5 ~ 0 passes; both refusals move the focus to the 对冲值 start
            // box.
            if (this.rbnValueStatusIn.Checked)
            {
                if (StartValue < 0 || endValue < 0)
                {
                    MessageBox.Show("价值状态在价内时， 等价比率只能为正数", "提示");
                    this.txtDCZStart.Focus();
                    return;
                }

                // No space is needed after 'And', because the text from GetFilterString and every
                // later clause starts with a space.
                temp += "MoneyRt>'0' And";
            }
            else if (this.rbnValueStatusOut.Checked)
            {
                if (StartValue > 0 || endValue > 0)
                {
                    MessageBox.Show("价值状态在价外时， 等价比率只能为负数", "提示");
                    this.txtDCZStart.Focus();
                    return;
                }

                temp += "MoneyRt<'0' And";
            }

            // False means the range was refused and a message has already been shown; the handler
            // stops and DialogResult is left unset.
            if (!this.GetFilterString(this.txtDJBLStart, this.txtDJBLEnd, "MoneyRt", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            if (!this.GetFilterString(this.txtYJLStart, this.txtYJLEnd, "PremRt", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            if (!this.GetFilterString(this.txtGGBLStart, this.txtGGBLEnd, "Leverage", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            if (!this.GetFilterString(this.txtJHLBStart, this.txtJHLBEnd, "MktTot", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            if (!this.GetFilterString(this.txtVolumeStart, this.txtVolumeEnd, "TVolume", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            if (!this.GetFilterString(this.txtDCZStart, this.txtDCZEnd, "Delta", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            //新增实际杠杆过滤条件
            if (!this.GetFilterString(this.txtSJGGStart, this.txtSJGGEnd, "RealLR", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            //新增引伸波幅过滤条件
            if (!this.GetFilterString(this.txtYSBFStart, this.txtYSBFEnd, "ImplVlt", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            if (!this.GetFilterString(this.txtXSJStart, this.txtXSJEnd, "Strike", ref filter))
            {
                return;
            }

            if (!string.IsNullOrEmpty(filter))
            {
                temp = temp + filter + " And";
            }

            // Here call/put and standard type use goods-table columns (Sort, WrtSort,
            // WrtCharacter). btnQueryStock_Click uses the warrant-table columns Direction and
            // Nature instead.
            string p = "";
            if (this.rbnGGGou != null)
            {
                if (this.rbnGGGou.Checked == true)
                {
                    p = " ( Sort='7' And WrtSort='" + 'C' + "' )  And";
                    temp += p;
                }
                else if (this.rbnGGGu.Checked == true)
                {
                    p = " ( Sort='7' And WrtSort='" + 'P' + "' )  And";
                    temp += p;
                }
            }

            p = "";
            if (this.rbnQzClassNStd != null)
            {
                if (this.rbnQzClassNStd.Checked == true)
                {
                    p = " ( WrtCharacter='" + 2 + "' )  And";
                    temp += p;
                }
                else if (this.rbnQzClassStd.Checked == true)
                {
                    p = " ( WrtCharacter='" + 1 + "' )  And";
                    temp += p;
                }
            }

            string strexchange = "";
            string strGoodsCode = "";
            p = "";
            if (this.cboStocks != null)
            {
                if (this.cboStocks.SelectedItem == null)
                {
                    MessageBox.Show(" 对应正股不能为空", "提示");
                    this.cboStocks.Focus();
                    return;
                }

                comboboxitem item = this.cboStocks.SelectedItem as comboboxitem;
                // Combo values have the form 'exchange code' built by GetStocksList; a value that
                // does not split into exactly two parts is treated as no selection.
                string[] vs = item.value.Split(' ');
                if (vs.Length != 2)
                {
                    MessageBox.Show(" 对应正股不能为空", "提示");
                    this.cboStocks.Focus();
                    return;
                }

                p = " ( Exchange='" + vs[0] + "' And RelateCode='" + vs[1] + "' And Sort='7' )  And";
                temp += p;
                // This clause is the only one added to both temp and filter; in filter it follows
                // whatever range the last GetFilterString call left there.
                filter += p;

                strexchange = vs[0];
                strGoodsCode = vs[1];
            }

            p = "";
            if (this.cboIssuer != null)
            {
                if (this.cboIssuer.SelectedItem == null)
                {
                    MessageBox.Show(" 发行商不能为空 ", "提示");
                    this.cboIssuer.Focus();
                    return;
                }

                comboboxitem item = this.cboIssuer.SelectedItem as comboboxitem;
                // The 所有 entry has an empty value and adds no issuer condition.
                if (!string.IsNullOrEmpty(item.value))
                {
                    p = p + " ( IssuerSName='" + item.value + "' )  And";
                    temp += p;
                }
            }

            p = "";
            if (this.cboUpDate != null)
            {
                if (this.cboUpDate.SelectedItem == null)
                {
                    MessageBox.Show(" 请选择上市日期 ", "提示");
                    this.cboUpDate.Focus();
                    return;
                }

                // The date columns here are Wrtlistingdate and expirydate; btnQueryStock_Click
                // uses ListingDate and MaturityDate against the warrant cache.
                p = this.GetFilterDateTime(this.cboUpDate.SelectedItem as comboboxitem, "Wrtlistingdate", true);

                if (!string.IsNullOrEmpty(p))
                {
                    temp = temp + p + " And";
                }
            }

            p = "";
            if (this.cboEndDate != null)
            {
                if (this.cboEndDate.SelectedItem == null)
                {
                    MessageBox.Show(" 请选择到期日期 ", "提示");
                    this.cboEndDate.Focus();
                    return;
                }

                p = this.GetFilterDateTime(this.cboEndDate.SelectedItem as comboboxitem, "expirydate", false);

                if (!string.IsNullOrEmpty(p))
                {
                    temp = temp + p + " And";
                }
            }

            // Every condition ends in 'And', so cutting the last three characters removes the
            // trailing keyword; a string of three characters or fewer is left as it is.
            if (temp.Length > 3)
            {
                temp = temp.Remove(temp.Length - 3, 3);
            }

            if (filter.Length > 3)
            {
                filter = filter.Remove(filter.Length - 3, 3);
                // The Or branch adds the underlying stock itself to whatever the conditions match.
                // For a stock value '81 12345', the result ends with Or ( Exchange='81' And
                // SecCode='12345' ).
                filter = " ( " + filter + " ) Or ( Exchange='" + strexchange + "' And SecCode='" + strGoodsCode + "' )";
            }

            this.QuerySql = filter;
            #endregion
            // Setting DialogResult closes the form when it was shown modally; none of the early
            // returns above set it.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 初始化上市日和到期日的列表
        /// </summary>
        private void InitUpDateAndEndDate()
        {
            // The same item objects are added to both combos. Their values '0' to '4' are what
            // GetFilterDateTime switches on, and '0' (所有) adds no date condition.
            comboboxitem item = new comboboxitem();
            item.text = "所有";
            item.value = "0";
            this.cboUpDate.Items.Add(item);
            this.cboEndDate.Items.Add(item);

            item = new comboboxitem();
            item.text = "<=1个月";
            item.value = "1";
            this.cboUpDate.Items.Add(item);
            this.cboEndDate.Items.Add(item);

            item = new comboboxitem();
            item.text = "1-3个月";
            item.value = "2";
            this.cboUpDate.Items.Add(item);
            this.cboEndDate.Items.Add(item);

            item = new comboboxitem();
            item.text = "3-6个月";
            item.value = "3";
            this.cboUpDate.Items.Add(item);
            this.cboEndDate.Items.Add(item);

            item = new comboboxitem();
            item.text = ">=6个月";
            item.value = "4";
            this.cboUpDate.Items.Add(item);
            this.cboEndDate.Items.Add(item);

            // Index 0 is 所有, so a new form starts with no date range.
            this.cboUpDate.SelectedIndex = 0;
            this.cboEndDate.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        /// <param name="ht">The ht.</param>
        private void InitComboBoxWithHashtable(DataTable ht)
        {
            // Rows arrive sorted by ColKey from GetStocksList; ColKey becomes the item value and
            // ColName the text shown.
            if (this.cboStocks != null)
            {
                this.cboStocks.Items.Clear();
            }

            comboboxitem vItem = null;
            foreach (DataRow dr in ht.Rows)
            {
                vItem = new comboboxitem();
                vItem.text = dr["ColName"].ToString();
                vItem.value = dr["ColKey"].ToString();
                this.cboStocks.Items.Add(vItem);
            }

            // Setting SelectedIndex raises SelectedIndexChanged, which builds the issuer list for
            // the first stock. With no rows, nothing is selected and both query handlers stop at
            // the empty-stock check.
            if (this.cboStocks.Items.Count > 0)
            {
                this.cboStocks.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 取得股数据源
        /// </summary>
        /// <returns></returns>
        private DataTable GetStocksList(bool flag)
        {
            // flag true selects CBBC rows (Sort 18 or 19) and false selects Sort 7 or 20; only
            // rows on exchange '81' that have a RelateCode count. Each distinct 'Exchange
            // RelateCode' pair is looked up as a goods row of its own to get the text 'SecCode
            // Name', and pairs with no such row are left out.
            Hashtable ht = new Hashtable();
            string fi = "Exchange='81' And ( Sort='7' Or Sort='20') And RelateCode<>''";
            if (flag)
            {
                fi = "Exchange='81' And ( Sort='18' Or Sort='19') And RelateCode<>''";
            }

            DataRow[] dr = Caches.Select(MemoryCacheType.Goods, fi);
            string key = string.Empty;
            foreach (DataRow r in dr)
            {
                // The single space in this key is the separator that the combo handlers split on.
                key = r["Exchange"] + " " + r["RelateCode"];
                if (!ht.ContainsKey(key))
                {
                    DataRow row = Caches.Find(MemoryCacheType.Goods, r["Exchange"], r["RelateCode"]);
                    if (row != null)
                    {
                        ht.Add(key, row["SecCode"] + " " + row["Name"]);
                    }
                }
            }

            {
                DataTable dtTem = new DataTable();
                dtTem.Columns.Add("ColKey");
                dtTem.Columns.Add("ColName");
                foreach (DictionaryEntry dic in ht)
                {
                    dtTem.Rows.Add(new object[] { dic.Key.ToString(), dic.Value.ToString() });
                }

                // Hashtable enumeration order is not defined, so the rows are sorted by key
                // through the view and copied into a new table. The sort is by string, so codes
                // compare character by character.
                dtTem.DefaultView.Sort = "ColKey Asc";

                return dtTem.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// 根据股票列表添加对应的标的的发行商列表
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cboStocks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // HKWarrant serves only as this gate; the issuers themselves come from the goods and
            // warrant caches.
            if (this.HKWarrant == null || this.HKWarrant.Rows.Count == 0)
            {
                return;
            }

            ComboBox cbox = sender as ComboBox;
            comboboxitem item = cbox.SelectedItem as comboboxitem;
            string[] key = item.value.Split(' ');

            Hashtable htIssuer = new Hashtable();
            // Selects every goods row tied to the chosen underlying, with no Sort condition, so
            // issuers are gathered from every related goods that has a warrant row.
            DataRow[] dr = Caches.Select(MemoryCacheType.Goods, " Exchange='" + key[0] + "' And RelateCode='" + key[1] + "'");
            string strexchange = string.Empty;
            string strGoodsCode = string.Empty;

            if (dr != null)
            {
                DataRow wdr = null;
                foreach (DataRow d in dr)
                {
                    strexchange = d["Exchange"].ToString();
                    strGoodsCode = d["SecCode"].ToString();

                    wdr = null;
                    // Rows.Find searches by the warrant table's primary key, which must be the
                    // pair (exchange, code) for this call to work.
                    wdr = Caches.MemoryData[MemoryCacheType.Warrant].Rows.Find(new object[] { strexchange, strGoodsCode });
                    // IssuerName is the key and Issuer the display text; for a repeated IssuerName
                    // the first pair seen is kept.
                    if (wdr != null && !htIssuer.ContainsKey(wdr["IssuerName"]))
                    {
                        htIssuer.Add(wdr["IssuerName"], wdr["Issuer"]);
                    }
                }
            }

            this.cboIssuer.Items.Clear();

            {
                // 所有 comes first with an empty value, so index 0 means no issuer condition.
                comboboxitem vItem = new comboboxitem();
                vItem.text = "所有";
                vItem.value = string.Empty;
                this.cboIssuer.Items.Add(vItem);

                foreach (DictionaryEntry dic in htIssuer)
                {
                    vItem = new comboboxitem();
                    vItem.text = dic.Value.ToString();
                    vItem.value = dic.Key.ToString();
                    this.cboIssuer.Items.Add(vItem);
                }

                this.cboIssuer.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 生成过滤条件
        /// </summary>
        /// <param name="txtStart">The TXT start.</param>
        /// <param name="txtEnd">The TXT end.</param>
        /// <param name="FieldName">Name of the field.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        private bool GetFilterString(TextBox txtStart, TextBox txtEnd, string FieldName, ref string filter)
        {
            // Clears filter first, so a true return with an empty filter means no condition. Blank
            // or unreadable text parses as 0, and a range is refused when the end is below the
            // start or both are 0. Examples: 2 ~ 10 on PremRt gives ( PremRt >= '2' And PremRt <=
            // '10' ); '' ~ 5 gives 0 ~ 5; 5 ~ '' is refused because the end becomes 0.
            filter = "";
            if (txtStart == null || txtEnd == null)
            {
                return true;
            }

            if (string.IsNullOrEmpty(txtStart.Text) && string.IsNullOrEmpty(txtEnd.Text))
            {
                return true;
            }

            double isValue = 0;
            double itValue = 0;

            double.TryParse(txtStart.Text, out isValue);
            double.TryParse(txtEnd.Text, out itValue);

            // A refusal shows a message, focuses the start box and returns false so the caller
            // stops.
            if (itValue < isValue || (itValue.Equals(0) && isValue.Equals(0)))
            {
                MessageBox.Show("数据不符合规则, 请检查", "提示");
                txtStart.Focus();
                return false;
            }

            // Each bound is written in quotes as the double's default text in the current culture,
            // so 1.5 becomes '1.5' under a culture that uses a dot.
            filter = " ( " + FieldName + " >= '" + isValue + "' And " + FieldName + " <= '" + itValue + "' ) ";
            return true;
        }

        /// <summary>
        /// Gets the filter date time.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="key">The key.</param>
        /// <param name="IsStart">if set to <c>true</c> [is start].</param>
        /// <returns></returns>
        private string GetFilterDateTime(comboboxitem item, string key, bool IsStart)
        {
            // Builds a day range relative to now for the combo values '1' to '4'. IsStart true
            // picks the past window (listing) and false the future window (expiry). Example: value
            // '2' covers three months ago to one month ago when IsStart is true, and one to three
            // months ahead when it is false. Value '4' is open at one end, running from
            // DateTime.MinValue or to DateTime.MaxValue.
            DateTime dtResult;
            DateTime startDate;
            DateTime endDate;
            try
            {
                DateTime DayTime = DateTime.Now;
                // The format-and-parse round trip drops fractions of a second; only the date part
                // reaches the result.
                dtResult = DateTime.Parse(DayTime.ToString("yyyy-MM-dd HH:mm:ss"));
                startDate = DateTime.MaxValue;
                endDate = DateTime.MaxValue;
                if (item.value == "1")
                {
                    if (IsStart)
                    {
                        startDate = dtResult.AddMonths(-1);
                        endDate = dtResult;
                    }
                    else
                    {
                        startDate = dtResult;
                        endDate = dtResult.AddMonths(1);
                    }
                }
                else if (item.value == "2")
                {
                    if (IsStart)
                    {
                        startDate = dtResult.AddMonths(-3);
                        endDate = dtResult.AddMonths(-1);
                    }
                    else
                    {
                        startDate = dtResult.AddMonths(1);
                        endDate = dtResult.AddMonths(3);
                    }
                }
                else if (item.value == "3")
                {
                    if (IsStart)
                    {
                        startDate = dtResult.AddMonths(-6);
                        endDate = dtResult.AddMonths(-3);
                    }
                    else
                    {
                        startDate = dtResult.AddMonths(3);
                        endDate = dtResult.AddMonths(6);
                    }
                }
                else if (item.value == "4")
                {
                    if (IsStart)
                    {
                        startDate = DateTime.MinValue;
                        endDate = dtResult.AddMonths(-6);
                    }
                    else
                    {
                        startDate = dtResult.AddMonths(6);
                        endDate = DateTime.MaxValue;
                    }
                }
                else
                {
                    // Value '0' (所有) or any other value gives no condition.
                    return "";
                }

                // Both bounds are written as yyyy-MM-dd text and are inclusive.
                return " ( " + key + " >= '" + startDate.ToString("yyyy-MM-dd") + "' And " + key + " <= '" + endDate.ToString("yyyy-MM-dd") + "' ) ";
            }
            catch
            {
            }

            // Any exception inside the try falls through to here and means no date condition.
            return "";
        }

        /// <summary>
        /// 条件选股
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnQueryStock_Click(object sender, EventArgs e)
        {
            // where holds conditions on the warrant table and filter holds conditions on the goods
            // table. They run as separate selects, and IsExistWarrant joins the results.
            string where = "WarrantsSort='" + (this.IsCBBC ? 1 : 3) + "'" + "And";
            // Receives only the underlying-stock clause. The range boxes are not turned into cache
            // conditions here; FilterGoods applies them after the quotes arrive.
            string filter = "";

            string p = "";
            if (this.rbnGGGou != null)
            {
                if (this.rbnGGGou.Checked == true)
                {
                    p = " ( Direction='" + 'C' + "' )  And";
                    where += p;
                }
                else if (this.rbnGGGu.Checked == true)
                {
                    p = " (Direction='" + 'P' + "' )  And";
                    where += p;
                }
            }

            p = "";
            if (this.rbnQzClassNStd != null)
            {
                if (this.rbnQzClassNStd.Checked == true)
                {
                    p = " ( Nature='" + 2 + "' )  And";
                    where += p;
                }
                else if (this.rbnQzClassStd.Checked == true)
                {
                    p = " ( Nature='" + 1 + "' )  And";
                    where += p;
                }
            }

            string strexchange = string.Empty;
            string strGoodsCode = string.Empty;

            p = "";
            if (this.cboStocks != null)
            {
                if (this.cboStocks.SelectedItem == null)
                {
                    MessageBox.Show(" 对应正股不能为空", "提示");
                    this.cboStocks.Focus();
                    return;
                }

                comboboxitem item = this.cboStocks.SelectedItem as comboboxitem;
                string[] vs = item.value.Split(' ');
                if (vs.Length != 2)
                {
                    MessageBox.Show(" 对应正股不能为空", "提示");
                    this.cboStocks.Focus();
                    return;
                }

                // For CBBCs the goods clause accepts Sort 18 or 19; for warrants it accepts only
                // Sort 7.
                p = " ( Exchange='" + vs[0] + "' And RelateCode='" + vs[1] + "' And " + (this.IsCBBC ? "( Sort='18' Or Sort='19' )" : "Sort='7'") + " )  And";
                filter += p;

                strexchange = vs[0];
                strGoodsCode = vs[1];
            }

            p = "";
            if (this.cboIssuer != null)
            {
                if (this.cboIssuer.SelectedItem == null)
                {
                    MessageBox.Show(" 发行商不能为空 ", "提示");
                    this.cboIssuer.Focus();
                    return;
                }

                comboboxitem item = this.cboIssuer.SelectedItem as comboboxitem;
                if (!string.IsNullOrEmpty(item.value))
                {
                    // Matched against the warrant table's IssuerName, which is the value
                    // cboStocks_SelectedIndexChanged stores for each issuer entry.
                    p = " ( IssuerName='" + item.value + "' )  And";
                    where += p;
                }
            }

            p = "";
            if (this.cboUpDate != null)
            {
                if (this.cboUpDate.SelectedItem == null)
                {
                    MessageBox.Show(" 请选择上市日期 ", "提示");
                    this.cboUpDate.Focus();
                    return;
                }

                p = this.GetFilterDateTime(this.cboUpDate.SelectedItem as comboboxitem, "ListingDate", true);

                if (!string.IsNullOrEmpty(p))
                {
                    where = where + p + " And";
                }
            }

            p = "";
            if (this.cboEndDate != null)
            {
                if (this.cboEndDate.SelectedItem == null)
                {
                    MessageBox.Show(" 请选择到期日期 ", "提示");
                    this.cboEndDate.Focus();
                    return;
                }

                p = this.GetFilterDateTime(this.cboEndDate.SelectedItem as comboboxitem, "MaturityDate", false);

                if (!string.IsNullOrEmpty(p))
                {
                    where = where + p + " And";
                }
            }

            // With 全部 everywhere and no dates, where is still "WarrantsSort='3'And", and trimming
            // leaves "WarrantsSort='3'"; for CBBCs the value is 1.
            if (where.Length > 3)
            {
                where = where.Remove(where.Length - 3, 3);
            }

            if (filter.Length > 3)
            {
                filter = filter.Remove(filter.Length - 3, 3);
                // Same Or branch as in btnOk_Click. The underlying stock row is selected from the
                // goods cache too, but it enters reqQuotes only if IsExistWarrant finds it among
                // the selected warrant rows.
                filter = " ( " + filter + " ) Or ( Exchange='" + strexchange + "' And SecCode='" + strGoodsCode + "' )";
            }

            this.QuerySql = filter;

            // *********************选股步骤********************** 
            /*
             * 1.先按where条件 筛选出tblWarrant
             * 2.然后查询filter条件
             * 3.更新报价
             */
            DataRow[] drGood = Caches.Select(MemoryCacheType.Goods, filter);
            DataRow[] drWarrant = Caches.Select(MemoryCacheType.Warrant, where);
            // The previous result and the grid are cleared before the new selection is built.
            this.reqQuotes.Clear();
            this.gridControl1.DataSource = null;

            this.UpdateCount = 0;

            QuoteGoods vGoods = null;

            foreach (DataRow dr in drGood)
            {
                strexchange = dr["Exchange"].ToString();
                strGoodsCode = dr["SecCode"].ToString();
                // Keeps goods that pass the goods filter and also have a warrant row passing
                // where, matching the goods' Exchange and SecCode against the warrant's Exchange
                // and GoodsCode.
                if (this.IsExistWarrant(strexchange, strGoodsCode, drWarrant))
                {
                    vGoods = QuoteCategoryManager.FindGoods(strexchange, strGoodsCode);
                    this.reqQuotes.Add(vGoods);
                }
            }

            {
                if (this.reqQuotes.Count > 0)
                {
                    // Grid columns are set up from the category of the first goods, so every
                    // result is shown with that category's columns.
                    PriceSources.CreateField(this.gridView1.Columns, this.reqQuotes[0].Category);
                    this.UpdateCount = this.reqQuotes.Count;
                    this.RegisterEvent();
                    // The keyed collection takes the category of vGoods, which is the last goods
                    // added in the loop above.
                    GoodsKeyedCollection key = new GoodsKeyedCollection(vGoods.Category);
                    this.WaitUpdate = new Collection<QuoteGoods>();
                    this.NeedRefreshQuote = new Collection<QuoteGoods>();
                    this.WaitUpdate.Clear();
                    this.NeedRefreshQuote.Clear();
                    // Each goods starts in both pending lists and must report a NeedRefreshQuote
                    // and a LastTikUpdate before BindDate runs.
                    foreach (QuoteGoods good in this.reqQuotes)
                    {
                        key.Add(good);
                        this.WaitUpdate.Add(good);
                        this.NeedRefreshQuote.Add(good);
                    }

                    // Subscribes the goods under the static key that UnRegisterEvent later passes
                    // to Remove, then requests their warrant quotes.
                    QuoteGoodsManager.AddGoods(QuoteViewGoodsKey, key, key[0]);
                    QuoteGoodsManager.RequestGoodsWarrant(this.reqQuotes);
                    // IsTimeOut is cleared so the coming BindDate may bind the grid. The query and
                    // save buttons stay disabled until the request completes, times out or is
                    // cancelled.
                    this.IsTimeOut = false;
                    this.btnQueryStock.Enabled = false;
                    this.timer1.Enabled = true;
                    this.btnSavePlate.Enabled = false;
                    this.timer1.Enabled = true;
                    // The progress bar ends at the form's horizontal centre, and the cancel button
                    // starts 30 pixels to the right of it. Example: a form Width of 975 with the
                    // 154-pixel bar gives left 333 (487 - 154) and cancel at 517.
                    this.marqueeProgressBarControl1.Left = this.Width / 2 - this.marqueeProgressBarControl1.Width;
                    this.btncencal.Left = this.Width / 2 + 30;
                    this.marqueeProgressBarControl1.Visible = true;
                    this.btncencal.Visible = true;
                }
                else
                {
                    MessageDialog.Show(this, "没数据！");
                }
            }
        }

        /// <summary>
        /// Determines whether [is exit warart] [the specified exchange].
        /// </summary>
        /// <param name="exchange">The exchange.</param>
        /// <param name="goodcode">The goodcode.</param>
        /// <param name="dr">The dr.</param>
        /// <returns>
        /// 	<c>true</c> if [is exit warart] [the specified exchange]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsExistWarrant(string exchange, string goodcode, DataRow[] dr)
        {
            // Linear scan over the selected warrant rows, so a query makes up to (goods rows ×
            // warrant rows) comparisons; the warrant's GoodsCode column is compared with the
            // goods' SecCode.
            bool flag = false;
            foreach (DataRow d in dr)
            {
                if (d["Exchange"].ToString().Equals(exchange) && d["GoodsCode"].ToString().Equals(goodcode))
                {
                    flag = true;
                    break;
                }
            }

            return flag;
        }

        /// <summary>
        /// Handles the Tick event of the Timer1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Fires 120000 ms (two minutes) after a request starts, unless BindDate or cancel
            // stops the timer first. It restores the UI but leaves the event handlers attached, so
            // a late completion still reaches BindDate, which then only resets the busy UI.
            this.IsTimeOut = true;
            this.timer1.Enabled = false;
            this.marqueeProgressBarControl1.Visible = false;
            this.btncencal.Visible = false;
            this.btnSavePlate.Enabled = true;

            // 请求超时的话
            MessageDialog.Show(this, "请求超时！您请求的数据范围太大，请您缩小请求范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.btnQueryStock.Enabled = true;
        }

        /// <summary>
        /// 保存到板块
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSavePlate_Click(object sender, EventArgs e)
        {
            // Passes reqQuotes, the full requested set, including goods that FilterGoods kept off
            // the grid; the row check only confirms that a result was bound.
            if (this.reqQuotes == null || this.reqQuotes.Count == 0 || this.gridView1.RowCount == 0)
            {
                MessageDialog.Show(this, " 还没有执行条件选股！");
                return;
            }

            UserManager.ShowSaveStockToPlate(this, this.reqQuotes);
        }

        /// <summary>
        /// GridView1s the custom draw cell.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs"/> instance containing the event data.</param>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // GetRow returns the QuoteGoods bound to the row, and drawing is left to PriceSources
            // according to the goods' category.
            QuoteGoods goods = (QuoteGoods)this.gridView1.GetRow(e.RowHandle);
            if (goods != null)
            {
                CustomDrawCellEventArgs args = new CustomDrawCellEventArgs(this.gridView1, e);
                PriceSources.CustomDrawCellDefault(goods.Category, goods, args);
            }
        }

        /// <summary>
        /// btncencal点击事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btncencal_Click(object sender, EventArgs e)
        {
            this.marqueeProgressBarControl1.Visible = false;
            this.btncencal.Visible = false;
            this.btnSavePlate.Enabled = true;

            // IsTimeOut is set before the handlers are removed, so a BindDate that is already
            // waiting for the UI thread will not bind the grid.
            this.IsTimeOut = true;
            this.timer1.Enabled = false;
            this.btnQueryStock.Enabled = true;

            // Unlike the timer path, cancel also detaches both handlers and the subscription.
            this.UnRegisterEvent();
        }

        /// <summary>
        /// Handles the FormClosed event of the QueryDerivativesStockFrom control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void QueryDerivativesStockFrom_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the handlers from the static QuoteGoodsManager events so the closed form is
            // no longer called.
            this.UnRegisterEvent();
        }

        /// <summary>
        /// gridView1双击事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            int hd = this.gridView1.FocusedRowHandle;
            // Negative handles do not point to data rows, so only a focused data row opens its
            // goods.
            if (hd > -1)
            {
                QuoteGoods goods = (QuoteGoods)this.gridView1.GetRow(hd);
                if (goods != null)
                {
                    QuoteGoodsManager.Open(goods);
                }
            }
        }

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds timer1, so disposing it also stops and releases the timer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.cboStocks = new ComboBox();
            this.label2 = new Label();
            this.cboIssuer = new ComboBox();
            this.label3 = new Label();
            this.panel1 = new Panel();
            this.rbnGGGu = new RadioButton();
            this.rbnGGGou = new RadioButton();
            this.rbnGGAll = new RadioButton();
            this.label4 = new Label();
            this.panel3 = new Panel();
            this.rbnQzClassNStd = new RadioButton();
            this.rbnQzClassStd = new RadioButton();
            this.rbnQzClassAll = new RadioButton();
            this.label5 = new Label();
            this.label6 = new Label();
            this.cboUpDate = new ComboBox();
            this.cboEndDate = new ComboBox();
            this.label7 = new Label();
            this.panel2 = new Panel();
            this.rbnValueStatusOut = new RadioButton();
            this.rbnValueStatusIn = new RadioButton();
            this.rbnValueStatusAll = new RadioButton();
            this.label8 = new Label();
            this.txtDJBLStart = new TextBox();
            this.txtDJBLEnd = new TextBox();
            this.label12 = new Label();
            this.txtYJLStart = new TextBox();
            this.txtYJLEnd = new TextBox();
            this.label15 = new Label();
            this.label16 = new Label();
            this.txtGGBLStart = new TextBox();
            this.txtGGBLEnd = new TextBox();
            this.label17 = new Label();
            this.label18 = new Label();
            this.txtDCZStart = new TextBox();
            this.txtDCZEnd = new TextBox();
            this.label20 = new Label();
            this.label22 = new Label();
            this.txtSJGGStart = new TextBox();
            this.txtSJGGEnd = new TextBox();
            this.label24 = new Label();
            this.label26 = new Label();
            this.txtYSBFStart = new TextBox();
            this.txtYSBFEnd = new TextBox();
            this.label28 = new Label();
            this.label30 = new Label();
            this.txtXSJStart = new TextBox();
            this.txtXSJEnd = new TextBox();
            this.label31 = new Label();
            this.label32 = new Label();
            this.txtJHLBStart = new TextBox();
            this.txtJHLBEnd = new TextBox();
            this.label34 = new Label();
            this.label36 = new Label();
            this.txtVolumeStart = new TextBox();
            this.txtVolumeEnd = new TextBox();
            this.label37 = new Label();
            this.panel4 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel11 = new Panel();
            this.panel12 = new Panel();
            this.label10 = new Label();
            this.panel13 = new Panel();
            this.panel5 = new Panel();
            this.btncencal = new Button();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.btnQueryStock = new Button();
            this.btnSavePlate = new Button();
            this.panel6 = new Panel();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel5.SuspendLayout();
            ((ISupportInitialize)this.marqueeProgressBarControl1.Properties).BeginInit();
            this.panel6.SuspendLayout();
            ((ISupportInitialize)this.gridControl1).BeginInit();
            ((ISupportInitialize)this.gridView1).BeginInit();
            this.SuspendLayout();

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "标的";

            // cboStocks
            this.cboStocks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboStocks.FormattingEnabled = true;
            this.cboStocks.Location = new Point(69, 19);
            this.cboStocks.Name = "cboStocks";
            this.cboStocks.Size = new Size(259, 20);
            this.cboStocks.TabIndex = 0;
            this.cboStocks.SelectedIndexChanged += new EventHandler(this.cboStocks_SelectedIndexChanged);

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(18, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "发行商";

            // cboIssuer
            this.cboIssuer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboIssuer.FormattingEnabled = true;
            this.cboIssuer.Location = new Point(69, 51);
            this.cboIssuer.Name = "cboIssuer";
            this.cboIssuer.Size = new Size(259, 20);
            this.cboIssuer.TabIndex = 1;

            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(18, 91);
            this.label3.Name = "label3";
            this.label3.Size = new Size(47, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "认购/沽";

            // panel1
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.rbnGGGu);
            this.panel1.Controls.Add(this.rbnGGGou);
            this.panel1.Controls.Add(this.rbnGGAll);
            this.panel1.Location = new Point(69, 83);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(259, 20);
            this.panel1.TabIndex = 2;

            // rbnGGGu
            this.rbnGGGu.AutoSize = true;
            this.rbnGGGu.Location = new Point(174, 2);
            this.rbnGGGu.Name = "rbnGGGu";
            this.rbnGGGu.Size = new Size(47, 16);
            this.rbnGGGu.TabIndex = 2;
            this.rbnGGGu.TabStop = true;
            this.rbnGGGu.Text = "认沽";
            this.rbnGGGu.UseVisualStyleBackColor = true;

            // rbnGGGou
            this.rbnGGGou.AutoSize = true;
            this.rbnGGGou.Location = new Point(89, 2);
            this.rbnGGGou.Name = "rbnGGGou";
            this.rbnGGGou.Size = new Size(47, 16);
            this.rbnGGGou.TabIndex = 1;
            this.rbnGGGou.TabStop = true;
            this.rbnGGGou.Text = "认购";
            this.rbnGGGou.UseVisualStyleBackColor = true;

            // rbnGGAll
            this.rbnGGAll.AutoSize = true;
            this.rbnGGAll.Checked = true;
            this.rbnGGAll.Location = new Point(4, 2);
            this.rbnGGAll.Name = "rbnGGAll";
            this.rbnGGAll.Size = new Size(47, 16);
            this.rbnGGAll.TabIndex = 2;
            this.rbnGGAll.TabStop = true;
            this.rbnGGAll.Text = "全部";
            this.rbnGGAll.UseVisualStyleBackColor = true;

            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(18, 122);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "权证类别";

            // panel3
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel3.Controls.Add(this.rbnQzClassNStd);
            this.panel3.Controls.Add(this.rbnQzClassStd);
            this.panel3.Controls.Add(this.rbnQzClassAll);
            this.panel3.Location = new Point(69, 113);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(259, 20);
            this.panel3.TabIndex = 2;

            // rbnQzClassNStd
            this.rbnQzClassNStd.AutoSize = true;
            this.rbnQzClassNStd.Location = new Point(146, 1);
            this.rbnQzClassNStd.Name = "rbnQzClassNStd";
            this.rbnQzClassNStd.Size = new Size(71, 16);
            this.rbnQzClassNStd.TabIndex = 2;
            this.rbnQzClassNStd.TabStop = true;
            this.rbnQzClassNStd.Text = "非标准型";
            this.rbnQzClassNStd.UseVisualStyleBackColor = true;

            // rbnQzClassStd
            this.rbnQzClassStd.AutoSize = true;
            this.rbnQzClassStd.Location = new Point(73, 2);
            this.rbnQzClassStd.Name = "rbnQzClassStd";
            this.rbnQzClassStd.Size = new Size(59, 16);
            this.rbnQzClassStd.TabIndex = 1;
            this.rbnQzClassStd.TabStop = true;
            this.rbnQzClassStd.Text = "标准型";
            this.rbnQzClassStd.UseVisualStyleBackColor = true;

            // rbnQzClassAll
            this.rbnQzClassAll.AutoSize = true;
            this.rbnQzClassAll.Checked = true;
            this.rbnQzClassAll.Location = new Point(4, 2);
            this.rbnQzClassAll.Name = "rbnQzClassAll";
            this.rbnQzClassAll.Size = new Size(47, 16);
            this.rbnQzClassAll.TabIndex = 3;
            this.rbnQzClassAll.TabStop = true;
            this.rbnQzClassAll.Text = "全部";
            this.rbnQzClassAll.UseVisualStyleBackColor = true;

            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new Point(21, 22);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "上市日";

            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new Point(21, 19);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "到期日";

            // cboUpDate
            this.cboUpDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboUpDate.FormattingEnabled = true;
            this.cboUpDate.Location = new Point(80, 18);
            this.cboUpDate.Name = "cboUpDate";
            this.cboUpDate.Size = new Size(214, 20);
            this.cboUpDate.TabIndex = 5;

            // cboEndDate
            this.cboEndDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboEndDate.FormattingEnabled = true;
            this.cboEndDate.Location = new Point(79, 18);
            this.cboEndDate.Name = "cboEndDate";
            this.cboEndDate.Size = new Size(198, 20);
            this.cboEndDate.TabIndex = 14;

            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(18, 152);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "价值状态";

            // panel2
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.Controls.Add(this.rbnValueStatusOut);
            this.panel2.Controls.Add(this.rbnValueStatusIn);
            this.panel2.Controls.Add(this.rbnValueStatusAll);
            this.panel2.Location = new Point(69, 144);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(259, 20);
            this.panel2.TabIndex = 2;

            // rbnValueStatusOut
            this.rbnValueStatusOut.AutoSize = true;
            this.rbnValueStatusOut.Location = new Point(174, 2);
            this.rbnValueStatusOut.Name = "rbnValueStatusOut";
            this.rbnValueStatusOut.Size = new Size(47, 16);
            this.rbnValueStatusOut.TabIndex = 2;
            this.rbnValueStatusOut.TabStop = true;
            this.rbnValueStatusOut.Text = "价外";
            this.rbnValueStatusOut.UseVisualStyleBackColor = true;

            // rbnValueStatusIn
            this.rbnValueStatusIn.AutoSize = true;
            this.rbnValueStatusIn.Location = new Point(89, 2);
            this.rbnValueStatusIn.Name = "rbnValueStatusIn";
            this.rbnValueStatusIn.Size = new Size(47, 16);
            this.rbnValueStatusIn.TabIndex = 1;
            this.rbnValueStatusIn.TabStop = true;
            this.rbnValueStatusIn.Text = "价内";
            this.rbnValueStatusIn.UseVisualStyleBackColor = true;

            // rbnValueStatusAll
            this.rbnValueStatusAll.AutoSize = true;
            this.rbnValueStatusAll.Checked = true;
            this.rbnValueStatusAll.Location = new Point(4, 2);
            this.rbnValueStatusAll.Name = "rbnValueStatusAll";
            this.rbnValueStatusAll.Size = new Size(47, 16);
            this.rbnValueStatusAll.TabIndex = 4;
            this.rbnValueStatusAll.TabStop = true;
            this.rbnValueStatusAll.Text = "全部";
            this.rbnValueStatusAll.UseVisualStyleBackColor = true;

            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new Point(3, 51);
            this.label8.Name = "label8";
            this.label8.Size = new Size(71, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "等价比率(%)";

            // txtDJBLStart
            this.txtDJBLStart.Location = new Point(80, 44);
            this.txtDJBLStart.Name = "txtDJBLStart";
            this.txtDJBLStart.Size = new Size(97, 21);
            this.txtDJBLStart.TabIndex = 6;

            // txtDJBLEnd
            this.txtDJBLEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDJBLEnd.Location = new Point(200, 44);
            this.txtDJBLEnd.Name = "txtDJBLEnd";
            this.txtDJBLEnd.Size = new Size(94, 21);
            this.txtDJBLEnd.TabIndex = 7;

            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new Point(15, 83);
            this.label12.Name = "label12";
            this.label12.Size = new Size(59, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "溢价率(%)";

            // txtYJLStart
            this.txtYJLStart.Location = new Point(80, 75);
            this.txtYJLStart.Name = "txtYJLStart";
            this.txtYJLStart.Size = new Size(97, 21);
            this.txtYJLStart.TabIndex = 8;

            // txtYJLEnd
            this.txtYJLEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtYJLEnd.Location = new Point(200, 75);
            this.txtYJLEnd.Name = "txtYJLEnd";
            this.txtYJLEnd.Size = new Size(94, 21);
            this.txtYJLEnd.TabIndex = 9;

            // label15
            this.label15.AutoSize = true;
            this.label15.Location = new Point(183, 83);
            this.label15.Name = "label15";
            this.label15.Size = new Size(11, 12);
            this.label15.TabIndex = 5;
            this.label15.Text = "~";

            // label16
            this.label16.AutoSize = true;
            this.label16.Location = new Point(21, 118);
            this.label16.Name = "label16";
            this.label16.Size = new Size(53, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "杠杆比率";

            // txtGGBLStart
            this.txtGGBLStart.Location = new Point(80, 110);
            this.txtGGBLStart.Name = "txtGGBLStart";
            this.txtGGBLStart.Size = new Size(97, 21);
            this.txtGGBLStart.TabIndex = 10;

            // txtGGBLEnd
            this.txtGGBLEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtGGBLEnd.Location = new Point(200, 108);
            this.txtGGBLEnd.Name = "txtGGBLEnd";
            this.txtGGBLEnd.Size = new Size(94, 21);
            this.txtGGBLEnd.TabIndex = 11;

            // label17
            this.label17.AutoSize = true;
            this.label17.Location = new Point(183, 117);
            this.label17.Name = "label17";
            this.label17.Size = new Size(11, 12);
            this.label17.TabIndex = 5;
            this.label17.Text = "~";

            // label18
            this.label18.AutoSize = true;
            this.label18.Location = new Point(15, 145);
            this.label18.Name = "label18";
            this.label18.Size = new Size(59, 12);
            this.label18.TabIndex = 0;
            this.label18.Text = "对冲值(%)";

            // txtDCZStart
            this.txtDCZStart.Location = new Point(80, 141);
            this.txtDCZStart.Name = "txtDCZStart";
            this.txtDCZStart.Size = new Size(97, 21);
            this.txtDCZStart.TabIndex = 12;

            // txtDCZEnd
            this.txtDCZEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDCZEnd.Location = new Point(200, 141);
            this.txtDCZEnd.Name = "txtDCZEnd";
            this.txtDCZEnd.Size = new Size(94, 21);
            this.txtDCZEnd.TabIndex = 13;

            // label20
            this.label20.AutoSize = true;
            this.label20.Location = new Point(183, 145);
            this.label20.Name = "label20";
            this.label20.Size = new Size(11, 12);
            this.label20.TabIndex = 5;
            this.label20.Text = "~";

            // label22
            this.label22.AutoSize = true;
            this.label22.Location = new Point(3, 48);
            this.label22.Name = "label22";
            this.label22.Size = new Size(71, 12);
            this.label22.TabIndex = 0;
            this.label22.Text = "实际杠杆(%)";

            // txtSJGGStart
            this.txtSJGGStart.Location = new Point(79, 45);
            this.txtSJGGStart.Name = "txtSJGGStart";
            this.txtSJGGStart.Size = new Size(91, 21);
            this.txtSJGGStart.TabIndex = 15;

            // txtSJGGEnd
            this.txtSJGGEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtSJGGEnd.Location = new Point(193, 44);
            this.txtSJGGEnd.Name = "txtSJGGEnd";
            this.txtSJGGEnd.Size = new Size(84, 21);
            this.txtSJGGEnd.TabIndex = 16;

            // label24
            this.label24.AutoSize = true;
            this.label24.Location = new Point(176, 48);
            this.label24.Name = "label24";
            this.label24.Size = new Size(11, 12);
            this.label24.TabIndex = 5;
            this.label24.Text = "~";

            // label26
            this.label26.AutoSize = true;
            this.label26.Location = new Point(3, 73);
            this.label26.Name = "label26";
            this.label26.Size = new Size(71, 12);
            this.label26.TabIndex = 0;
            this.label26.Text = "引申波幅(%)";

            // txtYSBFStart
            this.txtYSBFStart.Location = new Point(79, 69);
            this.txtYSBFStart.Name = "txtYSBFStart";
            this.txtYSBFStart.Size = new Size(91, 21);
            this.txtYSBFStart.TabIndex = 17;

            // txtYSBFEnd
            this.txtYSBFEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtYSBFEnd.Location = new Point(193, 70);
            this.txtYSBFEnd.Name = "txtYSBFEnd";
            this.txtYSBFEnd.Size = new Size(84, 21);
            this.txtYSBFEnd.TabIndex = 18;

            // label28
            this.label28.AutoSize = true;
            this.label28.Location = new Point(176, 75);
            this.label28.Name = "label28";
            this.label28.Size = new Size(11, 12);
            this.label28.TabIndex = 5;
            this.label28.Text = "~";

            // label30
            this.label30.AutoSize = true;
            this.label30.Location = new Point(21, 100);
            this.label30.Name = "label30";
            this.label30.Size = new Size(41, 12);
            this.label30.TabIndex = 0;
            this.label30.Text = "行使价";

            // txtXSJStart
            this.txtXSJStart.Location = new Point(79, 96);
            this.txtXSJStart.Name = "txtXSJStart";
            this.txtXSJStart.Size = new Size(91, 21);
            this.txtXSJStart.TabIndex = 19;

            // txtXSJEnd
            this.txtXSJEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtXSJEnd.Location = new Point(193, 96);
            this.txtXSJEnd.Name = "txtXSJEnd";
            this.txtXSJEnd.Size = new Size(84, 21);
            this.txtXSJEnd.TabIndex = 20;

            // label31
            this.label31.AutoSize = true;
            this.label31.Location = new Point(176, 100);
            this.label31.Name = "label31";
            this.label31.Size = new Size(11, 12);
            this.label31.TabIndex = 5;
            this.label31.Text = "~";

            // label32
            this.label32.AutoSize = true;
            this.label32.Location = new Point(12, 124);
            this.label32.Name = "label32";
            this.label32.Size = new Size(53, 12);
            this.label32.TabIndex = 0;
            this.label32.Text = "街货量比";

            // txtJHLBStart
            this.txtJHLBStart.Location = new Point(79, 123);
            this.txtJHLBStart.Name = "txtJHLBStart";
            this.txtJHLBStart.Size = new Size(91, 21);
            this.txtJHLBStart.TabIndex = 21;

            // txtJHLBEnd
            this.txtJHLBEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtJHLBEnd.Location = new Point(193, 123);
            this.txtJHLBEnd.Name = "txtJHLBEnd";
            this.txtJHLBEnd.Size = new Size(84, 21);
            this.txtJHLBEnd.TabIndex = 22;

            // label34
            this.label34.AutoSize = true;
            this.label34.Location = new Point(176, 126);
            this.label34.Name = "label34";
            this.label34.Size = new Size(11, 12);
            this.label34.TabIndex = 5;
            this.label34.Text = "~";

            // label36
            this.label36.AutoSize = true;
            this.label36.Location = new Point(21, 154);
            this.label36.Name = "label36";
            this.label36.Size = new Size(41, 12);
            this.label36.TabIndex = 0;
            this.label36.Text = "成交量";

            // txtVolumeStart
            this.txtVolumeStart.Location = new Point(79, 145);
            this.txtVolumeStart.Name = "txtVolumeStart";
            this.txtVolumeStart.Size = new Size(91, 21);
            this.txtVolumeStart.TabIndex = 23;

            // txtVolumeEnd
            this.txtVolumeEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtVolumeEnd.Location = new Point(193, 147);
            this.txtVolumeEnd.Name = "txtVolumeEnd";
            this.txtVolumeEnd.Size = new Size(84, 21);
            this.txtVolumeEnd.TabIndex = 24;

            // label37
            this.label37.AutoSize = true;
            this.label37.Location = new Point(176, 150);
            this.label37.Name = "label37";
            this.label37.Size = new Size(11, 12);
            this.label37.TabIndex = 5;
            this.label37.Text = "~";

            // panel4
            this.panel4.Controls.Add(this.tableLayoutPanel1);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(975, 180);
            this.panel4.TabIndex = 8;

            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 36F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32F));
            this.tableLayoutPanel1.Controls.Add(this.panel11, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel12, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel13, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(975, 181);
            this.tableLayoutPanel1.TabIndex = 7;

            // panel11
            this.panel11.Controls.Add(this.panel2);
            this.panel11.Controls.Add(this.label7);
            this.panel11.Controls.Add(this.panel3);
            this.panel11.Controls.Add(this.label4);
            this.panel11.Controls.Add(this.panel1);
            this.panel11.Controls.Add(this.label3);
            this.panel11.Controls.Add(this.cboIssuer);
            this.panel11.Controls.Add(this.label2);
            this.panel11.Controls.Add(this.cboStocks);
            this.panel11.Controls.Add(this.label1);
            this.panel11.Dock = DockStyle.Fill;
            this.panel11.Location = new Point(3, 3);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(345, 175);
            this.panel11.TabIndex = 0;

            // panel12
            this.panel12.Controls.Add(this.txtDCZEnd);
            this.panel12.Controls.Add(this.txtDCZStart);
            this.panel12.Controls.Add(this.label20);
            this.panel12.Controls.Add(this.label18);
            this.panel12.Controls.Add(this.txtGGBLEnd);
            this.panel12.Controls.Add(this.label17);
            this.panel12.Controls.Add(this.label5);
            this.panel12.Controls.Add(this.cboUpDate);
            this.panel12.Controls.Add(this.txtGGBLStart);
            this.panel12.Controls.Add(this.label16);
            this.panel12.Controls.Add(this.label15);
            this.panel12.Controls.Add(this.txtYJLEnd);
            this.panel12.Controls.Add(this.label8);
            this.panel12.Controls.Add(this.txtYJLStart);
            this.panel12.Controls.Add(this.label10);
            this.panel12.Controls.Add(this.txtDJBLEnd);
            this.panel12.Controls.Add(this.txtDJBLStart);
            this.panel12.Controls.Add(this.label12);
            this.panel12.Dock = DockStyle.Fill;
            this.panel12.Location = new Point(354, 3);
            this.panel12.Name = "panel12";
            this.panel12.Size = new Size(306, 175);
            this.panel12.TabIndex = 1;

            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new Point(183, 48);
            this.label10.Name = "label10";
            this.label10.Size = new Size(11, 12);
            this.label10.TabIndex = 5;
            this.label10.Text = "~";

            // panel13
            this.panel13.Controls.Add(this.label37);
            this.panel13.Controls.Add(this.label6);
            this.panel13.Controls.Add(this.label34);
            this.panel13.Controls.Add(this.txtVolumeEnd);
            this.panel13.Controls.Add(this.cboEndDate);
            this.panel13.Controls.Add(this.txtVolumeStart);
            this.panel13.Controls.Add(this.label22);
            this.panel13.Controls.Add(this.label36);
            this.panel13.Controls.Add(this.txtSJGGStart);
            this.panel13.Controls.Add(this.label24);
            this.panel13.Controls.Add(this.txtJHLBEnd);
            this.panel13.Controls.Add(this.txtSJGGEnd);
            this.panel13.Controls.Add(this.txtJHLBStart);
            this.panel13.Controls.Add(this.label31);
            this.panel13.Controls.Add(this.label32);
            this.panel13.Controls.Add(this.label26);
            this.panel13.Controls.Add(this.txtXSJEnd);
            this.panel13.Controls.Add(this.txtYSBFStart);
            this.panel13.Controls.Add(this.txtYSBFEnd);
            this.panel13.Controls.Add(this.label28);
            this.panel13.Controls.Add(this.txtXSJStart);
            this.panel13.Controls.Add(this.label30);
            this.panel13.Dock = DockStyle.Fill;
            this.panel13.Location = new Point(666, 3);
            this.panel13.Name = "panel13";
            this.panel13.Size = new Size(306, 175);
            this.panel13.TabIndex = 2;

            // panel5
            this.panel5.Controls.Add(this.btncencal);
            this.panel5.Controls.Add(this.marqueeProgressBarControl1);
            this.panel5.Controls.Add(this.btnQueryStock);
            this.panel5.Controls.Add(this.btnSavePlate);
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Location = new Point(0, 180);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(975, 47);
            this.panel5.TabIndex = 9;

            // btncencal
            this.btncencal.Location = new Point(573, 11);
            this.btncencal.Name = "btncencal";
            this.btncencal.Size = new Size(51, 23);
            this.btncencal.TabIndex = 28;
            this.btncencal.Text = "取消";
            this.btncencal.UseVisualStyleBackColor = true;
            this.btncencal.Visible = false;
            this.btncencal.Click += new EventHandler(this.btncencal_Click);

            // marqueeProgressBarControl1
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new Point(411, 11);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new Size(154, 22);
            this.marqueeProgressBarControl1.TabIndex = 27;
            this.marqueeProgressBarControl1.Visible = false;

            // btnQueryStock
            this.btnQueryStock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnQueryStock.Location = new Point(796, 6);
            this.btnQueryStock.Name = "btnQueryStock";
            this.btnQueryStock.Size = new Size(75, 23);
            this.btnQueryStock.TabIndex = 25;
            this.btnQueryStock.Text = "执行选股";
            this.btnQueryStock.UseVisualStyleBackColor = true;
            this.btnQueryStock.Click += new EventHandler(this.btnQueryStock_Click);

            // btnSavePlate
            this.btnSavePlate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSavePlate.Location = new Point(888, 6);
            this.btnSavePlate.Name = "btnSavePlate";
            this.btnSavePlate.Size = new Size(75, 23);
            this.btnSavePlate.TabIndex = 26;
            this.btnSavePlate.Text = "保存到板块";
            this.btnSavePlate.UseVisualStyleBackColor = true;
            this.btnSavePlate.Click += new EventHandler(this.btnSavePlate_Click);

            // panel6
            this.panel6.Controls.Add(this.gridControl1);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(0, 227);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(975, 463);
            this.panel6.TabIndex = 10;

            // gridControl1
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(975, 463);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });

            // gridView1
            this.gridView1.Appearance.Empty.BackColor = Color.White;
            this.gridView1.Appearance.Empty.ForeColor = SystemColors.WindowText;
            this.gridView1.Appearance.Empty.Image = Properties.Resources.bg;
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.Empty.Options.UseForeColor = true;
            this.gridView1.Appearance.Empty.Options.UseImage = true;
            this.gridView1.Appearance.EvenRow.BackColor = Color.White;
            this.gridView1.Appearance.EvenRow.ForeColor = SystemColors.WindowText;
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridView1.Appearance.FixedLine.BackColor = Color.White;
            this.gridView1.Appearance.FixedLine.ForeColor = Color.Gray;
            this.gridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridView1.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = Color.White;
            this.gridView1.Appearance.FocusedRow.ForeColor = SystemColors.WindowText;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.BackColor = Color.White;
            this.gridView1.Appearance.Row.ForeColor = SystemColors.WindowText;
            this.gridView1.Appearance.Row.Image = Properties.Resources.bg;
            this.gridView1.Appearance.Row.Options.UseBackColor = true;
            this.gridView1.Appearance.Row.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.Options.UseImage = true;
            this.gridView1.Appearance.SelectedRow.BackColor = Color.White;
            this.gridView1.Appearance.SelectedRow.ForeColor = SystemColors.WindowText;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.FocusRectStyle = (DrawFocusRectStyle)1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowPartialRedrawOnScrolling = false;
            this.gridView1.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsDetail.EnableMasterViewMode = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView1.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.PaintStyleName = "WindowsXP";
            this.gridView1.DoubleClick += new EventHandler(this.gridView1_DoubleClick);
            this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);

            // timer1
            this.timer1.Interval = 120000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);

            // QueryDerivativesStockFrom
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(975, 690);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueryDerivativesStockFrom";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "衍生证筛选";
            this.FormClosed += new FormClosedEventHandler(this.QueryDerivativesStockFrom_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((ISupportInitialize)this.marqueeProgressBarControl1.Properties).EndInit();
            this.panel6.ResumeLayout(false);
            ((ISupportInitialize)this.gridControl1).EndInit();
            ((ISupportInitialize)this.gridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
