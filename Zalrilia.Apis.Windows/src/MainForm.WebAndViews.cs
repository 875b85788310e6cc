/*
 * Handles the main form's menu and toolbar commands that open information web pages, quote charts,
 * trade detail windows and dialogs. Most web handlers first pick a product: the current main goods
 * from QuoteGoodsManager, or else the first row of the cached goods table filtered by sort or
 * exchange and ordered by security code. They then build a relative page URL with string.Format
 * and pass the window returned by InfoManager.OpenSubSite to ShowMdi. Chart and trade commands use
 * the same product choice but open windows through QuoteViewManager and TradeDetailManager
 * instead. info_OnChangeMenuStatus and VisuCycTool keep the cycle, line-drawing and multi-product
 * toolbar items in step with the cycle of the active chart child.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Properties;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.Windows
{
    /// <summary>
    /// 证券版本行情
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Maps each site type to a relative page path and opens it as an MDI child; a type without
        /// a case hits default and opens nothing. Plain news and data pages open straight away,
        /// while F11, F10 and StockF10 first resolve a product and check that a URL was built.
        /// </summary>
        private void OpenWebSit(WebSiteType websitType)
        {
            //根据不同站点类型来打开站点
            string m_url = "";
            QuoteGoods goods = null;
            switch (websitType)
            {
                // Some paths here start with a slash and some do not; each is passed to
                // OpenSubSite exactly as written.
                case WebSiteType.Finance:
                    m_url = "ForClient/MoreListNews.aspx?TradeCode=财经新闻&exchange=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.Finance, m_url));
                    break;
                case WebSiteType.AGu:
                    m_url = "ForClient/MoreListNews.aspx?TradeCode=A股新闻&exchange=&webType=最新&type=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.AGu, m_url));
                    break;
                case WebSiteType.HGu:
                    m_url = "/ForClient/MoreListNews.aspx?TradeCode=港股新闻&exchange=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.HGu, m_url));
                    break;
                case WebSiteType.Gold:
                    m_url = "/ForClient/MoreListNews.aspx?TradeCode=黄金新闻&exchange=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.Gold, m_url));
                    break;
                case WebSiteType.Qh:
                    m_url = "/ForClient/MoreListNews.aspx?TradeCode=期货新闻&type=0";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.Qh, m_url));
                    break;
                case WebSiteType.WaiHui:
                    m_url = "/ForClient/MoreListNews.aspx?TradeCode=外汇新闻&exchange=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.WaiHui, m_url));
                    break;
                case WebSiteType.ComEvent:
                    m_url = "ForClient/StockInfoA/Center/ComEventSS.aspx?isFree=1";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.ComEvent, m_url));
                    break;
                // The main goods is used only when its Sort is FoundFund; any other main goods, or
                // none at all, falls back to the first cached row with Sort=1 by ascending
                // seccode, and to the fixed code "000001" with exchange "18" when that selection
                // is empty.
                case WebSiteType.F11:
                    goods = QuoteGoodsManager.MainGoods;
                    
                    if (goods != null)
                    {
                        if (goods.Sort == GoodsType.FoundFund)
                        {
                            m_url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            // In the cached row, column 1 is formatted as the trade code and
                            // column 0 as the exchange, so this depends on the column order of the
                            // goods cache table.
                            DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Sort=1", "seccode asc");

                            if (rows.Length > 0)
                            {
                                m_url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                            }
                            else
                            {
                                m_url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", "000001", "18", 1);
                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Sort=1", "seccode asc");

                        if (rows.Length > 0)
                        {
                            m_url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                        }
                        else
                        {
                            m_url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", "000001", "18", 1);
                        }
                    }

                    // Opens the page only when a URL was built; an empty URL shows the no-access
                    // message instead.
                    if (!string.IsNullOrEmpty(m_url))
                    {
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.F11, m_url));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }
                    
                    break;
                case WebSiteType.StockRating:
                    m_url = "ForClient/StockInfoA/Rating.aspx?IsFree=1";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.StockRating, m_url));
                    break;
                case WebSiteType.ComEventAll:
                    m_url = string.Format("ForClient/DataCenter/ComEvent.aspx?IsFree={0}", 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.ComEventAll, m_url));
                    break;
                // The main goods is used only when its ExchangeCode is "81"; otherwise the first
                // cached row with Exchange=81 by ascending SecCode is used, and if there is none
                // the page opens with no query string.
                case WebSiteType.F10:
                    goods = QuoteGoodsManager.MainGoods;

                    if (goods != null)
                    {
                        if (goods.ExchangeCode == "81")
                        {
                            m_url = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Exchange=81", "SecCode asc");

                            if (rows.Length > 0)
                            {
                                m_url = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                            }
                            else
                            {
                                // No cached row to choose from, so the page is requested without a
                                // trade code or exchange.
                                m_url = string.Format("ForClient/SmpileF10/SF10.aspx");
                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Exchange=81", "SecCode asc");

                        if (rows.Length > 0)
                        {
                            m_url = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                        }
                        else
                        {
                            m_url = string.Format("ForClient/SmpileF10/SF10.aspx");
                        }
                    }

                    if (!string.IsNullOrEmpty(m_url))
                    {
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.F10, m_url));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }

                    break;
                case WebSiteType.StockF10:
                    // Same product choice as F10 but aimed at F10/CPTS.aspx. Unlike F10, when a
                    // main goods exists on another exchange and the cache has no Exchange=81 row,
                    // m_url stays empty and the no-access message shows; with no main goods and an
                    // empty cache the bare page opens.
                    goods = QuoteGoodsManager.MainGoods;

                    if (goods != null)
                    {
                        if (goods.ExchangeCode == "81")
                        {
                            m_url = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Exchange=81", "SecCode asc");

                            if (rows.Length > 0)
                            {
                                m_url = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);

                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Exchange=81", "SecCode asc");

                        if (rows.Length > 0)
                        {
                            m_url = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);

                        }
                        else
                        {
                            m_url = string.Format("ForClient/F10/CPTS.aspx");
                        }
                    }

                    if (!string.IsNullOrEmpty(m_url))
                    {
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.StockF10, m_url));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }

                    break;
                case WebSiteType.PubFund:
                    m_url = "ForClient/DataCenter/Rating.aspx?IsFree=1";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.PubFund, m_url));
                    break;
                case WebSiteType.IndexCompare:
                    m_url = "/ForClient/Economy/IndexCompare.aspx";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.IndexCompare, m_url));
                    break;
                case WebSiteType.EconomyData:
                    m_url = "/ForClient/Economy/EconomyDate.aspx";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.EconomyData, m_url));
                    break;
                // The user's group code is appended as the query value, so a group code "G1" gives
                // "/default.aspx?userGroup=G1".
                case WebSiteType.Default:
                    m_url = "/default.aspx?userGroup=" + PremissionHelper.UserGroupCode;
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.Default, m_url));
                    break;
                default:
                    break;
            }
        }

        //帮助
        private void barButtonItem35_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the help page as an MDI child.
            ShowMdi(InfoManager.OpenHelp());
        }

        //操作指导
        private void barButtonItem30_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowMdi(InfoManager.OpenOperateHelp());
        }

        //公司网站
        private void miCompanySite_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the sub-site calls, the address here comes from the application parameters
            // instead of a fixed relative path.
            ShowMdi(InfoManager.OpenWebSite(ApplicationParamater.NominalInfo.WebSite));
        }

        /// <summary>
        /// Uses the OpenSubSite overload that takes only a path, with no site type.
        /// </summary>
        private void barButtonItem31_ItemClick(object sender, ItemClickEventArgs e)
        {
            string m_url = "ForClient/Product/MiAnalyseIndex.aspx";
            ShowMdi(InfoManager.OpenSubSite(m_url));
        }

        //手动更新
        private void miCheckUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Starts an update check in manual mode.
            UpdateManager.Update(UpdateMode.Manual);
        }

        //关于
        private void barButtonItem29_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shown modally with this form as owner.
            AboutBox about = new AboutBox();
            about.ShowDialog(this);
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shown modally with this form as owner.
            SystemInfoForm systemInfo = new SystemInfoForm();
            systemInfo.ShowDialog(this);
        }

        //打开分时，分钟，日K线
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These three menu items differ only in the cycle they pass to OpenQuoteView.
            OpenQuoteView(CycleType.Time);
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenQuoteView(CycleType.Minute);
        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenQuoteView(CycleType.Day);
        }

        /// <summary>
        /// Opens a chart for the main goods, or else for the first cached Sort=1 row by ascending
        /// seccode, looked up through QuoteCategoryManager.FindGoods. With no main goods and an
        /// empty cache, nothing opens. The null and -1 arguments are passed to
        /// QuoteViewManager.Open unchanged.
        /// </summary>
        private void OpenQuoteView(CycleType cyc)
        {
            if (QuoteGoodsManager.MainGoods != null)
            {
                QuoteGoods quote = QuoteGoodsManager.MainGoods;
                //打开一个商品的行情图表
                ShowMdi(QuoteViewManager.Open(quote, cyc, null, -1));
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Sort=1", "seccode asc");
                if (rows.Length > 0)
                {
                    // FindGoods receives column 0 first and column 1 second, the reverse of the
                    // order these columns take in the URL formats above.
                    QuoteGoods quote = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
                    ShowMdi(QuoteViewManager.Open(quote, cyc, null, -1));
                }
            }
        }

        //打开即时成交
        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same product choice as OpenQuoteView: return early on an empty cache, and
            // open the GoodsChange detail only when a product was resolved.
            QuoteGoods quote = null;
            if (QuoteGoodsManager.MainGoods != null)
            {
                quote = QuoteGoodsManager.MainGoods;
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Sort=1", "seccode asc");
                if (rows.Length == 0)
                {
                    return;
                }
                quote = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
            }

            if (quote != null)
            {
                ShowMdi(TradeDetailManager.OpenTradeDetail(quote, TradeDetailType.GoodsChange));
            }
        }

        //打开一档行情
        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same product choice as the handler above, but opens the Quote detail type.
            QuoteGoods quote = null;
            if (QuoteGoodsManager.MainGoods != null)
            {
                quote = QuoteGoodsManager.MainGoods;
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Sort=1", "seccode asc");
                if (rows.Length == 0)
                {
                    return;
                }
                quote = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
            }
            ShowMdi(TradeDetailManager.OpenTradeDetail(quote, TradeDetailType.Quote));
        }

        /// <summary>
        /// Tries each rule in turn, and the first match opens a page and returns, so order matters.
        /// Exchange "81" fund, bond and closed-fund sorts are caught before any stock rule. Stock
        /// sorts on "81" go to WrtF10HK before the general stock rule catches those sorts on every
        /// other exchange. Fund sorts on "17" or "18" come next, and anything left uses the custom
        /// format or shows a message.
        /// </summary>
        public void OpenGoodF10(Goods goods)
        {
            // Parsed once for the custom rule; a non-numeric exchange code leaves 0. For example
            // "156" parses to 156 and can qualify, while "81" parses to 81 and cannot.
            int iex = 0;
            int.TryParse(goods.ExchangeCode, out iex);

            string m_url = "";

            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.Fund ||goods.Sort == GoodsType.Bond ||goods.Sort == GoodsType.ClosedFund)
                {
                    //open f10  上交所 基金
                    m_url = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                    // Every page opened by this method uses site type F11, even though the paths
                    // differ.
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F11, m_url));
                    return;
                }
            }
            // Only the "91" exchange with the StockGold sort opens the gold page.
            if (goods.ExchangeCode == "91" && goods.Sort == GoodsType.StockGold)
            {
                //open f10 黄金
                m_url = string.Format("/ForClient/SmpileF10/GoldF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                ShowMdi(InfoManager.OpenSubSite(WebSiteType.F11, m_url));
                return;
            }

            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.AStock || goods.Sort == GoodsType.IndexStock || goods.Sort == GoodsType.OtherStock)
                {
                    //open f10  上交所  A股 上交所指数 上交所其他 (新新新)
                    m_url = string.Format("/ForClient/SmpileF10/WrtF10HK.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F11, m_url));
                    return;
                }
            }
            // Reached for stock sorts only on exchanges other than "81", since that exchange
            // already returned above.
            if (goods.Sort == GoodsType.AStock || goods.Sort == GoodsType.IndexStock || goods.Sort == GoodsType.OtherStock)
            {
                //open f10   深交所  A股 深交所指数 深交所其他 (新新新)
                m_url = string.Format("/ForClient/SmpileF10/WRTF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                ShowMdi(InfoManager.OpenSubSite(WebSiteType.F11, m_url));
                return;
            }
            // Applies only to the fund sorts listed, on exchange "17" or "18".
            if (goods.ExchangeCode == "17" || goods.ExchangeCode == "18")
            {
                if (goods.Sort == GoodsType.FoundFund || goods.Sort == GoodsType.OpenFund || goods.Sort == GoodsType.Fund)
                {
                    //open f11  深交所 场外基金 开放式基金 基金

                    m_url = string.Format("/ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F11, m_url));
                    return;
                }
            }
            // Needs both a parsed exchange of at least 156 and a non-empty format string. The
            // goods code fills {0}, so a format "x?code={0}" with code "123" gives "x?code=123".
            if (iex >= 156 && !string.IsNullOrEmpty(CustomF10UriFormatStr))
            {
                m_url = string.Format(CustomF10UriFormatStr, goods.GoodsCode);
                ShowMdi(InfoManager.OpenSubSite(WebSiteType.CustomF10, m_url));
            }
            else
                MessageDialog.Show(this, "暂时未提供" + goods.GoodsCode + goods.Name + "F10的相关资料", "提示");


        }

        /// <summary>
        /// Handles only exchange "81" fund, bond and closed-fund sorts, opening F10/CPTS.aspx under
        /// site type StockF10; every other product shows the not-available message.
        /// </summary>
        public void OpenGoodF11(Goods goods)
        {
            string m_url = "";

            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.Fund || goods.Sort == GoodsType.Bond || goods.Sort == GoodsType.ClosedFund)
                {
                    //open f11  上交所 基金
                    m_url = string.Format("/ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.StockF10, m_url));
                    return;
                }
            }
         
            MessageDialog.Show(this, "暂时未提供" + goods.GoodsCode + goods.Name + "F11的相关资料", "提示");


        }
      
        private void barButtonItem32_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The formula window receives this form's handle converted to a 32-bit integer.
            QuoteChartManager.ShowFormula(Handle.ToInt32());
        }

        //画图
        private void Drawing_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The item's Tag holds the drawing kind number. Items with no Tag are ignored, as are
            // clicks made while the active child is not a chart; a Tag that Convert.ToInt32 cannot
            // convert throws.
            if (e.Item.Tag != null && ActiveMdiChild is IQuoteViewOperate)
            {
                //绘线  0 普通的直线 1 黄金分割线 2 百分比线 3 直角线
                IQuoteViewOperate op = (IQuoteViewOperate)ActiveMdiChild;
                op.DrawLine(Convert.ToInt32(e.Item.Tag));
            }
        }

        //删除画线
        private void barButtonItem33_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void btnF10_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when there is no main goods, unlike OpenWebSit, which falls back to
            // cached rows.
            Goods goods = QuoteGoodsManager.MainGoods;
            if (goods != null)
            {
                OpenGoodF10(goods);
            }
        }

        private void btnF11_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when there is no main goods.
            Goods goods = QuoteGoodsManager.MainGoods;
            if (goods != null)
            {
                OpenGoodF11(goods);
            }
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        private void btnExportDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The export form is shown modally, and Close is called once the dialog returns.
            ExportQuoteFrom f = ExportQuoteManager.OpenExportData();
            f.ShowDialog(this);
            f.Close();
        }

        private void miUserPlateSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            UserManager.ShowCustomPlateDialog(this);
        }

        private void miStaticIndexSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog receives the full path built from the configured directory and file name
            // in settings.
            string savedFilePath = Path.Combine(Settings.Default.ConfigDir, Settings.Default.StaticIndexListFileName);
            UserManager.ShowCustomStaticIndexDialog(this, savedFilePath);
        }

        //行情静态表单打开打开项
        private void quoteStaticBar1_ItemDoubleClick(object sender, EventArgs e)
        {
            // A double-click with nothing selected is ignored; otherwise the selected item is
            // opened through QuoteGoodsManager.
            QuoteGoods selectedItem = quoteStaticBar1.SelectedItem;

            if (selectedItem != null)
            {
                QuoteGoodsManager.Open(selectedItem);
            }
        }

        /// <summary>
        /// Acts only when the active child is a chart. barSubItem4 shows for cycles other than
        /// Minute and Time. VisuCycTool then sets the cycle buttons, and the lines after it
        /// override its bckLine choice: the line toggle shows only for Day and Minute, and the
        /// drawing bar is visible only while that toggle is checked.
        /// </summary>
        private void info_OnChangeMenuStatus(object sender, EventArgs e)
        {
            IQuoteViewOperate temp;
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                temp = (IQuoteViewOperate)ActiveMdiChild;
                if (temp.CurrCycleType != CycleType.Minute && temp.CurrCycleType != CycleType.Time)
                {
                    barSubItem4.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    barSubItem4.Visibility = BarItemVisibility.Never;
                }
                VisuCycTool(temp.CurrCycleType);

                // The int casts compare the same enum values as a direct comparison would.
                if ((int)temp.CurrCycleType == (int)CycleType.Day || temp.CurrCycleType == CycleType.Minute)
                {
                    bckLine.Visibility = BarItemVisibility.Always;

                    if (bckLine.Checked)
                        barDrawLine.Visible = true;
                    else
                        barDrawLine.Visible = false;
                }
                else
                {
                    // For Time and other non-Day cycles, this hides the drawing bar and the line
                    // toggle even when VisuCycTool's default case has just shown the toggle.
                    barDrawLine.Visible = false;
                    bckLine.Visibility = BarItemVisibility.Never;
                }
            }
        }

        private void btnMinuteTikView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate iqv = (IQuoteViewOperate)ActiveMdiChild;
                // The button is set visible before the view switches; InitCycMenu then refreshes
                // the cycle menu from the chart's new state.
                btnMinuteTikView.Visibility = BarItemVisibility.Always;

                iqv.ChangeCycView(MenuItemMessage.分钟);
                InitCycMenu(iqv);
            }
        }

        private void btnKLineView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate iqv = (IQuoteViewOperate)ActiveMdiChild;
                // Switches the active chart to the daily K-line view, then refreshes the cycle
                // menu.
                btnKLineView.Visibility = BarItemVisibility.Always;

                iqv.ChangeCycView(MenuItemMessage.日K线);
                InitCycMenu(iqv);
            }
        }

        private void btnOnLineView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate iqv = (IQuoteViewOperate)ActiveMdiChild;
                // Switches the active chart to the time-sharing view, then refreshes the cycle
                // menu.
                btnOnLineView.Visibility = BarItemVisibility.Always;

                iqv.ChangeCycView(MenuItemMessage.分时);
                InitCycMenu(iqv);
            }
        }

        /// <summary>
        /// 折线，多品种，分时，分钟，各种日K显示控制
        /// </summary>
        /// <param name="cyc"></param>
        private void VisuCycTool(CycleType cyc)
        {
            // Hides the button for the current cycle and shows the other two, so Minute hides
            // btnMinuteTikView and Day hides btnKLineView. The multi-product item shows for all
            // three, and bckLine hides only for Time. Any other cycle touches only bckLine and
            // leaves the other buttons as they were.
            switch (cyc)
            {
                case CycleType.Minute:
                    btnMinuteTikView.Visibility = BarItemVisibility.Never;
                    btnOnLineView.Visibility = BarItemVisibility.Always;
                    btnKLineView.Visibility = BarItemVisibility.Always;
                    bckLine.Visibility = BarItemVisibility.Always;
                    barMutliStock.Visibility = BarItemVisibility.Always;
                    break;
                case CycleType.Time:
                    btnOnLineView.Visibility = BarItemVisibility.Never;
                    btnKLineView.Visibility = BarItemVisibility.Always;
                    btnMinuteTikView.Visibility = BarItemVisibility.Always;
                    bckLine.Visibility = BarItemVisibility.Never;
                    barMutliStock.Visibility = BarItemVisibility.Always;
                    break;
                case CycleType.Day:
                    btnKLineView.Visibility = BarItemVisibility.Never;
                    btnMinuteTikView.Visibility = BarItemVisibility.Always;
                    btnOnLineView.Visibility = BarItemVisibility.Always;
                    bckLine.Visibility = BarItemVisibility.Always;
                    barMutliStock.Visibility = BarItemVisibility.Always;
                    break;
                default:
                    bckLine.Visibility = BarItemVisibility.Always;
                    break;
            }
        }
    }
}
