using System;
using Zalrilia.Apis.Data;
namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 行情页面操作功能接口
    /// </summary>
    public interface IQuoteListOperate
    {
        /// <summary>
        /// 跳转到第一页
        /// </summary>
        void MoveFirst();
        /// <summary>
        /// 跳转到最后一页
        /// </summary>
        void MoveLast();
        /// <summary>
        /// 跳转到下一条
        /// </summary>
        void MoveNext();
        /// <summary>
        /// 跳转到下一页
        /// </summary>
        void MoveNextPage();
        /// <summary>
        /// 跳转到上一条
        /// </summary>
        void MovePrev();
        /// <summary>
        /// 跳转到上一页
        /// </summary>
        void MovePrevPage();
        /// <summary>
        /// 当前商品
        /// </summary>
        QuoteGoods MainGoods
        {
            get;
        }
        /// <summary>
        /// 当前字体样式
        /// </summary>
        Quote.QuoteGridFontStyle FontStyle
        {
            set;
            get;
        }
        /// <summary>
        /// 集合商品集
        /// </summary>
        GoodsKeyedCollection DataSource { get; }
        /// <summary>
        /// 可显示列
        /// </summary>
        DevExpress.XtraGrid.Columns.GridColumnCollection Columns { get; }
        /// <summary>
        /// 当前商品指标数据集
        /// </summary>
        System.Data.DataRow[] GoodsRow
        { get;}
        /// <summary>
        /// 当前商品的选择行号
        /// </summary>
        int GoodsIndex
        {
            get;
        }

        /// <summary>
        /// 关联列表请求打开事件
        /// </summary>
        event EventHandler OpenRelevanceExpress;
    }
    /// <summary>
    /// 行情视图操作功能接口
    /// </summary>
    public interface IQuoteViewOperate
    {

        /// <summary>
        /// 当前商品，如果界面不能获取到当前商品则返回Null。
        /// </summary>
        QuoteGoods MainGoods { get;}
        /// <summary>
        /// 是否显示线形行情的工具箱
        /// </summary>
        bool IsDisplayDraw { get; }
        /// <summary>
        /// 添加自选商品
        /// </summary>
        void AddgoodsChange();
        /// <summary>
        /// 打开到上一个商品的设置
        /// </summary>
        void OpenNextGoods();
        /// <summary>
        /// 打开到下一个商品的设置
        /// </summary>
        void OpenPrevGoods();
        /// <summary>
        /// 设置界面的折线显示状态
        /// </summary>
        /// <param name="flage"></param>
        void SetChartDisplayState(bool flage);
        /// <summary>
        /// 商品转换；
        /// </summary>
        void MoveChart();
        /// <summary>
        /// 导出数据到excel;
        /// </summary>
        void ExportDataToExcel();
        /// <summary>
        /// 重新加载当日访问记录
        /// </summary>
        void RepeatLoadInvestLog();
        /// <summary>
        /// 删除当天访问记录
        /// </summary>
        void DeleteInvestLog();
        /// <summary>
        /// 切换行情周期菜单
        /// </summary>
        /// <param name="men"></param>
        void ChangeCycView(MenuItemMessage men);
        /// <summary>
        /// 切换周期
        ///  /// </summary>
        /// <param name="cyc"></param>
        void ChangeCyc(CycleType cyc);
        
        /// <summary>
        /// 线性画线
        /// </summary>
        /// <param name="lintype"></param>
        void DrawLine(int lintype);

        /// <summary>
        /// 当前周期
        /// </summary>
        CycleType CurrCycleType { get; }
        /// <summary>
        /// 当前复权模式
        /// </summary>
        Rehanotation CurrRehanotation { get; }

        /// <summary>
        /// 菜单视图改变
        /// </summary>
        event EventHandler OnChangeMenuStatus;
        /// <summary>
        /// 行情周期改变
        /// </summary>
        event EventHandler CycChange;
       
        /// <summary>
        /// 请求打开商品F10
        /// </summary>
        event EventHandler OpenGoodsF10;
       /// <summary>
        /// 请求打开绘图面板
       /// </summary>
        event EventHandler OpenDrawTool;
        /// <summary>
        /// 复权模式
        /// </summary>
        /// <param name="re"></param>
        void ViewRehabilitation(Rehanotation re);
        /// <summary>
        /// 打开分笔界行情笔
        /// </summary>
        event EventHandler<TradeDetailEventArgs> TradeDetailOpen;
        /// <summary>
        /// 关联列表请求打开事件
        /// </summary>
        event EventHandler<Quote.RelevanceExpress> OpenRelevanceExpress;

    }
    /// <summary>
    /// 导入导出模式
    /// </summary>
    [Flags]
    public enum ImportExportMode
    {
        /// <summary>
        /// 不导入导出任何内容
        /// </summary>
        None = 0,
        /// <summary>
        /// 导入导出环境
        /// </summary>
        Environment = 1,
        /// <summary>
        /// 导入导出行情图形
        /// </summary>
        QuoteChart =2 ,
        /// <summary>
        /// 导入导出用户数据
        /// </summary>
        UserData = 4
        

    }

    

    /// <summary>
    /// 钥匙精灵控件,
    /// </summary>
    public interface IWebNavigate
    {
         /// <summary>
        /// 判断页面是否可以回退。
        /// </summary>
        bool CanGoBack { get; }
        /// <summary>
        ///  判断是否可以前进。
        /// </summary>
        bool CanGoForward { get; }
        /// <summary>
        /// 回退
        /// </summary>
        bool GoBack();
        /// <summary>
        /// 前进
        /// </summary>
        bool GoForward();
        /// <summary>
        /// 页面导航完成事件。
        /// </summary>
        event EventHandler Navigated;
        /// <summary>
        /// 网站内按下键出发事件。
        /// </summary>
        event EventHandler<WebSiteKeyPress> WebSiteKeyPressArg;
        /// <summary>
        /// 刷新网页
        /// </summary>
        void RefreshNavigate();
    }

    /// <summary>
    /// Declares the same navigation members as IWebNavigate, with FunctionEnter in place of
    /// WebSiteKeyPressArg. The two interfaces do not inherit from one another, so code written
    /// against one cannot accept an implementation of the other without a separate cast or adapter.
    /// </summary>
    public interface IWebNavigateFistPage
    {
        /// <summary>
        /// 判断页面是否可以回退。
        /// </summary>
        bool CanGoBack { get; }
        /// <summary>
        ///  判断是否可以前进。
        /// </summary>
        bool CanGoForward { get; }
        /// <summary>
        /// 回退
        /// </summary>
        bool GoBack();
        /// <summary>
        /// 前进
        /// </summary>
        bool GoForward();
        /// <summary>
        /// 页面导航完成事件。
        /// </summary>
        event EventHandler Navigated;
        /// <summary>
        /// 网站内添加提交功能事件
        /// </summary>
        event EventHandler<FunctionExcuteArgs> FunctionEnter;
        /// <summary>
        /// 刷新网页
        /// </summary>
        void RefreshNavigate();
    }
    /// <summary>
    /// 键盘控制键
    /// </summary>
    [Flags]
    public enum KeyModifiers
    {
        /// <summary>
        /// Members are distinct bit values, so they combine with bitwise OR and are tested with a
        /// mask or HasFlag. For example, Ctrl | Shift is 2 + 4 = 6. None is 0 and matches no
        /// modifier. A new member needs the next unused power of two, 16, or it will overlap an
        /// existing key.
        /// </summary>
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        WindowsKey = 8
    }
    /// <summary>
    /// 钥匙精灵面板的停靠位置
    /// </summary>
    public enum KeysWizardInputBoxDockStyle
    {
        /// <summary>
        /// 顶部
        /// </summary>
        Top = -1,
        /// <summary>
        /// 底部
        /// </summary>
        Bottom = 0,
        /// <summary>
        /// 自动：下方放不下时放上方
        /// </summary>
        Auto = 1,
        /// <summary>
        /// 未指定：就在给定位置
        /// </summary>
        Undeifned = 2
    }
   
    /// <summary>
    /// Values are not contiguous: 0 to 3, then RmbRate at 26 and IndexComponent at 99. Code must
    /// not size arrays or loop by value as if the range were 0 to n. Enum.GetValues returns RmbRate
    /// before IndexComponent even though it is declared after it.
    /// </summary>
    public enum MemoryCacheType
    {
        Goods = 0,
        Financial = 1,
        Warrant = 2,
        KeysWizardData = 3,
        IndexComponent=99,
        RmbRate=26
    }
    /// <summary>
    /// 模块状态
    /// </summary>
    public enum ModuleState
    {
        /// <summary>
        /// 隐藏
        /// </summary>
        Hide = 0,
        /// <summary>
        /// 禁用
        /// </summary>
        Disable = 1,
        /// <summary>
        /// 启用
        /// </summary>
        Enabled=2
    }

    /// <summary>
    /// Values are implicit, so OneRow is 0 and is what an unassigned field holds. Inserting a
    /// member before OnePage changes the number OnePage maps to.
    /// </summary>
    public enum MouseListWheelMode
    {
        /// <summary>
        /// 滚动一行
        /// </summary>
        OneRow,
        /// <summary>
        /// 滚动一页
        /// </summary>
        OnePage
    }
    /// <summary>
    /// 标称首页设定
    /// </summary>
    public enum NominalFirstPage
    {
        /// <summary>
        /// 打开 网站
        /// </summary>
        WebSite = -1,
        /// <summary>
        /// 启用 导航首页
        /// </summary>
        Nagetive = 0,
        /// <summary>
        /// 报价 首页
        /// </summary>
        QuoteList = 1,
        /// <summary>
        /// 自定义页面；
        /// </summary>
        Custom=2
    }
    
    /// <summary>
    /// 代理协议
    /// </summary>
    public enum ProxyProtocol
    {
        /// <summary>
        /// No member has value 0, so an unassigned ProxyProtocol field holds 0, which is neither
        /// Http nor Sock5. Set it explicitly before use.
        /// </summary>
        Http=1,
        Sock5=2
    }

    /// <summary>
    /// 代理服务模式
    /// </summary>
    public enum ProxyUseMode
    {
        /// <summary>
        /// 不使用代理
        /// </summary>
        None = 0,
        /// <summary>
        /// 使用IE 默认配置
        /// </summary>
        UseIE=1,
        /// <summary>
        /// 使用客户端代理设置
        /// </summary>
        UserDefine=2
           
    }
    /// <summary>
    /// 行情页面打开模式
    /// </summary>
    public enum QuoteViewOpenMode
    {
        /// <summary>
        /// 仅使用一个窗口
        /// </summary>
        SubForm,
        /// <summary>
        /// 总是使用新窗口
        /// </summary>
        NewForm,
        /// <summary>
        /// 以主窗体的标签页打开
        /// </summary>
        TabPage,
        /// <summary>
        /// 另开一个新标签页
        /// </summary>
        OpenInNewTab
    }

    [Flags]
    public enum RelevancePosition
    {
        /// <summary>
        /// None is -1 rather than 0, so an unassigned RelevancePosition field reads as NewRight,
        /// not None. Set None explicitly where no position is wanted.
        /// </summary>
        None =-1,
        NewRight =0,
        PricePanelRight=1
    }

    /// <summary>
    /// Values are implicit: GoodsChange is 0 and GoodsPriceVolume is 1. Reordering the members
    /// swaps what a stored number means.
    /// </summary>
    public enum TradeDetailType
    {
        GoodsChange,
        GoodsPriceVolume,
        Quote
    }
}
