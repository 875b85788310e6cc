using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Windows
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private BarManager barManager1;
        private BarDockControl barDockControlTop, barDockControlBottom, barDockControlLeft, barDockControlRight;
        private Bar barMainMenu, barStatus, barNewsRect, barDrawLine, barQuoteView, barQuoteListOperator, barWebBrowser, barQuoteDetail, barMulitView, barPrint;
        private BarSubItem miSystem, miQuote, miAnalyse, miInfo, miWebSites, miWindow, miHelp, miToolBarPosition, miCustomConfig,
            miHCate, miDCate, miGold, miForex, miStockIndexFutures, miForexFutures, miGoldFutures, miMetalFutures, miAgriculturalFutures, miEnergyChemicalFutures,
            barSubItem2, barSubItem4, miOpenFontStyle;
        private BarButtonItem barButtonItem1, barButtonItem2, barButtonItem3, barButtonItem4, barButtonItem5, barButtonItem6, barButtonItem7, barButtonItem8,
            barButtonItem9, barButtonItem10, barButtonItem11, barButtonItem12, barButtonItem13, barButtonItem14, barButtonItem15, barButtonItem16,
            barButtonItem17, barButtonItem18, barButtonItem19, barButtonItem20, barButtonItem21, barButtonItem22, barButtonItem23, barButtonItem24,
            barButtonItem25, barButtonItem26, barButtonItem27, barButtonItem28, barButtonItem29, barButtonItem30, barButtonItem31, barButtonItem32,
            barButtonItem33, barButtonItem35, barButtonItem56, barButtonItem57, barButtonItem58, barButtonItem59, barButtonItem60, barButtonItem61,
            barButtonItem80, barButtonItem83,
            barConditon, barMutliStock, barNewAppraise, barNewDataCenter, barNewF10, bbiSystemNotice, btnKLineView, btnMinuteTikView, btnOnLineView,
            miDelegateStart, miGoBack, miGoForword, miRefrush, barABFS, barABYJ, barAHFS, barAHYJ, barArtAnalyse, barHKStockDataDistll, barInvestLog,
            barMainWatch, barMultiStockMinuteTik, barMutiStockKLine, barNextPage, barPreviousPage, barRadar, barlistOpenMutilStock, btAddGoods,
            btnConditSelecedHK, btnDomesticDistll, btnExportDate, btnExportFJ, btnF10, btnF11, btnNewColligate, btnQueryCCBC, btnQueryDerivatives,
            mCounter, mQuoteExport, mQuoteOptional, miAddoptional, miCarry, miCheckUpdate, miClose, miCompanySite, miMoveChart, miOption,
            miPlateGoodsSetup, miPrint2File, miPrintPreview, miQuoteDetailNextPage, miQuoteDetailPrevPage, miQuoteListFirstPage, miQuoteListLastPage,
            miQuoteListNextPage, miQuoteListNext, miQuoteListPrevPage, miQuoteListPrev, miQuoteRelevance, miStaticIndexSetup, miToolRelevance,
            miUserPlateSetup, mi_QuoteRelevance, mrelatingPrice, QuoteMinuteTikView, miCloseMdiChild,
            barDrawStraight, barDrawGolden, barDrawPercent, barDrawRightAngle, barToolTop, barToolBottom, barToolLeft, barToolRight,
            barMutiCycTime, barMutiCycMinute, barMutiCycDay, barMutiCycWeek, barMutiCycMonth;
        private BarCheckItem bckLine, barCheckItem1, barCheckItem2, barCheckItem3, barCheckItem4, barCheckItem5, barCheckItem18, barCheckItem19, barCheckItem20,
            barCkMyfromation, barckUserCustom, barFourStock, barSixStock, barNineStock, barNewsRolling, chkBlack2White, chkStatusBar, chkTools,
            miNagvit, miNewWindowsOpen, miNewsBar, miSetDrawLeft, miSetDrawTop, MiSetDrawRight, miSetDrawInit, miSetDrawBottom;
        private BarStaticItem miUserName, miOperateState;
        private BarEditItem miMarquee, miFontStyleChanger;
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1, contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem miCurrClose, miCloseRest, miResumeMainForm;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Timer timer2, tim;
        private QuoteStaticBar quoteStaticBar1;
        private RollingNewsBar quoteNewsLane1;

        // Creates an item of the bar manager; the designer's per-item Name/Caption/Id/Tag lines.
        private T Item<T>(T item, string name, string caption, object tag = null) where T : BarItem
        {
            item.Name = name;
            item.Caption = caption;
            item.Tag = tag;
            item.Id = barManager1.MaxItemId++;
            barManager1.Items.Add(item);
            return item;
        }

        private BarButtonItem Btn(string name, string caption, ItemClickEventHandler click, object tag = null)
        {
            BarButtonItem item = Item(new BarButtonItem(), name, caption, tag);
            if (click != null) item.ItemClick += click;
            return item;
        }

        private BarCheckItem Chk(string name, string caption, ItemClickEventHandler checkedChanged, ItemClickEventHandler click = null, object tag = null, int group = 0, bool isChecked = false)
        {
            BarCheckItem item = Item(new BarCheckItem(), name, caption, tag);
            item.GroupIndex = group;
            item.Checked = isChecked;
            if (checkedChanged != null) item.CheckedChanged += checkedChanged;
            if (click != null) item.ItemClick += click;
            return item;
        }

        // Links of a bar or sub menu; a null entry starts a new group with the next item.
        private static void Links(LinksInfo links, params BarItem[] items)
        {
            var infos = new System.Collections.Generic.List<LinkPersistInfo>();
            bool group = false;
            foreach (BarItem i in items)
            {
                if (i == null) { group = true; continue; }
                infos.Add(new LinkPersistInfo(i, group));
                group = false;
            }
            links.AddRange(infos);
        }

        private static Bar NewBar(string name, string text, BarDockStyle dock, int row, bool visible)
        {
            Bar bar = new Bar { BarName = name, Text = text, DockStyle = dock, DockRow = row };
            bar.Visible = visible;
            return bar;
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemMarqueeProgressBar1 = new RepositoryItemMarqueeProgressBar();
            this.repositoryItemRadioGroup1 = new RepositoryItemRadioGroup();
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCurrClose = new System.Windows.Forms.ToolStripMenuItem();
            this.miCloseRest = new System.Windows.Forms.ToolStripMenuItem();
            this.miResumeMainForm = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.tim = new System.Windows.Forms.Timer(this.components);
            this.quoteStaticBar1 = new QuoteStaticBar();
            this.quoteNewsLane1 = new RollingNewsBar();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1: barConditon shows image 2 while alarms are off and 3 while they run
            // 
            for (int i = 0; i < 4; i++)
                this.imageList1.Images.Add(global::Zalrilia.Apis.Properties.Resources.Blank);
            // 
            // repositoryItemRadioGroup1 (quote list font style)
            // 
            this.repositoryItemRadioGroup1.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem((int)QuoteGridFontStyle.Small, "小字体"),
                new RadioGroupItem((int)QuoteGridFontStyle.Normal, "中字体"),
                new RadioGroupItem((int)QuoteGridFontStyle.Big, "大字体")});
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            this.repositoryItemRadioGroup1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemRadioGroup1_EditValueChanging);
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            // 
            // 系统
            // 
            this.barButtonItem3 = Btn("barButtonItem3", "修改密码", this.barButtonItem3_ItemClick);
            this.miOption = Btn("miOption", "系统设置", this.miOption_ItemClick);
            this.miUserPlateSetup = Btn("miUserPlateSetup", "自定义板块", this.miUserPlateSetup_ItemClick);
            this.miPlateGoodsSetup = Btn("miPlateGoodsSetup", "板块设置", this.miPlateGoodsSetup_ItemClick);
            this.miStaticIndexSetup = Btn("miStaticIndexSetup", "状态栏指数设置", this.miStaticIndexSetup_ItemClick);
            this.miNewWindowsOpen = Chk("miNewWindowsOpen", "图表在新窗口打开", null, this.miNewWindowsOpen_ItemClick);
            this.miPrint2File = Btn("miPrint2File", "打印到文件", this.miPrint2File_ItemClick);
            this.miPrintPreview = Btn("miPrintPreview", "打印预览", this.miPrintPreview_ItemClick);
            this.barButtonItem80 = Btn("barButtonItem80", "打印工具栏", this.barButtonItem80_ItemClick);
            this.barCheckItem5 = Chk("barCheckItem5", "图文打印", this.barCheckItem5_CheckedChanged);
            this.chkBlack2White = Chk("chkBlack2White", "黑白打印", this.chkBlack2White_CheckedChanged);
            this.btAddGoods = Btn("btAddGoods", "添加商品管理", this.btAddGoods_ItemClick);
            this.barInvestLog = Btn("barInvestLog", "投资日志管理", this.barInvestLog_ItemClick);
            this.miDelegateStart = Btn("miDelegateStart", "启动交易程序", this.miDelegateStart_ItemClick);
            this.miDelegateStart.Visibility = BarItemVisibility.Never;
            this.mCounter = Btn("mCounter", "计算器", this.mCounter_ItemClick);
            this.miClose = Btn("miClose", "退出", this.miClose_ItemClick);
            this.miSystem = Item(new BarSubItem(), "miSystem", "系统(&S)");
            // 
            // 行情: the market menus "021".."030" are filled at run time from the user's quote permission
            // 
            this.barButtonItem1 = Btn("barButtonItem1", "自选报价", this.barButtonItem1_ItemClick);
            this.barButtonItem2 = Btn("barButtonItem2", "首页导航", this.barButtonItem2_ItemClick);
            this.miHCate = Item(new BarSubItem(), "miHCate", "港股");
            this.miDCate = Item(new BarSubItem(), "miDCate", "沪深");
            this.miGold = Item(new BarSubItem(), "miGold", "黄金");
            this.miForex = Item(new BarSubItem(), "miForex", "外汇");
            this.miStockIndexFutures = Item(new BarSubItem(), "miStockIndexFutures", "股指期货");
            this.miForexFutures = Item(new BarSubItem(), "miForexFutures", "外汇期货");
            this.miGoldFutures = Item(new BarSubItem(), "miGoldFutures", "黄金期货");
            this.miMetalFutures = Item(new BarSubItem(), "miMetalFutures", "金属期货");
            this.miAgriculturalFutures = Item(new BarSubItem(), "miAgriculturalFutures", "农产品期货");
            this.miEnergyChemicalFutures = Item(new BarSubItem(), "miEnergyChemicalFutures", "能源化工期货");
            this.barButtonItem6 = Btn("barButtonItem6", "打开分时", this.barButtonItem6_ItemClick);
            this.barButtonItem7 = Btn("barButtonItem7", "打开分钟", this.barButtonItem7_ItemClick);
            this.barButtonItem8 = Btn("barButtonItem8", "打开日K线", this.barButtonItem8_ItemClick);
            this.barButtonItem9 = Btn("barButtonItem9", "即时成交", this.barButtonItem9_ItemClick);
            this.barButtonItem10 = Btn("barButtonItem10", "一档行情", this.barButtonItem10_ItemClick);
            this.barButtonItem11 = Btn("barButtonItem11", "多周期图", this.barButtonItem11_ItemClick);
            this.barButtonItem12 = Btn("barButtonItem12", "多股同列", this.barButtonItem12_ItemClick);
            this.mi_QuoteRelevance = Btn("mi_QuoteRelevance", "相关品种", this.mi_QuoteRelevance_ItemClick);
            this.barAHYJ = Btn("barAHYJ", "AH股溢折价", this.barAHYJ_ItemClick, "021003");
            this.barAHFS = Btn("barAHFS", "AH股行情列表", this.barAHFS_ItemClick, "021003");
            this.barABYJ = Btn("barABYJ", "AB股溢折价", this.barABYJ_ItemClick, "022003");
            this.barABFS = Btn("barABFS", "AB股行情列表", this.barABFS_ItemClick, "022003");
            this.miQuote = Item(new BarSubItem(), "miQuote", "行情(&Q)");
            // 
            // 分析
            // 
            this.barButtonItem59 = Btn("barButtonItem59", "公式管理器", this.barButtonItem59_ItemClick, "029100");
            this.barButtonItem32 = Btn("barButtonItem32", "公式编辑平台", this.barButtonItem32_ItemClick, "029100");
            this.barConditon = Btn("barConditon", "条件预警", this.barConditon_ItemClick);
            this.barConditon.ImageIndex = 2;
            this.barRadar = Btn("barRadar", "行情小飞机", this.barRadar_ItemClick);
            this.barMainWatch = Btn("barMainWatch", "主力盯盘", this.barMainWatch_ItemClick);
            this.btnConditSelecedHK = Btn("btnConditSelecedHK", "条件选股", this.btnConditSelecedHK_ItemClick, "030001");
            this.btnQueryCCBC = Btn("btnQueryCCBC", "牛熊证查询", this.btnQueryCCBC_ItemClick, "030002");
            this.btnQueryDerivatives = Btn("btnQueryDerivatives", "衍生证查询", this.btnQueryDerivatives_ItemClick, "030003");
            this.btnDomesticDistll = Btn("btnDomesticDistll", "国内数据提取", this.btnDomesticDistll_ItemClick, "030016");
            this.barHKStockDataDistll = Btn("barHKStockDataDistll", "港股数据提取", this.barHKStockDataDistll_ItemClick, "030017");
            this.btnExportDate = Btn("btnExportDate", "导出数据", this.btnExportDate_ItemClick);
            this.miAnalyse = Item(new BarSubItem(), "miAnalyse", "分析(&A)");
            // 
            // 资讯
            // 
            this.btnF10 = Btn("btnF10", "F10资料", this.btnF10_ItemClick);
            this.btnF11 = Btn("btnF11", "F11资料", this.btnF11_ItemClick);
            this.barButtonItem60 = Btn("barButtonItem60", "F10简明版", this.barButtonItem60_ItemClick);
            this.barButtonItem61 = Btn("barButtonItem61", "F11投资建议", this.barButtonItem61_ItemClick);
            this.barButtonItem26 = Btn("barButtonItem26", "港股财经日历", this.barButtonItem26_ItemClick);
            this.barButtonItem27 = Btn("barButtonItem27", "欧美财经日历", this.barButtonItem27_ItemClick);
            this.barButtonItem25 = Btn("barButtonItem25", "A股交易委托", this.barButtonItem25_ItemClick);
            this.barButtonItem28 = Btn("barButtonItem28", "港股交易委托", this.barButtonItem28_ItemClick);
            this.barButtonItem5 = Btn("barButtonItem5", "行情中心", this.barButtonItem5_ItemClick);
            this.barButtonItem13 = Btn("barButtonItem13", "开仓", this.barButtonItem13_ItemClick);
            this.barButtonItem14 = Btn("barButtonItem14", "数据中心", this.barButtonItem14_ItemClick);
            this.barButtonItem15 = Btn("barButtonItem15", "委托单", this.barButtonItem15_ItemClick);
            this.barButtonItem16 = Btn("barButtonItem16", "消息", this.barButtonItem16_ItemClick);
            this.barButtonItem17 = Btn("barButtonItem17", "委托报告", this.barButtonItem17_ItemClick);
            this.btnNewColligate = Btn("btnNewColligate", "综合资讯", this.btnNewColligate_ItemClick);
            this.barButtonItem18 = Btn("barButtonItem18", "网站导航", this.barButtonItem18_ItemClick);
            this.barButtonItem19 = Btn("barButtonItem19", "网站管理指南", this.barButtonItem19_ItemClick);
            this.barButtonItem20 = Btn("barButtonItem20", "盯盘预警", this.barButtonItem20_ItemClick);
            this.barButtonItem21 = Btn("barButtonItem21", "临用", this.barButtonItem21_ItemClick);
            this.barButtonItem22 = Btn("barButtonItem22", "快速交易", this.barButtonItem22_ItemClick);
            this.barButtonItem23 = Btn("barButtonItem23", "保证金监控", this.barButtonItem23_ItemClick);
            this.barButtonItem24 = Btn("barButtonItem24", "操作指南", this.barButtonItem24_ItemClick);
            this.barButtonItem31 = Btn("barButtonItem31", "分析指标说明", this.barButtonItem31_ItemClick);
            this.miWebSites = Item(new BarSubItem(), "miWebSites", "网站");
            this.barCkMyfromation = Chk("barCkMyfromation", "资讯中心", null, this.barCkMyfromation_ItemClick);
            this.barButtonItem83 = Btn("barButtonItem83", "通知管理", this.barButtonItem83_ItemClick);
            // Shown (Always) means the system notice opens when the window is first shown.
            this.bbiSystemNotice = Btn("bbiSystemNotice", "系统公告", null);
            this.miInfo = Item(new BarSubItem(), "miInfo", "资讯(&I)");
            // 
            // 窗口
            // 
            this.miCarry = Btn("miCarry", "层叠", this.miCarry_ItemClick);
            this.barCheckItem18 = Chk("barCheckItem18", "水平平铺", null, this.barCheckItem18_ItemClick, null, 2);
            this.barCheckItem19 = Chk("barCheckItem19", "垂直平铺", null, this.barCheckItem19_ItemClick, null, 2);
            this.barCheckItem20 = Chk("barCheckItem20", "标签页", null, this.barCheckItem20_ItemClick, null, 2);
            this.barckUserCustom = Chk("barckUserCustom", "自定义布局", null, this.barckUserCustom_ItemClick, null, 2);
            this.barckUserCustom.Visibility = BarItemVisibility.Never;
            this.miNagvit = Chk("miNagvit", "首页布局", null, this.miNagvit_ItemClick, null, 0, true);
            this.miCloseMdiChild = Btn("miCloseMdiChild", "关闭当前窗口", this.CloseMdiChidForm);
            this.chkTools = Chk("chkTools", "工具栏", this.chkTools_CheckedChanged, null, null, 0, true);
            this.chkStatusBar = Chk("chkStatusBar", "状态栏", this.chkStatusBar_CheckedChanged, null, null, 0, true);
            this.miNewsBar = Chk("miNewsBar", "新闻条", this.miNewsBar_CheckedChanged);
            this.barNewsRolling = Chk("barNewsRolling", "滚动新闻", this.barNewsRolling_CheckedChanged);
            this.barToolTop = Btn("barToolTop", "顶部", this.barToolVisible_ItemClick, BarDockStyle.Top);
            this.barToolBottom = Btn("barToolBottom", "底部", this.barToolVisible_ItemClick, BarDockStyle.Bottom);
            this.barToolLeft = Btn("barToolLeft", "左侧", this.barToolVisible_ItemClick, BarDockStyle.Left);
            this.barToolRight = Btn("barToolRight", "右侧", this.barToolVisible_ItemClick, BarDockStyle.Right);
            this.miToolBarPosition = Item(new BarSubItem(), "miToolBarPosition", "工具栏位置");
            this.miWindow = Item(new BarSubItem(), "miWindow", "窗口(&W)");
            // 
            // 帮助
            // 
            this.barButtonItem35 = Btn("barButtonItem35", "帮助", this.barButtonItem35_ItemClick);
            this.barButtonItem30 = Btn("barButtonItem30", "操作指导", this.barButtonItem30_ItemClick);
            this.miCompanySite = Btn("miCompanySite", "公司网站", this.miCompanySite_ItemClick);
            this.miCheckUpdate = Btn("miCheckUpdate", "手动更新", this.miCheckUpdate_ItemClick);
            this.barButtonItem29 = Btn("barButtonItem29", "关于", this.barButtonItem29_ItemClick);
            this.miHelp = Item(new BarSubItem(), "miHelp", "帮助(&H)");
            // the user's own menu (Config\MenuExtent), filled at run time
            this.miCustomConfig = Item(new BarSubItem(), "miCustomConfig", "自定义");
            this.miCustomConfig.Visibility = BarItemVisibility.Never;
            // 
            // 图表工具栏 (barQuoteView)
            // 
            this.btnOnLineView = Btn("btnOnLineView", "分时", this.btnOnLineView_ItemClick);
            this.btnMinuteTikView = Btn("btnMinuteTikView", "分钟", this.btnMinuteTikView_ItemClick);
            this.btnKLineView = Btn("btnKLineView", "日K线", this.btnKLineView_ItemClick);
            this.bckLine = Chk("bckLine", "画线工具", this.bckLine_CheckedChanged);
            this.barMutliStock = Btn("barMutliStock", "多股同列", this.barMutliStock_ItemClick);
            this.barCheckItem1 = Chk("barCheckItem1", "向前复权", this.barCheckItem1_CheckedChanged, null, null, 1);
            this.barCheckItem2 = Chk("barCheckItem2", "向后复权", this.barCheckItem2_CheckedChanged, null, null, 1);
            this.barCheckItem3 = Chk("barCheckItem3", "不复权", this.barCheckItem3_CheckedChanged, null, null, 1);
            this.barCheckItem4 = Chk("barCheckItem4", "动态复权", this.barCheckItem4_CheckedChanged, null, null, 1);
            this.barSubItem4 = Item(new BarSubItem(), "barSubItem4", "复权");
            this.barSubItem4.ItemPress += new ItemClickEventHandler(this.barSubItem4_ItemPress);
            this.barButtonItem57 = Btn("barButtonItem57", "上一个品种", this.barButtonItem57_ItemClick);
            this.barButtonItem58 = Btn("barButtonItem58", "下一个品种", this.barButtonItem58_ItemClick);
            this.miMoveChart = Btn("miMoveChart", "移动图表", this.miMoveChart_ItemClick);
            this.barButtonItem56 = Btn("barButtonItem56", "导出数据", this.barButtonItem56_ItemClick);
            this.miAddoptional = Btn("miAddoptional", "自选", this.miAddoptional_ItemClick);
            this.miQuoteRelevance = Btn("miQuoteRelevance", "相关品种", this.miQuoteRelevance_ItemClick);
            // 
            // 画线工具栏 (barDrawLine): Tag 0 普通的直线 1 黄金分割线 2 百分比线 3 直角线
            // 
            this.barDrawStraight = Btn("barDrawStraight", "直线", this.Drawing_ItemClick, 0);
            this.barDrawGolden = Btn("barDrawGolden", "黄金分割线", this.Drawing_ItemClick, 1);
            this.barDrawPercent = Btn("barDrawPercent", "百分比线", this.Drawing_ItemClick, 2);
            this.barDrawRightAngle = Btn("barDrawRightAngle", "直角线", this.Drawing_ItemClick, 3);
            this.barButtonItem33 = Btn("barButtonItem33", "删除画线", this.barButtonItem33_ItemClick);
            this.barDrawOnOff = Chk("barDrawOnOff", "隐藏画线", null, this.barDrawOnOff_ItemClick);
            // Tag 1 = left, 2 = top, 3 = right, 4 = float, 5 = bottom
            this.miSetDrawLeft = Chk("miSetDrawLeft", "左侧", null, this.miSetDrawPosition_ItemClick, 1);
            this.miSetDrawTop = Chk("miSetDrawTop", "顶部", null, this.miSetDrawPosition_ItemClick, 2);
            this.MiSetDrawRight = Chk("MiSetDrawRight", "右侧", null, this.miSetDrawPosition_ItemClick, 3);
            this.miSetDrawInit = Chk("miSetDrawInit", "浮动", null, this.miSetDrawPosition_ItemClick, 4);
            this.miSetDrawBottom = Chk("miSetDrawBottom", "底部", null, this.miSetDrawPosition_ItemClick, 5);
            this.barSubItem2 = Item(new BarSubItem(), "barSubItem2", "工具位置");
            this.barSubItem2.ItemClick += new ItemClickEventHandler(this.barSubItem2_ItemClick);
            // 
            // 报价列表工具栏 (barQuoteListOperator)
            // 
            this.miQuoteListFirstPage = Btn("miQuoteListFirstPage", "首页", this.miQuoteListFirstPage_ItemClick);
            this.miQuoteListPrevPage = Btn("miQuoteListPrevPage", "上页", this.miQuoteListPrevPage_ItemClick);
            this.miQuoteListNextPage = Btn("miQuoteListNextPage", "下页", this.miQuoteListNextPage_ItemClick);
            this.miQuoteListLastPage = Btn("miQuoteListLastPage", "末页", this.miQuoteListLastPage_ItemClick);
            this.miQuoteListPrev = Btn("miQuoteListPrev", "上一个", this.miQuoteListPrev_ItemClick);
            this.miQuoteListNext = Btn("miQuoteListNext", "下一个", this.miQuoteListNext_ItemClick);
            this.mQuoteExport = Btn("mQuoteExport", "导出", this.mQuoteExport_ItemClick);
            this.mQuoteOptional = Btn("mQuoteOptional", "自选", this.mQuoteOptional_ItemClick);
            this.mrelatingPrice = Btn("mrelatingPrice", "相关品种", this.mrelatingPrice_ItemClick);
            this.barArtAnalyse = Btn("barArtAnalyse", "技术分析", this.barArtAnalyse_ItemClick);
            this.QuoteMinuteTikView = Btn("QuoteMinuteTikView", "分时图", this.QuoteMinuteTikView_ItemClick);
            this.barlistOpenMutilStock = Btn("barlistOpenMutilStock", "多股同列", this.barlistOpenMutilStock_ItemClick);
            this.miFontStyleChanger = Item(new BarEditItem(), "miFontStyleChanger", "");
            this.miFontStyleChanger.Edit = this.repositoryItemRadioGroup1;
            this.miFontStyleChanger.EditValue = (int)QuoteGridFontStyle.Normal;
            this.miOpenFontStyle = Item(new BarSubItem(), "miOpenFontStyle", "字体");
            this.miOpenFontStyle.Popup += new System.EventHandler(this.miOpenFontStyle_Popup);
            // 
            // 网页工具栏 (barWebBrowser)
            // 
            this.miGoBack = Btn("miGoBack", "后退", this.miGoBack_ItemClick);
            this.miGoForword = Btn("miGoForword", "前进", this.miGoForword_ItemClick);
            this.miRefrush = Btn("miRefrush", "刷新", this.miRefrush_ItemClick);
            this.barNewF10 = Btn("barNewF10", "F10", this.barNewF10_ItemClick);
            this.barNewDataCenter = Btn("barNewDataCenter", "数据中心", this.barNewDataCenter_ItemClick);
            this.barNewAppraise = Btn("barNewAppraise", "预测评级", this.barNewAppraise_ItemClick);
            // 
            // 明细工具栏 (barQuoteDetail)
            // 
            this.miQuoteDetailPrevPage = Btn("miQuoteDetailPrevPage", "上页", this.miQuoteDetailPrevPage_ItemClick);
            this.miQuoteDetailNextPage = Btn("miQuoteDetailNextPage", "下页", this.miQuoteDetailNextPage_ItemClick);
            this.miToolRelevance = Btn("miToolRelevance", "相关品种", this.miToolRelevance_ItemClick);
            this.btnExportFJ = Btn("btnExportFJ", "导出", this.btnExportFJ_ItemClick);
            // 
            // 多股工具栏 (barMulitView): the cycle items carry their CycleType in Tag
            // 
            this.barFourStock = Chk("barFourStock", "四股", null, this.barFourStock_ItemClick);
            this.barSixStock = Chk("barSixStock", "六股", null, this.barSixStock_ItemClick);
            this.barNineStock = Chk("barNineStock", "九股", null, this.barNineStock_ItemClick);
            this.barPreviousPage = Btn("barPreviousPage", "上页", this.barPreviousPage_ItemClick);
            this.barNextPage = Btn("barNextPage", "下页", this.barNextPage_ItemClick);
            this.barMutiCycTime = Btn("barMutiCycTime", "分时", this.MutiStockChangeCyc_ItemClick, CycleType.Time);
            this.barMutiCycMinute = Btn("barMutiCycMinute", "分钟", this.MutiStockChangeCyc_ItemClick, CycleType.Minute);
            this.barMutiCycDay = Btn("barMutiCycDay", "日线", this.MutiStockChangeCyc_ItemClick, CycleType.Day);
            this.barMutiCycWeek = Btn("barMutiCycWeek", "周线", this.MutiStockChangeCyc_ItemClick, CycleType.Week);
            this.barMutiCycMonth = Btn("barMutiCycMonth", "月线", this.MutiStockChangeCyc_ItemClick, CycleType.Month);
            this.barMultiStockMinuteTik = Btn("barMultiStockMinuteTik", "分时图", this.barMultiStockMinuteTik_ItemClick);
            this.barMutiStockKLine = Btn("barMutiStockKLine", "日线图", this.barMutiStockKLine_ItemClick);
            // 
            // 状态栏 (barStatus)
            // 
            this.miUserName = Item(new BarStaticItem(), "miUserName", "");
            this.miUserName.Alignment = BarItemLinkAlignment.Right;
            this.miOperateState = Item(new BarStaticItem(), "miOperateState", "就绪");
            this.miMarquee = Item(new BarEditItem(), "miMarquee", "");
            this.miMarquee.Edit = this.repositoryItemMarqueeProgressBar1;
            this.miMarquee.Width = 150;
            this.miMarquee.Visibility = BarItemVisibility.Never;
            // Hovering it offers the re-login or the timed-out quote links (barManager1_HighlightedLinkChanged).
            this.barButtonItem4 = Btn("barButtonItem4", "系统信息", this.barButtonItem4_ItemClick);
            this.barButtonItem4.Alignment = BarItemLinkAlignment.Right;
            // 
            // menus and bars
            // 
            Links(this.miSystem.LinksPersistInfo, barButtonItem3, miOption, miUserPlateSetup, miPlateGoodsSetup, miStaticIndexSetup, null, miNewWindowsOpen,
                null, miPrint2File, miPrintPreview, barButtonItem80, barCheckItem5, chkBlack2White, null, btAddGoods, barInvestLog, null, miClose);
            Links(this.miQuote.LinksPersistInfo, barButtonItem1, barButtonItem2, null, miHCate, miDCate, miGold, miForex, miStockIndexFutures, miForexFutures,
                miGoldFutures, miMetalFutures, miAgriculturalFutures, miEnergyChemicalFutures, null, barButtonItem6, barButtonItem7, barButtonItem8, null,
                barButtonItem9, barButtonItem10, null, barButtonItem11, barButtonItem12, mi_QuoteRelevance, null, barAHYJ, barAHFS, barABYJ, barABFS);
            Links(this.miAnalyse.LinksPersistInfo, barButtonItem59, barButtonItem32, null, barConditon, barRadar, barMainWatch, null, btnConditSelecedHK,
                btnQueryCCBC, btnQueryDerivatives, barHKStockDataDistll, btnDomesticDistll, null, btnExportDate, null, mCounter, miDelegateStart);
            Links(this.miWebSites.LinksPersistInfo, barButtonItem5, barButtonItem13, barButtonItem14, barButtonItem15, barButtonItem16, barButtonItem17,
                btnNewColligate, barButtonItem18, barButtonItem19, barButtonItem20, barButtonItem21, barButtonItem22, barButtonItem23, barButtonItem24, barButtonItem31);
            Links(this.miInfo.LinksPersistInfo, btnF10, btnF11, barButtonItem60, barButtonItem61, null, barButtonItem26, barButtonItem27, null,
                barButtonItem25, barButtonItem28, null, miWebSites, null, barCkMyfromation, barButtonItem83);
            Links(this.miToolBarPosition.LinksPersistInfo, barToolTop, barToolBottom, barToolLeft, barToolRight);
            Links(this.miWindow.LinksPersistInfo, miCarry, barCheckItem18, barCheckItem19, barCheckItem20, barckUserCustom, miNagvit, null, miCloseMdiChild,
                null, chkTools, miToolBarPosition, chkStatusBar, miNewsBar, barNewsRolling);
            Links(this.miHelp.LinksPersistInfo, barButtonItem35, barButtonItem30, null, miCompanySite, miCheckUpdate, null, barButtonItem29);
            Links(this.barSubItem4.LinksPersistInfo, barCheckItem1, barCheckItem2, barCheckItem3, barCheckItem4);
            Links(this.barSubItem2.LinksPersistInfo, miSetDrawLeft, miSetDrawTop, MiSetDrawRight, miSetDrawInit, miSetDrawBottom);
            Links(this.miOpenFontStyle.LinksPersistInfo, miFontStyleChanger);

            this.barMainMenu = NewBar("barMainMenu", "主菜单", BarDockStyle.Top, 0, false);
            this.barMainMenu.OptionsBar.MultiLine = true;
            this.barMainMenu.OptionsBar.UseWholeRow = true;
            Links(this.barMainMenu.LinksPersistInfo, miSystem, miQuote, miAnalyse, miInfo, miWindow, miHelp, miCustomConfig);
            this.barQuoteView = NewBar("barQuoteView", "图表", BarDockStyle.Left, 1, false);
            Links(this.barQuoteView.LinksPersistInfo, btnOnLineView, btnMinuteTikView, btnKLineView, null, bckLine, barMutliStock, barSubItem4, null,
                barButtonItem57, barButtonItem58, miMoveChart, null, barButtonItem56, miAddoptional, miQuoteRelevance, btnF10);
            this.barDrawLine = NewBar("barDrawLine", "画线工具", BarDockStyle.Left, 2, false);
            Links(this.barDrawLine.LinksPersistInfo, barDrawStraight, barDrawGolden, barDrawPercent, barDrawRightAngle, null, barButtonItem33, barDrawOnOff, null, barSubItem2);
            this.barDrawLine.VisibleChanged += new System.EventHandler(this.barDrawLine_VisibleChanged);
            this.barQuoteListOperator = NewBar("barQuoteListOperator", "报价列表", BarDockStyle.Left, 1, false);
            Links(this.barQuoteListOperator.LinksPersistInfo, miQuoteListFirstPage, miQuoteListPrevPage, miQuoteListNextPage, miQuoteListLastPage, null,
                miQuoteListPrev, miQuoteListNext, null, barArtAnalyse, QuoteMinuteTikView, barlistOpenMutilStock, mrelatingPrice, null, mQuoteOptional, mQuoteExport, miOpenFontStyle);
            this.barWebBrowser = NewBar("barWebBrowser", "网页", BarDockStyle.Left, 1, false);
            Links(this.barWebBrowser.LinksPersistInfo, miGoBack, miGoForword, miRefrush, null, barNewF10, barNewDataCenter, barNewAppraise);
            this.barQuoteDetail = NewBar("barQuoteDetail", "明细", BarDockStyle.Left, 1, false);
            Links(this.barQuoteDetail.LinksPersistInfo, miQuoteDetailPrevPage, miQuoteDetailNextPage, null, miToolRelevance, btnExportFJ);
            this.barMulitView = NewBar("barMulitView", "多股同列", BarDockStyle.Left, 1, false);
            Links(this.barMulitView.LinksPersistInfo, barFourStock, barSixStock, barNineStock, null, barPreviousPage, barNextPage, null, barMutiCycTime,
                barMutiCycMinute, barMutiCycDay, barMutiCycWeek, barMutiCycMonth, null, barMultiStockMinuteTik, barMutiStockKLine);
            this.barPrint = NewBar("barPrint", "打印", BarDockStyle.None, 0, false);
            this.barPrint.FloatLocation = new System.Drawing.Point(733, 0);
            this.barPrint.FloatSize = new System.Drawing.Size(234, 22);
            Links(this.barPrint.LinksPersistInfo, miPrintPreview, miPrint2File, chkBlack2White);
            // the news lane (quoteNewsLane1) lies over this bar, the quote static bar over the status bar; both take the last
            // bottom rows, below any tool bar docked at the bottom (rows 1 and 2)
            this.barNewsRect = NewBar("barNewsRect", "新闻条", BarDockStyle.Bottom, 3, true);
            this.barNewsRect.OptionsBar.UseWholeRow = true;
            Links(this.barNewsRect.LinksPersistInfo, Item(new BarStaticItem(), "barNewsSpace", " "));
            this.barStatus = NewBar("barStatus", "状态栏", BarDockStyle.Bottom, 4, true);
            this.barStatus.OptionsBar.UseWholeRow = true;
            Links(this.barStatus.LinksPersistInfo, miUserName, miOperateState, miMarquee, barButtonItem4);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Bars.AddRange(new Bar[] { this.barMainMenu, this.barQuoteView, this.barDrawLine, this.barQuoteListOperator, this.barWebBrowser,
                this.barQuoteDetail, this.barMulitView, this.barPrint, this.barNewsRect, this.barStatus });
            this.barManager1.MainMenu = this.barMainMenu;
            this.barManager1.StatusBar = this.barStatus;
            this.barManager1.HighlightedLinkChanged += new HighlightedLinkChangedEventHandler(this.barManager1_HighlightedLinkChanged);
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.MdiParent = this;
            this.xtraTabbedMdiManager1.SelectedPageChanged += new System.EventHandler(this.xtraTabbedMdiManager1_SelectedPageChanged);
            this.xtraTabbedMdiManager1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.xtraTabbedMdiManager1_MouseUp);
            // 
            // contextMenuStrip1 (tab headers), contextMenuStrip2 (tray icon)
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miCurrClose, this.miCloseRest });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.miCurrClose.Name = "miCurrClose";
            this.miCurrClose.Text = "关闭当前窗口";
            this.miCurrClose.Click += new System.EventHandler(this.miCurrClose_Click);
            this.miCloseRest.Name = "miCloseRest";
            this.miCloseRest.Text = "关闭其他窗口";
            this.miCloseRest.Click += new System.EventHandler(this.miCloseRest_Click);
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miResumeMainForm });
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.miResumeMainForm.Name = "miResumeMainForm";
            this.miResumeMainForm.Text = "还原主窗口";
            this.miResumeMainForm.Click += new System.EventHandler(this.miResumeMainForm_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip2;
            this.notifyIcon1.Text = "Zalrilia";
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // timer2 hides the cache progress again; tim re-activates the start pages once
            // 
            this.timer2.Interval = 5000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.tim.Interval = 1000;
            this.tim.Tick += new System.EventHandler(this.tmr_Tick);
            // 
            // quoteStaticBar1, quoteNewsLane1: placed over the bottom bars by InitModule
            // 
            this.quoteStaticBar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.quoteStaticBar1.Location = new System.Drawing.Point(0, 700);
            this.quoteStaticBar1.Name = "quoteStaticBar1";
            this.quoteStaticBar1.Size = new System.Drawing.Size(900, 20);
            this.quoteStaticBar1.ItemDoubleClick += new System.EventHandler(this.quoteStaticBar1_ItemDoubleClick);
            this.quoteNewsLane1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.quoteNewsLane1.Location = new System.Drawing.Point(0, 680);
            this.quoteNewsLane1.Name = "quoteNewsLane1";
            this.quoteNewsLane1.Size = new System.Drawing.Size(1000, 20);
            this.quoteNewsLane1.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 740);
            this.Controls.Add(this.quoteNewsLane1);
            this.Controls.Add(this.quoteStaticBar1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.Leave += new System.EventHandler(this.MainForm_Leave);
            this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
