using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.InformationNotify;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.Windows
{
    /// <summary>
    /// 主窗体：构造、状态字段与事件的注册/注销
    /// </summary>
    public partial class MainForm
    {
        // the key of the Ready event in Events; raised once by InitModule when the modules are loaded
        private static readonly object ready = new object();

        private ConditionVigilanceForm ConditionVigilance;
        private ReLoginFrom fr;
        private QuoteLinkOutTimeForm from;
        private InfromNotifyForm infrom;
        private InformManagerFrom infromManager;
        private Timer InfromTime, InfromNotifyNew;
        private string CustomF10UriFormatStr;
        // true while the windows are shown (the global hot key hides and shows them)
        private bool Flage = true;
        // true while the central server link is up; otherwise hovering the status item offers the re-login
        private bool IsEnadble = true;
        private bool initPremission;
        private DateTime ServicerTime;
        private CacheType m_CurrentCache;
        private Image printImage;

        /// <summary>Raised once the modules and menus are loaded (after the cache).</summary>
        public event EventHandler Ready
        {
            add { Events.AddHandler(ready, value); }
            remove { Events.RemoveHandler(ready, value); }
        }

        public MainForm()
        {
            InitializeComponent();
            Text = ApplicationParamater.NominalInfo.MainFormText;
            if (ApplicationParamater.NominalInfo.ApplicationIcon != null)
            {
                Icon = ApplicationParamater.NominalInfo.ApplicationIcon;
                notifyIcon1.Icon = Icon;
            }
            CacheManager.ProgressChanged += CacheManager_Progress;
            UserManager.UserOptionsChanged += UserManager_UserOptionsChanged;
            LinkerManager.NetEvents += LinkerManager_NetEvents;
            QuoteGoodsManager.GoodsOpen += QuoteGoodsManager_GoodsOpen;
            QuoteGoodsManager.AHGoodsOpen += QuoteGoodsManager_AHGoodsOpen;
            NewsManager.OpenUrl += NewsManager_OpenUrl;
        }

        private void UnregistEvents()
        {
            CacheManager.ProgressChanged -= CacheManager_Progress;
            UserManager.UserOptionsChanged -= UserManager_UserOptionsChanged;
            LinkerManager.NetEvents -= LinkerManager_NetEvents;
            QuoteGoodsManager.GoodsOpen -= QuoteGoodsManager_GoodsOpen;
            QuoteGoodsManager.AHGoodsOpen -= QuoteGoodsManager_AHGoodsOpen;
            NewsManager.OpenUrl -= NewsManager_OpenUrl;
            QuoteScoutOption.AlarmEvent -= QuoteScoutOption_AlarmEvent;
            QuoteScoutOption.PlayNotify -= QuoteScoutOption_PlayNotify;
            if (InfromTime != null) InfromTime.Dispose();
            if (InfromNotifyNew != null) InfromNotifyNew.Dispose();
        }

        // A goods, an AH pair or a news line opened anywhere (quote lists, the status bar, F3/F4/F7, the news
        // lane) is shown here.
        private void QuoteGoodsManager_GoodsOpen(object sender, QuoteGoodsEventArgs e)
        {
            ShowMdi(QuoteViewManager.Open(e.Goods, e.Cycle, e.GoodsList, e.GoodsIndex));
        }

        private void QuoteGoodsManager_AHGoodsOpen(object sender, AHQuoteGoodsEventArgs e)
        {
            // The AB balance form raises this too; its pairs hold a B share where the AH pairs hold an H share.
            if (e.Goods.HGoods != null && e.Goods.HGoods.Sort == GoodsType.AB)
                ShowMdi(PlusManager.OpenABQuoteView(e.Goods, e.GoodsList, e.GoodsIndex));
            else
                ShowMdi(PlusManager.OpenQuoteView(e.Goods, e.GoodsList, e.GoodsIndex));
        }

        private void NewsManager_OpenUrl(object sender, UriEventArgs e)
        {
            ShowMdi(InfoManager.OpenWebSite(e.Uri));
        }

        // The central link going down or up decides what hovering the status item offers.
        private void LinkerManager_NetEvents(object sender, ClientNetEventArgs e)
        {
            if (e.ServerInfo != null && e.ServerInfo.ServerType == ServerType.Center)
            {
                IsEnadble = e.ClientNetState == ClientNetState.已连接;
            }
        }

        /// <summary>
        /// Applies the user's options to the window: tool bars (dock and visibility), status bar,
        /// news bar, chart open mode, multi-stock count and MDI layout.
        /// </summary>
        private void UserManager_UserOptionsChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(UserManager_UserOptionsChanged), sender, e);
                return;
            }
            ApplicationOptions options = ApplicationOptions.Default;
            foreach (Bar bar in new Bar[] { barQuoteListOperator, barQuoteView, barWebBrowser, barQuoteDetail, barMulitView })
            {
                bar.DockStyle = options.ToolBarMode;
            }
            chkTools.Checked = options.ToolBarVisible;
            SetToolBarVisible(options.ToolBarVisible);
            chkStatusBar.Checked = options.StatusBarVisible;
            miNewsBar.Checked = options.NewsBarVisible;
            // The news bar handler also starts or stops the news lane, so it runs even when the check does not change.
            if (barNewsRolling.Checked == options.NewsBarVisible)
                barNewsRolling_CheckedChanged(barNewsRolling, null);
            else
                barNewsRolling.Checked = options.NewsBarVisible;
            miNewWindowsOpen.Checked = options.QuoteView.OpenMode == QuoteViewOpenMode.NewForm;
            barFourStock.Checked = options.QuoteView.ViewCount == ViewCount.Four;
            barSixStock.Checked = options.QuoteView.ViewCount == ViewCount.Six;
            barNineStock.Checked = options.QuoteView.ViewCount == ViewCount.Nine;
            chkBlack2White.Checked = ControlParamater.Black2White;
            // MdiLayoutMode: 0 cascade, 1 tile horizontal, 2 tile vertical, 4 tabs, 6 the start-page layout
            switch (options.MdiLayoutMode)
            {
                case 0: miCarry_ItemClick(miCarry, null); break;
                case 1: barCheckItem18.Checked = true; barCheckItem18_ItemClick(barCheckItem18, null); break;
                case 2: barCheckItem19.Checked = true; barCheckItem19_ItemClick(barCheckItem19, null); break;
                case 6: barckUserCustom.Checked = true; break;
                default: barCheckItem20.Checked = true; barCheckItem20_ItemClick(barCheckItem20, null); break;
            }
        }
    }
}
