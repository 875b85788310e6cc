/*
 * Acts as the main MDI window's hub that opens child forms and routes their requests to other
 * child forms. ShowMdi is the one path by which a child window is shown. It checks which operation
 * interfaces the form implements and wires each one's events to a handler here. Those handlers ask
 * manager classes for a new form and pass it back into ShowMdi. Start-page function keys become a
 * permission check followed by either a web page, a tool form or a filtered quote list.
 * MainForm_Shown runs the startup steps in order: user caption, quote goods, cache-dependent
 * modules, expiry warning, refresh timers, default quote list and notices.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.QuoteRelevance;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.Windows
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        #region 方法/函数

        /// <summary>
        /// 显示 MDI 窗体
        /// </summary>
        /// <param name="form">Form子窗体</param>
        private void ShowMdi(Form form)
        {
            // Callers pass manager results straight in, so a null result ends here and no window
            // is shown.
            if (form == null)
            {
                return;
            }
            // Each event is removed before it is added. If the same form instance reaches ShowMdi
            // again, it keeps exactly one subscription, and its handlers do not fire twice per
            // event.
            if (form is IWebNavigate)
            {
                IWebNavigate infoForm = form as IWebNavigate;
                infoForm.Navigated -= info_Navigated;
                infoForm.Navigated += info_Navigated;
                infoForm.WebSiteKeyPressArg -= info_WebSiteKeyPressArg;
                infoForm.WebSiteKeyPressArg += info_WebSiteKeyPressArg;
            }
            // The start page reports both navigation and function-entry clicks. info_FunctionEnter
            // turns the clicked URL into the window to open.
            if (form is IWebNavigateFistPage)
            {
                IWebNavigateFistPage infoForm = form as IWebNavigateFistPage;
                infoForm.Navigated -= info_NavigatedFistPage;
                infoForm.Navigated += info_NavigatedFistPage;
                infoForm.FunctionEnter -= info_FunctionEnter;
                infoForm.FunctionEnter += info_FunctionEnter;
            }
            // Quote views raise menu-state, trade-detail, related-goods, draw-line, F10 and
            // cycle-change requests. Each is handled here, so all of them open their windows
            // through ShowMdi.
            if (form is IQuoteViewOperate)
            {
                IQuoteViewOperate infoForm = form as IQuoteViewOperate;
                //报价
                infoForm.OnChangeMenuStatus -= info_OnChangeMenuStatus;
                infoForm.OnChangeMenuStatus += info_OnChangeMenuStatus;
                //分价表
                infoForm.TradeDetailOpen -= info_TradeDetailOpen;
                infoForm.TradeDetailOpen += info_TradeDetailOpen;
                //相关品种
                infoForm.OpenRelevanceExpress -= info_OpenRelevanceExpress;
                infoForm.OpenRelevanceExpress += info_OpenRelevanceExpress;
                //画线功能
                infoForm.OpenDrawTool -= info_OpenDrawTool;
                infoForm.OpenDrawTool += info_OpenDrawTool;
                //F10菜单
                infoForm.OpenGoodsF10 -= info_OpenGoodsF10;
                infoForm.OpenGoodsF10 += info_OpenGoodsF10;
                infoForm.CycChange -= info_CycChange;
                infoForm.CycChange += info_CycChange;
            }
            // Quote lists use a separate related-goods handler that ignores the event arguments
            // and works from QuoteGoodsManager.MainGoods.
            if (form is IQuoteListOperate)
            {
                IQuoteListOperate infoForm = form as IQuoteListOperate;
                infoForm.OpenRelevanceExpress -= ilOp_OpenRelevanceExpress;
                infoForm.OpenRelevanceExpress += ilOp_OpenRelevanceExpress;
            }

            // AH views open the trade-detail table through ilop_TradeDetailOpen, which makes the
            // same manager call as the quote-view handler.
            if (form is IAHViewOperate)
            {
                IAHViewOperate infoForm = form as IAHViewOperate;
                infoForm.TradeDetailOpen -= ilop_TradeDetailOpen;
                infoForm.TradeDetailOpen += ilop_TradeDetailOpen;
            }

            // Only quote views reset the current page operations. This happens after their events
            // are wired and before the form is attached and shown.
            if (form is IQuoteViewOperate)
            {
                ResetCurrentPageOperate();
            }
            // Every form that reaches here gets the closing guard, so no path can bypass the
            // last-child rule in form_FormClosing.
            form.FormClosing -= form_FormClosing;
            form.FormClosing += form_FormClosing;
            // The parent is set before Show so the form opens inside the main window. Activate
            // then brings it to the front, even when it was already visible.
            form.MdiParent = this;
            form.Show();
            form.Activate();
        }

        /// <summary>
        /// Opens an F10 web page for the goods carried by the key press. The relative URL is built
        /// from the goods code and exchange code, with IsFree fixed at 1. For code 00001 on
        /// exchange 81 the Smpile case yields
        /// ForClient/SmpileF10/SF10.aspx?TradeCode=00001&amp;exchange=81&amp;IsFree=1. The outer
        /// string.Format with "{0}" returns the inner string unchanged.
        /// </summary>
        void info_WebSiteKeyPressArg(object sender, WebSiteKeyPress e)
        {
            switch (e.CurrentSiteType)
            {
                case WebSiteType.GsfxSinaWeb://新浪公司F10
                    // The Sina page opens only for goods sorted as stocks. The Smpile and Qiangwei
                    // pages require exchange code "81" instead. Null goods open nothing.
                    if (null != e.Goods && e.Goods.Sort == GoodsType.Stock)
                    {
                        string strUrl = string.Format("{0}", string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", e.Goods.GoodsCode, e.Goods.ExchangeCode, 1));
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.GsfxSinaWeb, strUrl));
                    }
                    break;
                case WebSiteType.GsfxSmpileWeb://家华财经F10
                    if (null != e.Goods && e.Goods.ExchangeCode.Equals("81"))
                    {
                        string strUrl = string.Format("{0}", string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", e.Goods.GoodsCode, e.Goods.ExchangeCode, 1));
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.GsfxSmpileWeb, strUrl));
                    }
                    break;
                case WebSiteType.GsfxQiangweiWeb://强位F10
                    if (null != e.Goods && e.Goods.ExchangeCode.Equals("81"))
                    {
                        string strUrl = string.Format("{0}", string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", e.Goods.GoodsCode, e.Goods.ExchangeCode, 1));
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.GsfxQiangweiWeb, strUrl));
                    }
                    break;
                // These two site types are accepted but open nothing. Any site type not listed is
                // ignored as well.
                case WebSiteType.GsfxJhchsjWeb://金华财经数据
                    break;
                case WebSiteType.ZxPjcwWeb://外汇公司F10
                    break;
            }
        }
        /// <summary>
        /// Called for AH views. It forwards the goods and detail type from the event to the same
        /// manager call used by info_TradeDetailOpen.
        /// </summary>
        void ilop_TradeDetailOpen(object sender, TradeDetailEventArgs e)
        {
            ShowMdi(TradeDetailManager.OpenTradeDetail(e.Goods, e.Type));
        }

        /// <summary>
        /// 检查模块权限，无权限时提示
        /// </summary>
        /// <param name="moduleCode">模块权限代码</param>
        /// <returns>是否有权限</returns>
        private bool CheckModulePremission(string moduleCode)
        {
            // The codes passed in end with a comma, for example "027003,", and are looked up
            // exactly as written, comma included.
            if (PremissionHelper.ModulePremission.Contains(moduleCode))
            {
                return true;
            }
            // Shows a message owned by the main form and returns false, so callers skip opening
            // the window.
            MessageDialog.Show(this, "您没有此功能查看权限！");
            return false;
        }

        /// <summary>
        /// 首页功能入口
        /// </summary>
        /// <param name="sender">相关参数</param>
        /// <param name="e">功能入口参数</param>
        private void info_FunctionEnter(object sender, FunctionExcuteArgs e)
        {
            // The function key is the text after the first '?'. For "page?hqbj_hkgp" the key is
            // "hqbj_hkgp". A URL with no '?' splits into one part and returns here. Anything after
            // a second '?' is never read.
            string[] urlParts = e.UrlSite.Split('?');
            if (urlParts.Length <= 1)
            {
                return;
            }
            // Most keys pass a module permission check first. "cjxw_jr" and every "hqbj_" key
            // except "hqbj_ahbj" open without one. "sjgj_sjtc" and any unlisted key do nothing.
            switch (urlParts[1])
            {
                case "sjzx_af10"://深度资讯-A股F10
                    if (CheckModulePremission("027003,")) OpenWebSit(WebSiteType.GsfxSinaWeb);
                    break;
                case "f10"://深度资讯-公司F10
                    if (CheckModulePremission("027007,")) OpenWebSit(WebSiteType.GsfxSmpileWeb);
                    break;
                case "sjzx_hkf11"://深度资讯-港股F11
                    if (CheckModulePremission("027006,")) OpenWebSit(WebSiteType.GsfxQiangweiWeb);
                    break;
                case "sjzx_hksjzx"://深度资讯-深度资讯（港股）
                    if (CheckModulePremission("027004,")) OpenWebSit(WebSiteType.GsfxJhchsjWeb);
                    break;
                case "sjzx_hkpj"://深度资讯-品钜财经（港股）
                    if (CheckModulePremission("027005,")) OpenWebSit(WebSiteType.ZxPjcwHKWeb);
                    break;
                case "sjzx_apj"://深度资讯-品钜财经
                    if (CheckModulePremission("027002,")) OpenWebSit(WebSiteType.ZxPjcwWeb);
                    break;
                case "sjzx_asjzx"://深度资讯-深度资讯(A股)
                    if (CheckModulePremission("027001,")) OpenWebSit(WebSiteType.ZxAStockWeb);
                    break;
                case "sjgj_sjtc"://数据工具-数据图测
                    break;
                case "sjgj_ysss"://数据工具-衍生证查询
                    if (CheckModulePremission("030003,")) ShowMdi(DataOperateManager.OpenQueryDerivativesStock());
                    break;
                case "sjgj_tjsg"://数据工具-条件选股
                    if (CheckModulePremission("030001,")) ShowMdi(DataOperateManager.OpenConditSelecedStock());
                    break;
                case "sjgj_nxss"://数据工具-牛熊证查询
                    if (CheckModulePremission("030002,")) ShowMdi(DataOperateManager.OpenQueryCBBC());
                    break;
                case "jjzb_zbzl"://经济指标-指标资料
                    if (CheckModulePremission("028001,")) OpenWebSit(WebSiteType.IndexDataWeb);
                    break;
                case "jjzb_dgzbdb"://经济指标-多国指标对比
                    if (CheckModulePremission("028003,")) ShowMdi(InfoManager.OpenEconomyIndex(WebSiteType.MultiIndexCompareWeb));
                    break;
                case "jjzb_dgzb"://经济指标-多国指标
                    if (CheckModulePremission("028002,")) ShowMdi(InfoManager.OpenEconomyIndex(WebSiteType.MultiIndexWeb));
                    break;
                case "jjzb_zbpl"://经济指标-指标排列
                    if (CheckModulePremission("028004,")) OpenWebSit(WebSiteType.IndexRankWeb);
                    break;
                case "cjxw_jr"://财经新闻-今日必读
                    ShowMdi(InfoManager.OpenTodayRead());
                    break;
                case "cjxw_gg"://财经新闻-港股
                    if (CheckModulePremission("026003,")) OpenWebSit(WebSiteType.NewsHKStockWeb);
                    break;
                case "cjxw_hj"://财经新闻-黄金
                    if (CheckModulePremission("026004,")) OpenWebSit(WebSiteType.NewsGoldWeb);
                    break;
                case "cjxw_cj"://财经新闻-财经
                    if (CheckModulePremission("026001,")) OpenWebSit(WebSiteType.NewsFinanceWeb);
                    break;
                case "cjxw_wh"://财经新闻-外汇
                    if (CheckModulePremission("026005,")) OpenWebSit(WebSiteType.NewsForexWeb);
                    break;
                case "cjxw_qh"://财经新闻-期货
                    if (CheckModulePremission("026006,")) OpenWebSit(WebSiteType.NewsFuturesWeb);
                    break;
                case "hqbj_qqzs"://行情报价-全球指数
                    // QuoteListEntry takes a list title and a filter expression over Exchange,
                    // Sort, Sort2 or IndexCode. Both strings are passed exactly as written,
                    // leading spaces included.
                    QuoteListEntry("全球指数", "( Exchange='17' And Sort='13' )  Or ( Exchange='18' And Sort='13' )  Or ( Exchange='50' And Sort='13' )  Or ( Exchange='51' And Sort='13' )  Or ( Exchange='52' And Sort='13' )  Or ( Exchange='53' And Sort='13' )  Or ( Exchange='54' And Sort='13' )  Or ( Exchange='55' And Sort='13' )  Or ( Exchange='56' And Sort='13' )  Or ( Exchange='69' And Sort='13' )  Or ( Exchange='81' And Sort='13' )  Or ( Exchange='86' And Sort='13' )  Or ( Exchange='100' And Sort='13' )");
                    break;
                case "hqbj_ahbj"://行情报价-AH报价
                    // AH quotes open a form through PlusManager instead of a filtered quote list,
                    // so this quote key is permission-checked.
                    if (CheckModulePremission("021003,")) ShowMdi(PlusManager.OpenAHStockFrom());
                    break;
                case "hqbj_hkgp"://行情报价-港股
                    QuoteListEntry("香港股票", "( Exchange='81' And Sort='10' )  Or ( Exchange='81' And Sort='11' )");
                    break;
                case "hqbj_hkcyb"://行情报价-港股创业
                    QuoteListEntry("香港创业", "( Exchange='81' And Sort='11')");
                    break;
                case "hqbj_hkgqg"://国企成份
                    QuoteListEntry("国企成份", "IndexCode='hscei'");
                    break;
                case "hqbj_hkhcg"://红筹股
                    QuoteListEntry("香港红筹", "(( Exchange='81' And Sort='10')  Or ( Exchange='81' And Sort='11')) And Sort2='2'");
                    break;
                case "hqbj_hkys"://港衍生证
                    QuoteListEntry("港衍生证", "( Exchange='81' And Sort='7')");
                    break;
                case "hqbj_hknxz"://港牛熊证
                    QuoteListEntry("港牛熊证", "( Exchange='81' And Sort='18' )  Or ( Exchange='81' And Sort='19')");
                    break;
                case "hqbj_hsag"://沪深A股
                    QuoteListEntry("沪深A股", "( Exchange='17' And Sort='1')  Or ( Exchange='17' And Sort='9')  Or ( Exchange='17' And Sort='39') Or ( Exchange='18' And Sort='1' )  Or ( Exchange='18' And Sort='9' )  Or ( Exchange='18' And Sort='39' )");
                    break;
                case "hqbj_szzx"://深证中小
                    QuoteListEntry("深证中小", "( Exchange='18' And Sort='9')");
                    break;
                case "hqbj_szcy"://深证创业
                    QuoteListEntry("深证创业", "( Exchange='18' And Sort='39')");
                    break;
                case "hqbj_hsbg"://沪深B股
                    QuoteListEntry("沪深B股", "( Exchange='17' And Sort='2' )  Or ( Exchange='18' And Sort='2' )");
                    break;
                case "hqbj_zgjq"://中国金期
                    QuoteListEntry("中国金期", "Exchange='47'");
                    break;
                case "hqbj_zywh"://主要外汇
                    QuoteListEntry("主要外汇", "( Exchange='100' And Sort='27' )  Or ( Exchange='100' And Sort='28' )  Or ( Exchange='100' And Sort='29' )");
                    break;
                case "hqbj_wxqh"://外汇期货
                    QuoteListEntry("外汇期货", "( Exchange='67' And Sort='26' )");
                    break;
                case "hqbj_hjxh"://黄金现货
                    QuoteListEntry(" 黄金现货", "( Exchange='91' And Sort='23' )  Or ( Exchange='100' And Sort='23' )");
                    break;
                case "hqbj_hjqh"://黄金期货
                    QuoteListEntry(" 黄金期货", "( Exchange='40' And Sort='32' )  Or ( Exchange='66' And Sort='32' )  Or ( Exchange='75' And Sort='32' )  Or ( Exchange='92' And Sort='32' )");
                    break;
                case "hqbj_shhj"://上海黄金
                    QuoteListEntry(" 上海黄金", "( Exchange='91' And Sort='23' )");
                    break;
                case "hqbj_shqh"://上海期货
                    QuoteListEntry(" 上海期货", "Exchange='40'");
                    break;
                case "hqbj_dlsp"://大连商品
                    QuoteListEntry(" 大连商品", " Exchange='36'");
                    break;
                case "hqbj_zzsp"://郑州商品
                    QuoteListEntry(" 郑州商品", "Exchange='35'");
                    break;
                case "hqbj_gjjs"://COMEX 金属
                    QuoteListEntry(" COMEX 金属", "( Exchange='66' And Sort='21' )");
                    break;
                case "hqbj_gjyy"://TOCOM 能源
                    QuoteListEntry(" TOCOM 能源", "( Exchange='92' And Sort='22' )");
                    break;
                case "sjgj_gnsjtq"://数据工具-国内数据提取
                    // The two data-extraction tools each have their own module code, 030016 for
                    // domestic and 030017 for Hong Kong data.
                    if (CheckModulePremission("030016,")) ShowMdi(DataOperateManager.OpenDomesticDataDistill());
                    break;
                case "sjgj_hksjtq"://数据工具-港股数据提取
                    if (CheckModulePremission("030017,")) ShowMdi(DataOperateManager.OpenHKStockDataDistill());
                    break;
                case "cjxw_agxw"://财经新闻-A股新闻
                    if (CheckModulePremission("026002,")) OpenWebSit(WebSiteType.NewsAStockWeb);
                    break;
                case "hqbj_hzqh"://行情报价-恒指期货
                    QuoteListEntry("恒指期货", "( Exchange='70' And Sort='25' )");
                    break;
            }
        }

        /// <summary>
        /// 表单关闭的的处理
        /// </summary>
        /// <param name="sender">当前表单</param>
        /// <param name="e">参数</param>
        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close is cancelled while at most one MDI child exists. With two children open
            // the length is 2 and the close proceeds. With one, it is blocked, so the last child
            // window stays open. Other close reasons, such as the main form closing, are not
            // blocked.
            if (MdiChildren.Length <= 1 && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 多周期更换的时候,执行此过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void info_CycChange(object sender, EventArgs e)
        {
            // The cycle menu is rebuilt from the active child, not from sender. If the active
            // child is not a quote view, nothing changes.
            IQuoteViewOperate quoteView = ActiveMdiChild as IQuoteViewOperate;
            if (null != quoteView)
            {
                InitCycMenu(quoteView);
            }
        }

        /// <summary>
        /// 报价列表上右键菜单打开相关品种表单入口
        /// </summary>
        /// <param name="sender">相关参数</param>
        /// <param name="e">相关参数</param>
        private void ilOp_OpenRelevanceExpress(object sender, EventArgs e)
        {
            // Uses the shared main goods rather than the event data. When no main goods is set,
            // nothing opens.
            if (null != QuoteGoodsManager.MainGoods)
            {
                ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods));
            }
        }

        /// <summary>
        /// 相关菜单中产生的执行过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void info_OpenRelevanceExpress(object sender, RelevanceExpress e)
        {
            if (null != QuoteGoodsManager.MainGoods)
            {
                // Both branches call the same overload. They differ only in passing e itself or
                // null as the expression.
                if (null != e)
                {
                    ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods, e));
                }
                else
                {
                    ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods, null));
                }
            }
        }

        /// <summary>
        /// 打开品种F10菜单响应函数
        /// </summary>
        /// <param name="sender">相关参数</param>
        /// <param name="e">相关参数</param>
        private void info_OpenGoodsF10(object sender, EventArgs e)
        {
            // F10 always opens for the current main goods, not for anything carried by the event.
            QuoteGoods goods = QuoteGoodsManager.MainGoods;
            if (null != goods)
            {
                OpenGoodF10(goods);
            }
        }

        /// <summary>
        /// 打开表单画线也
        /// </summary>
        /// <param name="sender">相关参数</param>
        /// <param name="e">相关参数</param>
        private void info_OpenDrawTool(object sender, EventArgs e)
        {
            // If the draw-line bar is already showing, this returns early, so the checkbox and
            // dock style are not reapplied. Otherwise it checks the draw-line item, shows the bar
            // and docks it where the quote-view options say.
            if (barDrawLine.Visible) return;
            bckLine.Checked = true;
            barDrawLine.Visible = true;
            barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
        }

        /// <summary>
        /// 打开分价表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void info_TradeDetailOpen(object sender, TradeDetailEventArgs e)
        {
            // Trade-detail requests from quote views open whichever form TradeDetailManager
            // returns for that goods and detail type.
            ShowMdi(TradeDetailManager.OpenTradeDetail(e.Goods, e.Type));
        }

        /// <summary>
        /// 窗体显示成功的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The caption comes from the selected user, so a user must already be selected when
            // the window is first shown.
            miUserName.Caption = UserManager.Users.Selected.UserName;
            QuoteGoodsManager.Init();//QuoteList ,QuoteViw类用到这个类里面的内容
            // Runs before the cache check, so its result is in place for both branches below.
            ReadUriFormat();
            // With a cache, modules load and the extended first page opens. Without one, the last
            // cache is remembered in m_CurrentCache and the operation state is reset instead.
            if (CacheManager.Cached)
            {
                //加载QuoteList,并填充XML列表内容
                InitModule();
                //加载表单内容
                ShowExtentFirstPage();
            }
            else
            {
                m_CurrentCache = CacheManager.LastCache;
                ResetOperateState();
            }
            // The About menu caption changes only when the about box exists, is enabled and has
            // non-empty menu text.
            NominalAboutBox nominalAboutBox = ApplicationParamater.NominalInfo.AboutBox;
            if (nominalAboutBox != null && nominalAboutBox.Enabled && !string.IsNullOrEmpty(nominalAboutBox.MenuItemText))
            {
                barButtonItem29.Caption = nominalAboutBox.MenuItemText;
            }
            // Days left are measured against server time, not the local clock. Maturity 2.5 days
            // ahead gives 2.5 < 3 and shows the warning. An already-past date gives a negative
            // value and also warns.
            if ((UserManager.Users.Selected.MaturityDate - ApplicationParamater.ServerTimeNow).TotalDays < 3)
            {
                MessageDialog.Show(this, "您的帐户即将过期[" + UserManager.Users.Selected.MaturityDate + "],为了不影响您的使用，请联系您的软件供应商！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The refresh timers run only when the information toggle item is visible. One ticks
            // every 5000 ms and the other every 60000 ms. Both are Windows Forms timers, so their
            // Tick handlers run on the UI thread.
            if(barCkMyfromation.Visibility==BarItemVisibility.Always)//行情资讯需定时刷新
            {
                InfromTime=new Timer();
                InfromTime.Interval =5000;
                InfromTime.Tick +=new EventHandler(InfromTime_Tick);//5秒
                InfromTime.Start();

                InfromNotifyNew = new Timer();
                InfromNotifyNew.Interval =60000;//60秒
                InfromNotifyNew.Tick +=new EventHandler(InfromNotifyNew_Tick);
                InfromNotifyNew.Start();              
            }
           

            // When no default quote list is configured, the nominal exchange abbreviation is
            // written into the options. The call below and later readers of the option then see
            // that value.
            if (string.IsNullOrEmpty(ApplicationOptions.Default.QuoteList.DefaultQuoteList) && !string.IsNullOrEmpty(QuoteCategoryManager.NominalExchangeAbbr))
            {
                ApplicationOptions.Default.QuoteList.DefaultQuoteList = QuoteCategoryManager.NominalExchangeAbbr;
            }
            // Opens the quote list for the configured plate name, which may have just been filled
            // in by the fallback above.
            QuoteListManager.OpenQuoteListByPlateName(ApplicationOptions.Default.QuoteList.DefaultQuoteList);


            //显示公告窗口
            if (bbiSystemNotice.Visibility == BarItemVisibility.Always)
            {
                // The notice form opens only when the system-notice button is visible. The main
                // form is passed as the first argument.
                NoticeManager.ShowNoticeForm(this, true);
            }
        }

        #endregion
    }
}
