/*
 * Drives main-window startup and related timers: it builds menus from permission codes and a user
 * menu file, runs one-time manager setup, and opens the configured first page as MDI children.
 * InitModule keeps its menu and manager setup behind initPremission. The flag is set just before
 * the ready event is raised, so only the first call runs those parts. The cache, group-config,
 * theme and options steps run on every call. ShowExtentFirstPage reads the layout and then calls
 * ShowFirstPage, which for a custom first page goes through OpenExtentFrom. OpenExtentFrom calls
 * SetMainGoods before opening any view, because views without their own contract fall back to
 * QuoteGoodsManager.MainGoods. Two timers handle news separately: one shows a small pop-up at the
 * screen corner, the other opens the news manager window once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Security.AccessControl;
using System.Reflection;
using System.Data.Common;
using System.Net.Sockets;
using System.Net.NetworkInformation;

using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars.Docking;
using DevExpress.Utils;
using DevExpress.Utils.Drawing.Animation;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Alerter;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using Zalrilia.Diagnostics;

using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Information;

using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.Cache;
using Resources = Zalrilia.Apis.CommonControl.GlobalResource;
using Zalrilia.Apis.InformationNotify;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.StaticBar;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 设定系统首页功能显示窗体的位置和大小
        /// </summary>
        private void SetLocation()
        {
            // Pairs each open start-page form with the FunctionList entry at the same index and
            // copies that entry's location, width and height onto it. Where either side is null,
            // that form keeps its current bounds.
            for (int i = 0; i < BaseForm.listForms.Count; i++)
            {
                if (SystemFirstPageExtendConfig.FunctionList[i]!=null && BaseForm.listForms[i] != null)
                {
                    BaseForm.listForms[i].Location = SystemFirstPageExtendConfig.FunctionList[i].Location;
                    BaseForm.listForms[i].Width = SystemFirstPageExtendConfig.FunctionList[i].Width;
                    BaseForm.listForms[i].Height = SystemFirstPageExtendConfig.FunctionList[i].Height;
                }
            }
        }

        #region 为了解决保存设计大小和Apply后更改页面再英语语言下的大小错误的临时性处理办法,相应定时器
        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmr_Tick(object sender, EventArgs e)
        {
            // Invoke runs ActionForm on the thread that owns this form, so activation happens on
            // the UI thread whatever thread raised the tick.
            this.Invoke(new MethodInvoker(ActionForm)); 
            // Stopping right after the first tick makes each start of the timer cause exactly one
            // re-activation pass.
            tim.Stop();            
        }
        /// <summary>
        /// 重新显示窗口
        /// </summary>
        private void ActionForm()
        {
            // Forms are activated in list order, so the last form in listForms ends up as the
            // active one.
            foreach (Form form in BaseForm.listForms)
            {
                form.Activate();
            } 
        }
        #endregion

        /// <summary>
        ///  创建定时器连接互联网获取弹出新的消息窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InfromNotifyNew_Tick(object sender, EventArgs e)
        {
            // Any earlier pop-up is closed before a new one is built, so this handler keeps at
            // most one notification form alive.
            if (infrom != null)
            {
                infrom.Close();
            }
            string url = "";
            // A null root falls back to a fixed default address. A non-null root whose text is
            // empty makes the handler return here, before the timer is disabled, so ticks keep
            // arriving and returning.
            if (ApplicationParamater.MyInfromationRoot == null)
            {
                url = "http://news.example/";
            }
            else
            {
                url = ApplicationParamater.MyInfromationRoot.ToString();
            }
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            infrom = new InfromNotifyForm();
            // The timer is off while the page is checked and loaded, and it is switched back on at
            // the end of every path past the empty-root check. A slow load therefore never
            // overlaps another tick of this handler.
            InfromNotifyNew.Enabled = false;//禁用定时器

            // ServicerTime starts at DateTime.MinValue. The first tick replaces it with the
            // server's current time, so the first query never carries MinValue.
            if (ServicerTime == DateTime.MinValue)
            {
                ServicerTime = ApplicationParamater.ServerTimeNow;
            }
            // The root text is joined directly to "newsprop/...", so it must end with a '/'. The
            // time is written with a 24-hour clock; for example, group code 5 at 14:03:09 gives
            // "GroupID=5&NewsTime=" followed by the date and "14:03:09".
            string str = string.Format(url+"newsprop/SPOP.aspx?GroupID={0}&NewsTime={1}", PremissionHelper.UserGroupCode.ToString(), ServicerTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!String.IsNullOrEmpty(str))
            {
                // If IsHasAccess rejects the address, the new form is closed and ServicerTime is
                // left alone, so the next tick asks again with the same NewsTime.
                if (infrom.IsHasAccess(str))
                {
                    int xVal, yVal;
                    // Anchors the pop-up at the bottom-right of the primary screen's working area,
                    // 10 pixels in from the right edge and flush with the bottom. For example,
                    // with a working-area right of 1920 and a form width of 300, x becomes 1610.
                    xVal = Screen.PrimaryScreen.WorkingArea.Right - infrom.Width-10;
                    yVal = Screen.PrimaryScreen.WorkingArea.Bottom - infrom.Height;
                    infrom.Location = new Point(xVal, yVal);
                    try
                    {
                        infrom.SetUrl(str);
                        infrom.BringToFront();
                        infrom.Show();
                        // ServicerTime moves forward only after Show succeeds. If SetUrl or Show
                        // throws, the form is closed, the old time stays, and the same range is
                        // requested on the next tick.
                        ServicerTime = ApplicationParamater.ServerTimeNow;
                    }
                    catch
                    {
                        infrom.Close();
                    }
                        
                }
                else
                {
                    infrom.Close();
                }
                
            }  
            InfromNotifyNew.Enabled = true;//启动定时器
        }

        private void InfromTime_Tick(object sender, EventArgs e)
        {
            // The check item doubles as an "open" flag. It is set once the manager is shown and
            // cleared by ClosedNotify, so a tick opens a window only while no manager is marked
            // open.
            if (!barCkMyfromation.Checked)//如果新闻关闭了则启动新的窗口
            {
                string url = "";
                if (ApplicationParamater.MyInfromationRoot == null)
                {
                    url = "http://news.example/";
                }
                else
                {
                    url = ApplicationParamater.MyInfromationRoot.ToString();
                }
                // With an empty root, the timer is shut off and the check stays cleared, so this
                // handler opens nothing until the timer is enabled again.
                if (string.IsNullOrEmpty(url))
                {
                    barCkMyfromation.Checked = false;
                    InfromTime.Enabled = false;
                    InfromTime.Stop();
                    return;
                }
                // The query carries the user group code and the selected user's login name. The
                // root must end with '/' here as well.
                string strUrl = string.Format(url+"newsprop/Default.aspx?GroupID={0}&LoginName={1}",
                PremissionHelper.UserGroupCode.ToString(),
                Users.UserManager.Users.Selected.UserName);
                // The DefaultPage and ErrorPage settings are taken relative to the startup folder.
                // The default page goes to the constructor, and the error page goes to SetUrl with
                // the query address.
                string defaultPage = Path.Combine(Application.StartupPath, Zalrilia.Apis.Properties.Settings.Default.DefaultPage);
                string errorPage = Path.Combine(Application.StartupPath, Zalrilia.Apis.Properties.Settings.Default.ErrorPage);
                infromManager = new InformManagerFrom(defaultPage);
                infromManager.Icon = ApplicationParamater.NominalInfo.ApplicationIcon;
                infromManager.ShowIcon = true;
                // Removing the handler before adding it keeps exactly one subscription of
                // infromManager_ClosedNotify on this instance.
                infromManager.ClosedNotify -= new EventHandler(infromManager_ClosedNotify);
                infromManager.ClosedNotify += new EventHandler(infromManager_ClosedNotify);
                infromManager.BringToFront();
                // Setting Owner before Show makes the manager an owned window of the main form, so
                // Windows Forms keeps it above the main form and minimizes and closes it with the
                // main form.
                infromManager.Owner = this;
                infromManager.Show();
                // The address is loaded only after the window is shown.
                infromManager.SetUrl(strUrl,errorPage);
                barCkMyfromation.Checked = true;
                // Once a manager is open, this timer is turned off. It stays off until something
                // re-enables it.
                InfromTime.Enabled = false;
                InfromTime.Stop();
            }
        }

        /// <summary>
        /// Clearing the check lets a later InfromTime tick open a fresh manager. The form is closed
        /// only if it exists and is not disposed, so a notification raised after disposal does no
        /// harm.
        /// </summary>
        private void infromManager_ClosedNotify(object sender, EventArgs e)
        {
            barCkMyfromation.Checked = false;
            if (infromManager != null && !infromManager.IsDisposed)
            {
                infromManager.Close();
            }
        }

        /// <summary>
        /// The parts wrapped in !initPremission run only until the flag is set near the end of the
        /// second such block. The cache hang, group config, themes, options refresh and indicator
        /// rebuild run on every call.
        /// </summary>
        private void InitModule()
        {
            if (!initPremission)
            {
                InitQuoteMenu();
                InitModulePremission();
                // Permission codes are found by substring search in ModulePremission. The trailing
                // comma stops a code from matching a longer code that merely begins with the same
                // six digits.
                if (PremissionHelper.ModulePremission.Contains("030009,"))
                {
                    StaticBarManager.Manage(quoteStaticBar1);
                }
                // The condition bar is shown or hidden explicitly either way, so each first-time
                // run sets its visibility from the current permissions.
                if (PremissionHelper.ModulePremission.Contains("030006,"))
                {
                    barConditon.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    barConditon.Visibility = BarItemVisibility.Never;
                }
                if (PremissionHelper.ModulePremission.Contains("026009,"))
                {
                    barCkMyfromation.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    barCkMyfromation.Visibility = BarItemVisibility.Never;
                }
            }

            CacheManager.Hang();
            // The goods-group file is optional. When it is absent, InitNominalGroupConfig is not
            // called and nothing is reported.
            string groupConfigPath = Path.Combine(Zalrilia.Apis.Properties.Settings.Default.ConfigDir, Zalrilia.Apis.Properties.Settings.Default.NominalGoodsGroupFileName);
            if(File.Exists(groupConfigPath))
            {
                GroupConfigManager.InitNominalGroupConfig(groupConfigPath);
            }
            if (!initPremission)
            {
                // LoadUserConfig runs before the steps below that read
                // UserManager.UserConfigDirectory.
                UserManager.LoadUserConfig();

                // The nominal tab is added before CategoryMenuManager.Init, and only when nominal
                // quotes exist.
                if (QuoteCategoryManager.HasNominalQuote)
                {
                    CategoryMenuManager.InitNominalTab();
                }
                CategoryMenuManager.Init();

                // A FinancePrice.ini in the user's folder overwrites the copy in the startup
                // folder. If the user has none, any existing startup copy is left as it is.
                string preferenceFile = Path.Combine(UserManager.UserConfigDirectory, "FinancePrice.ini");
                if (File.Exists(preferenceFile))
                {
                    string targetfile = Path.Combine(Application.StartupPath, "FinancePrice.ini");
                    File.Copy(preferenceFile, targetfile, true);
                }
                // With 029100, the formula folder from settings is created if missing, and a
                // failure there is ignored, before the chart manager is always initialised.
                // Without it, the chart manager is set up only if a "Formula" folder already
                // exists under the startup path.
                if (PremissionHelper.ModulePremission.Contains("029100,"))
                {
                    string smartViewConfigPath = Path.Combine(Application.StartupPath, Zalrilia.Apis.Properties.Settings.Default.FormulaDir);
                    if (!Directory.Exists(smartViewConfigPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(smartViewConfigPath);
                        }
                        catch
                        {
                            
                        }
                    }
                    Zalrilia.Apis.CommonControl.Quote.QuoteChartManager.Init(UserManager.UserConfigDirectory, smartViewConfigPath);
                }
                else
                {
                    string smartViewConfigPath = Path.Combine(Application.StartupPath, "Formula");
                    if (Directory.Exists(smartViewConfigPath))
                    {
                        Zalrilia.Apis.CommonControl.Quote.QuoteChartManager.Init(UserManager.UserConfigDirectory, smartViewConfigPath);
                    }
                }
                
                ExportQuoteManager.Init();
                QuoteScoutOption.Init();
                AddGoodsToViewManager.InitAddGoodsToViewManager();
                // Gives QuoteScontManager a reference to this form. The assignment happens once,
                // during first-time setup.
                QuoteScontManager.MainForm = this;

                if (barMainMenu != null)
                    barMainMenu.Visible = true;
                
                // Because the flag is set before ready is raised, a ready handler that calls
                // InitModule again skips both one-time sections.
                initPremission = true;
                if (this.Events[ready] != null)
                {
                    // Events[ready] looks up the delegate stored under the ready key in the form's
                    // EventHandlerList. DynamicInvoke calls each subscriber with this form and
                    // EventArgs.Empty.
                    this.Events[ready].DynamicInvoke(new object[] { this, EventArgs.Empty });
                }
                // The delegate-start menu item appears only when the trade system path named in
                // the nominal info exists on disk.
                if (File.Exists(ApplicationParamater.NominalInfo.TradeSystemPath))
                {
                    if (miDelegateStart != null)
                        miDelegateStart.Visibility = BarItemVisibility.Always;
                }
                // Lays out the news lane and static bar over the status area. The top edge is the
                // Y of the status container plus 2. When the news bar is visible, the news lane
                // takes that row and the static bar moves down by the news bar's height. For
                // example, with the container at 600 and a news bar height of 24, the lane sits at
                // 602 and the static bar at 626 with height 20.
                ISupportXtraAnimation animationBar = barStatus;
                if (animationBar != null&&animationBar.OwnerControl!=null)
                {
                    Control ctlStatus = animationBar.OwnerControl.Parent;
                    int yVal = ctlStatus.Location.Y+2;
                    if (barNewsRect.Visible)
                    {
                        quoteNewsLane1.Location = new Point(ctlStatus.Location.X, yVal);
                        animationBar = barNewsRect;
                        if (animationBar!=null&&animationBar.OwnerControl != null)
                        {
                            quoteStaticBar1.Height = animationBar.OwnerControl.Height - 4;
                            quoteStaticBar1.Width = ctlStatus.Width;
                            yVal += animationBar.OwnerControl.Height;
                        }  
                    }
                    if (animationBar != null&&animationBar.OwnerControl!=null)
                    {
                        quoteStaticBar1.Location = new Point(ctlStatus.Location.X, yVal);
                        quoteStaticBar1.Height = animationBar.OwnerControl.Height-4;
                        // The width is reduced by 75 pixels scaled by ScaleUI.Y, with the fraction
                        // truncated. A scale of 1.5 gives 112.5, so 112 pixels are taken off.
                        quoteStaticBar1.Width = ctlStatus.Width - (int)(75 * ApplicationParamater.ScaleUI.Y);
                            
                    }
                    
                }
            }
            // These run on every call: the theme file is reloaded, options are reapplied through
            // the change handler with a null sender, and the key indicator is rebuilt.
            InitThemesManager();
            UserManager_UserOptionsChanged(null, EventArgs.Empty);
            KeysWizard.RebuildIndicator();
        }

        private void InitThemesManager()
        {
            // The ConfigDir and MyThemes settings are combined and then placed under the startup
            // folder. If ConfigDir is rooted, Path.Combine keeps it and ignores the startup path.
            // A missing file means no themes are read.
            string ThemesFile = Path.Combine(Zalrilia.Apis.Properties.Settings.Default.ConfigDir, Zalrilia.Apis.Properties.Settings.Default.MyThemes);
            ThemesFile = Path.Combine(Application.StartupPath, ThemesFile);
            if (File.Exists(ThemesFile))
            {
                ThemesManager.ReadThemesByFile(ThemesFile);
            }
     
        }

        /// <summary>
        /// 显示MDI页
        /// </summary>
        private void ShowExtentFirstPage()
        {
            // The start-page layout is the <windows> part of the nominal file (OpenExtentFrom opens it).
            SystemFirstPageExtendConfig.ReadExtendInfromForXmlFile(ApplicationParamater.NominalInfo.NominalFilePath);
            ShowFirstPage();
        }

        /// <summary>
        /// 首页布局
        /// </summary>
        private void miNagvit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reapplies the custom start-page layout that SystemFirstPageExtendConfig currently
            // holds.
            OpenExtentFrom();
        }

        /// <summary>
        /// 设定首页布局方式与打开窗体的类型和窗口的排列方式
        /// </summary>
        private void OpenExtentFrom()
        {
            // Does nothing until a layout has been read. Otherwise quote views are forced to open
            // as tab pages before anything is opened.
            if (SystemFirstPageExtendConfig.FunctionList == null) return;
            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.TabPage;
            // Each show model sets its own MdiLayoutMode value, and a model not listed leaves the
            // mode unchanged. ReplaceIndeedWindow also detaches the tabbed MDI manager and
            // cascades the MDI children.
            switch (SystemFirstPageExtendConfig.ShowModel)//根据要打开的首页窗体类型设置窗口的排列方式
            {
                case FromShowModel.IndependenceWindow:
                    ApplicationOptions.Default.MdiLayoutMode = 4;
                    break;
                case FromShowModel.InsideWindow:
                    ApplicationOptions.Default.MdiLayoutMode = 0;
                    break;      
                case FromShowModel.ReplaceIndeedWindow:
                    xtraTabbedMdiManager1.MdiParent = null;
                    LayoutMdi(MdiLayout.Cascade);
                    ApplicationOptions.Default.MdiLayoutMode = 6;
                    break;               
                case FromShowModel.LeftCenter:
                    ApplicationOptions.Default.MdiLayoutMode = 1;
                    break;  
                case FromShowModel.RightCenter:
                    ApplicationOptions.Default.MdiLayoutMode = 2;
                    break;
            }
            // In ReplaceIndeedWindow mode, the user-custom check item is shown and checked, and
            // the layout item is unchecked.
            if (SystemFirstPageExtendConfig.ShowModel == FromShowModel.ReplaceIndeedWindow)
            {
                barckUserCustom.Visibility = BarItemVisibility.Always;
                barckUserCustom.Checked = true;
                miNagvit.Checked = false;
            }      
            Form firstForm = null;
            QuoteGoods quoteGoods;
            // MainGoods must be chosen before the loop, because the view openers below fall back
            // to it when an entry names no contract.
            SetMainGoods();
            CycleType cycleType = CycleType.Day;
            // Each FunctionList entry is opened in list order. The form it returns is handed to
            // ShowMdi when it is not null.
            foreach (FirstPageFrom from in SystemFirstPageExtendConfig.FunctionList)//循环打开首页窗体
            {
                switch (from.FunName)
                {
                    case FunctionName.Quote://报价表
                        firstForm = null;
                        firstForm = QuoteListManager.OpenQuoteList();
                        break;
                    case FunctionName.Multinomial://多合约
                        firstForm = null;
                        firstForm = OpenMultinoCycViewForm();
                        break;
                    case FunctionName.SmartTechie:
                        firstForm = null;
                        // The entry's own contract is used only when both its exchange and code
                        // are given and FindGoods finds them. Otherwise MainGoods is used.
                        if (!String.IsNullOrEmpty(from.Exchange) && !String.IsNullOrEmpty(from.GoodsCode))
                        {
                            quoteGoods = QuoteCategoryManager.FindGoods(from.Exchange, from.GoodsCode);
                            if (quoteGoods == null) quoteGoods = QuoteGoodsManager.MainGoods;
                        }
                        else
                        {
                            quoteGoods = QuoteGoodsManager.MainGoods;
                        }
                        // The cycle is read before this entry's view is opened. Tick and Week are
                        // applied; Minute and Day open with Day.
                        cycleType = CycleType.Day;
                        switch (from.DefaultCycle)//设置打开页面的周期类型
                        {                  
                            case CycleType.Minute:
                                break;
                            case CycleType.Day:
                                break;
                            case CycleType.Tick:
                                cycleType = CycleType.Tick;
                                break;
                            case CycleType.Week:
                                cycleType = CycleType.Week;
                                break;
                        }                         
                        // The resulting form opens with OnlyViewMode from the layout config.
                        firstForm = QuoteViewManager.Open(quoteGoods, cycleType, null, -1,SystemFirstPageExtendConfig.OnlyViewMode);
                        break;
                    case FunctionName.MyStock://我和股票
                        firstForm = null;
                        firstForm = OpenMulitionStockFrom();
                        break;
                }
                if (firstForm != null)
                {
                    ShowMdi(firstForm);
                }

            }
        }

        /// <summary>
        /// Without MainGoods, rows come from the cache, and the first row's first two columns
        /// (exchange, code) pick the contract with index 0. A null result leaves the contract null
        /// and index -1, and an empty result leaves the contract null with index 0. With MainGoods,
        /// index is the position of the row whose Exchange and SecCode match, for example 2 for the
        /// third row, or -1 if no row matches. The view opens on the Tick cycle.
        /// </summary>
        private Form OpenMulitionStockFrom()
        {
            QuoteGoods selectedGoods = QuoteGoodsManager.MainGoods;
            DataRow[] Rows = null;
            int index = -1;
            if (selectedGoods == null)
            {
                if (Rows == null || Rows.Length == 0)
                {
                    Rows = GetQuoteGoodsDataRowByCaches();
                    if (Rows != null)
                    {
                        if (Rows.Length > 0)
                        {
                            selectedGoods = QuoteCategoryManager.FindGoods(Rows[0].ItemArray[0].ToString(), Rows[0].ItemArray[1].ToString());
                        }
                        index = 0;
                    }
                }
            }
            else if (Rows == null || Rows.Length == 0)
            {
                Rows = QuoteCategoryManager.SelectGoodsSortRow(selectedGoods);
                DataRow row;
                for (int i = 0; i < Rows.Length; i++)
                {
                    row = Rows[i];
                    if (row["Exchange"].ToString() == selectedGoods.ExchangeCode && row["SecCode"].ToString() == selectedGoods.GoodsCode)
                    {
                        index = i;
                        break;
                    }
                }
            }
            QuoteGoodsEventArgs e = new QuoteGoodsEventArgs(selectedGoods, Rows, index);
            Form form = null;
            form = Zalrilia.Apis.MultinomialCycView.CycViewManager.OpenMultionStockView(e,CycleType.Tick);
            return form;
        }

        /// <summary>
        /// Chooses the contract, rows and index the same way as OpenMulitionStockFrom, except that
        /// the rows come from SelectGoodsExchangeRow. The result opens the multi-cycle view, which
        /// is given no cycle argument.
        /// </summary>
        private Form OpenMultinoCycViewForm()
        {
            QuoteGoods selectedGoods = QuoteGoodsManager.MainGoods;
            DataRow[] Rows = null;
            int index = -1;
            if (selectedGoods == null)
            {
                if (Rows == null || Rows.Length == 0)
                {
                    Rows = GetQuoteGoodsDataRowByCaches();
                    if (Rows != null)
                    {
                        if (Rows.Length > 0)
                        {
                            selectedGoods = QuoteCategoryManager.FindGoods(Rows[0].ItemArray[0].ToString(), Rows[0].ItemArray[1].ToString());
                        }
                        index = 0;
                    }
                }
            }
            else if (Rows == null || Rows.Length == 0)
            {
                Rows = QuoteCategoryManager.SelectGoodsExchangeRow(selectedGoods);
                DataRow row;
                for (int i = 0; i < Rows.Length; i++)
                {
                    row = Rows[i];
                    if (row["Exchange"].ToString() == selectedGoods.ExchangeCode && row["SecCode"].ToString() == selectedGoods.GoodsCode)
                    {
                        index = i;
                        break;
                    }
                }
            }
            Form form = null;
            QuoteGoodsEventArgs e=new QuoteGoodsEventArgs(selectedGoods, Rows, index);
            form = Zalrilia.Apis.MultinomialCycView.CycViewManager.OpenMultionCycView(e);
            return form;
        }

        private void SetMainGoods()
        {
            QuoteGoods selectedGoods;
            DataRow[] dataRows;
            // With a nominal quote server that has a filter expression, cached goods matching that
            // expression are taken, sorted by seccode. An empty expression or an empty result
            // falls back to the rows chosen by FirstOpenExpression.
            if (CommBiz.LinkerManager.IsExistNominalQuote())
            {
                string strExpression = CommBiz.LinkerManager.GetExpressionByServerType(ServerType.NominalQuote);
                if (!string.IsNullOrEmpty(strExpression))
                {
                    dataRows = Caches.Select(MemoryCacheType.Goods, strExpression, "seccode asc");
                    if (dataRows.Length <= 0)
                    {
                        dataRows = QuoteCategoryManager.SelectGoodsRow(PremissionHelper.FirstOpenExpression, true);
                    }
                }
                else
                {
                    dataRows = QuoteCategoryManager.SelectGoodsRow(PremissionHelper.FirstOpenExpression, true);
                }
            }
            else
            {
                dataRows = QuoteCategoryManager.SelectGoodsRow(PremissionHelper.FirstOpenExpression, true);
            }
            // No rows from any source hands the choice to SetAStockMainGoods.
            if (dataRows.Length == 0)//如果系统配置里默认选择的期货合约为空时则设定一个股票的合约代码值
            {
                SetAStockMainGoods();
                return;
            }
            // The first row's first two columns are read as exchange and code. If FindGoods
            // returns null, MainGoods keeps its previous value.
            selectedGoods = QuoteCategoryManager.FindGoods(dataRows[0].ItemArray[0].ToString(), dataRows[0].ItemArray[1].ToString());
            if (selectedGoods != null)
            {
                QuoteGoodsManager.MainGoods = selectedGoods;
            }
            
        }

        /// <summary>
        /// 设定默认为股票的主需要显示的合约代码
        /// </summary>
        private void SetAStockMainGoods()
        {
            QuoteGoods selectedGoods;
            // Picks the lowest seccode among cached goods with Sort=1. If there are none, or
            // FindGoods fails, MainGoods is left unchanged.
            DataRow[] datarow = Caches.Select(MemoryCacheType.Goods, "Sort=1", "seccode asc");
            if (datarow.Length > 0)
            {
                selectedGoods = QuoteCategoryManager.FindGoods(datarow[0].ItemArray[0].ToString(), datarow[0].ItemArray[1].ToString());
                if (selectedGoods != null)
                {
                    QuoteGoodsManager.MainGoods = selectedGoods;
                }
            }
        }
        
        /// <summary>
        /// 显示配置窗口类型
        /// </summary>
        private void ShowFirstPage()
        {
            Form form = null;
            // In WebSite mode, a quote list for the NominalExchangeAbbr plate is shown first when
            // that abbreviation is set, and the web site form is shown after it. In Custom mode,
            // OpenExtentFrom shows its own forms, so form stays null here.
            switch (ApplicationParamater.NominalInfo.FirstPage)
            {
                case NominalFirstPage.WebSite:
                    form = InfoManager.OpenWebSite(ApplicationParamater.NominalInfo.WebSite);
                    if (!String.IsNullOrEmpty(QuoteCategoryManager.NominalExchangeAbbr))
                    {
                        QuoteListForm qf = QuoteListManager.OpenQuoteListByPlateName(QuoteCategoryManager.NominalExchangeAbbr);
                        if (qf != null)
                        {
                            ShowMdi(qf);
                        }
                    }
                    break;
                case NominalFirstPage.Nagetive:
                    form = InfoManager.OpenNagetive();
                    break;
                case NominalFirstPage.QuoteList:
                    form = QuoteListManager.OpenQuoteList();
                    break;
                case NominalFirstPage.Custom:
                    OpenExtentFrom();
                    break;
            }
            if (form != null)
            {
                ShowMdi(form);
            }
        }

        /// <summary>
        /// Builds the category menu first, then one menu for each fixed code from 021 to 030 under
        /// its menu item, and finally the user extension menu.
        /// </summary>
        private void InitQuoteMenu()
        {
            InitQuoteCategoryMenu();
            InitQuoteMenu("021", miHCate);
            InitQuoteMenu("022", miDCate);
            InitQuoteMenu("023", miGold);
            InitQuoteMenu("024", miForex);
            InitQuoteMenu("025", miStockIndexFutures);
            InitQuoteMenu("026", miForexFutures);
            InitQuoteMenu("027", miGoldFutures);
            InitQuoteMenu("028", miMetalFutures);
            InitQuoteMenu("029", miAgriculturalFutures);
            InitQuoteMenu("030", miEnergyChemicalFutures);
            InitUserExtentMenu();
        }

        /// <summary>
        /// 自定义菜单事件单击处理函数
        /// </summary>
        private void miCustomConfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            string action = "";
            if (e.Item.Description.Contains("tencent"))
            {
                string[] strCustom = e.Item.Description.Split(new char[] { '*' });
                if (strCustom.Length > 1)
                {
                    action = string.Format("tencent://message/?uin={0}&Site=POPO&Menu=yes", strCustom[1]);
                }
            }
            else
            {
                action = e.Item.Description;
            }
            if (string.IsNullOrEmpty(action))
            {
                return;
            }
            try
            {
                // An http or https action opens in the default browser when the item's data has
                // IsBrowserOpen set, and otherwise opens inside the app as an OutWebSite MDI page.
                // Any other action is handed to Process.Start. All exceptions are swallowed.
                if (action.Contains("http:") || action.Contains("https:"))
                {
                    UserCustomMenuDate userCustomMenuDate = e.Item.Tag as UserCustomMenuDate;
                    if (userCustomMenuDate.IsBrowserOpen)
                    {
                        System.Diagnostics.Process.Start(action);
                    }
                    else
                    {
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.OutWebSite,action));
                    }
                }
                else
                {
                    System.Diagnostics.Process.Start(action);
                }
            }
            catch
            {
   
            }
        }

        /// <summary>
        /// 初始化用户扩展菜单添加到系统菜单
        /// </summary>
        private void InitUserExtentMenu()
        {
            // The file path is built like the themes path. A missing file hides the custom menu,
            // while an empty entry list returns without changing its visibility.
            string extentPath = Path.Combine(Zalrilia.Apis.Properties.Settings.Default.ConfigDir, Zalrilia.Apis.Properties.Settings.Default.MenuExtent);
            extentPath = Path.Combine(Application.StartupPath, extentPath);
            if (File.Exists(extentPath))
            {
                UserCustomConfig userCustomConfig = new UserCustomConfig();
                userCustomConfig.ReadMenuExtentFile(extentPath);
                if (userCustomConfig.UserCustomMenu.Count == 0) return;
                // Only the first top-level entry is used. Its Visible flag hides or shows the
                // whole menu, its Name and Action become the menu caption and description, and its
                // children become the menu items.
                if (!userCustomConfig.UserCustomMenu[0].Visible)
                {
                    miCustomConfig.Visibility = BarItemVisibility.Never;
                    return;
                }
                else
                    miCustomConfig.Visibility = BarItemVisibility.Always;
                miCustomConfig.Caption = userCustomConfig.UserCustomMenu[0].Name;
                miCustomConfig.Description = userCustomConfig.UserCustomMenu[0].Action;
                foreach (UserCustomMenuDate menudate in userCustomConfig.UserCustomMenu[0].lstSubCateMenuData)
                {
                    // An entry with no children becomes a clickable button carrying its data in
                    // Tag and its icon when there is one. An entry with children becomes a submenu
                    // without a click handler or icon, filled by AddUserExtentToMenu.
                    if (menudate.lstSubCateMenuData.Count == 0)
                    {
                        BarButtonItem customItem = new BarButtonItem();
                        customItem.Caption = menudate.Name;
                        customItem.Description = menudate.Action;
                        customItem.Tag = menudate;//设置菜单的图标对应用户菜单的数据信息类
                        if (menudate.image != null)
                        {
                            customItem.Glyph = menudate.image.ToBitmap();//将图片的字符串转换成图片对象显示在菜单上
                        }
                        if (menudate.Visible)
                        {
                            customItem.Visibility = BarItemVisibility.Always;
                        }
                        else
                        {
                            customItem.Visibility = BarItemVisibility.Never;
                        }
                        customItem.ItemClick += new ItemClickEventHandler(miCustomConfig_ItemClick);
                        miCustomConfig.AddItem(customItem);                        
                    }
                    else
                    {
                        BarSubItem subItem = new BarSubItem();
                        subItem.Caption = menudate.Name;
                        subItem.Description = menudate.Action;
                        if (menudate.Visible)
                        {
                            subItem.Visibility = BarItemVisibility.Always;
                        }
                        else
                        {
                            subItem.Visibility = BarItemVisibility.Never;
                        }
                        miCustomConfig.AddItem(subItem);
                        AddUserExtentToMenu(subItem, menudate);
                    }
                }
            }
            else
            {
                miCustomConfig.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// 添加用户自定义菜单
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="usercustom"></param>
        private void AddUserExtentToMenu(BarSubItem menu, UserCustomMenuDate usercustom)
        {
            // Mirrors the top-level loop recursively, so the menu depth follows the nesting in the
            // file. A null menu or null entry ends that branch.
            if (menu == null) return;
            if (usercustom == null) return;
            foreach (UserCustomMenuDate son in usercustom.lstSubCateMenuData)
            {
                if (son.lstSubCateMenuData.Count == 0)
                {
                    BarButtonItem sonmenu = new BarButtonItem();
                    sonmenu.Caption = son.Name;
                    sonmenu.Description = son.Action;
                    sonmenu.Tag = son;
                    if (son.Visible)
                    {
                        sonmenu.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        sonmenu.Visibility = BarItemVisibility.Never;
                    }
                    if (son.image != null)
                    {
                        sonmenu.Glyph = son.image.ToBitmap();
                    }
                    sonmenu.ItemClick += new ItemClickEventHandler(miCustomConfig_ItemClick);
                    menu.AddItem(sonmenu);
                }
                else
                {
                    BarSubItem sonsubmenu = new BarSubItem();
                    sonsubmenu.Caption = son.Name;
                    sonsubmenu.Description = son.Action;
                    if (son.Visible)
                    {
                        sonsubmenu.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        sonsubmenu.Visibility = BarItemVisibility.Never;
                    }
                    menu.AddItem(sonsubmenu);
                    AddUserExtentToMenu(sonsubmenu, son);
                }
            }
        }

        /// <summary>
        /// 读取F10打开的rui，为程序用到的情况做预留
        /// </summary>
        private void ReadUriFormat()
        {
            // Reads the text of configuration/F10Uri in Config\Nominal.config. Setting XmlResolver
            // to null stops the loader from fetching external resources the file refers to. A load
            // error or a missing element throws inside the try, and CustomF10UriFormatStr then
            // keeps its previous value.
            string configPath= Path.Combine(Application.StartupPath, "Config\\Nominal.config");
            if (File.Exists(configPath))
            {
                System.Xml.XmlDocument doc=new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.Load(configPath);
                    System.Xml.XmlNode node= doc["configuration"]["F10Uri"];
                    CustomF10UriFormatStr = node.InnerText;
                }
                catch
                {
                    
                }
            }
        }
    }
}
