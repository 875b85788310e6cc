using System;


namespace Zalrilia.Apis.CommonControl.Quote
{
    #region IndexObject
    /// <summary>
    /// Values run 0 to 7 without gaps. ChartRim is 0 and is what an unassigned ChartArea holds.
    /// </summary>
    public enum ChartArea
    {

        ChartRim = 0,     //绘图区
        LeftEdge = 1,		//左边区
        RightEdge = 2,	//右边区
        IndexTip = 3,		//指标提示区
        BottomEdge = 4,	//横坐标
        TopEdge = 5,		//纵坐标顶端
        CycleTip = 6,		//周期切换提示
        ToolBoxTip = 7,
        // 副图窗口：第一至第四副图、资讯副图、ETF资讯副图、资金方向差副图、成交量区
        First = 8,
        Second = 9,
        Third = 10,
        Fourth = 11,
        Fyi = 12,
        FyiEtf = 13,
        Zxfangdiff = 14,
        Vol = 15
    }

    #endregion

    #region 线形工具删除状态
    /// <summary>
    /// 线形工具类型
    /// </summary>
    public enum LineType
    {
        /// <summary>
        /// As the zero member, NULLTYPE is what an unassigned LineType field holds.
        /// </summary>
        NULLTYPE = 0,
        /// <summary>
        /// 直线
        /// </summary>
        LINE = 1,
        /// <summary>
        /// 矩形
        /// </summary>
        RECTANGLE = 2,
        /// <summary>
        /// 江恩线
        /// </summary>
        GANNLINE = 3,
        /// <summary>
        /// 点位
        /// </summary>
        PTVALUE = 4,
        /// <summary>
        /// 三角形
        /// </summary>
        GUMPUP = 5,
        /// <summary>
        /// 三角形
        /// </summary>
        GUMPDOWN = 6,
        /// <summary>
        /// 平行线
        /// </summary>
        PARALINE = 7,
        /// <summary>
        /// xyz黄金分割
        /// </summary>
        SINLINE = 8,
        /// <summary>
        /// 清除画线
        /// </summary>
        PIPE = 9,
        /// <summary>
        /// 平行管道
        /// </summary>
        PARAPIPE = 10,
        GOLDLINE = 11,
        /// <summary>
        /// 周期线
        /// </summary>
        CYCLELINE = 12,
        /// <summary>
        /// 涨跌线
        /// </summary>
        PERCENTUM = 13,
        /// <summary>
        /// 波段尺
        /// </summary>
        WAVEBAND = 14,
        /// <summary>
        /// 回归线
        /// </summary>
        RESISTANCE = 15,
        /// <summary>
        /// 黄金分割线
        /// </summary>
        FIBONACCI = 16,
        /// <summary>
        /// 简单线性回归线
        /// </summary>
        LINEARREGRESSION_SINGLE = 17,
        /// <summary>
        /// 线性回归通道
        /// </summary>
        LINEARREGRESSION_EXTEND = 18,
        /// <summary>
        /// 高阶线性回归
        /// </summary>
        LINEARREGRESSION_STAND = 19,
        /// <summary>
        /// 删除所有的画线
        /// </summary>
        DELALL = 20,
        /// <summary>
        /// 箭头（多头）
        /// </summary>
        ARROW_UP = 21,
        /// <summary>
        /// 箭头（空头）
        /// </summary>
        ARROW_DOWN = 22,
        /// <summary>
        /// 文本
        /// </summary>
        TEXT = 23,
        /// <summary>
        /// 可视化删除
        /// </summary>
        DELETE = 24,
        /// <summary>
        /// Numbering jumps from DELETE at 24 to CIRCLE at 29. Because 25 to 28 have no name,
        /// casting an int in that range gives a value that matches no case of a switch over
        /// LineType.
        /// </summary>
        CIRCLE = 29, /* 圆 */
        ELLIPSE = 30, /* 椭圆 */
        ARC = 31, /* 弧 */
        TRIANGLE = 32,  /* 三角形 */
        LSOSCELES_TRIANGLE = 33, /* 等腰三角形 */
        EQUILATERAL_TRIANGLE = 34, /* 等边三角形 */
    }

    #endregion

    #region 指标枚举

    /// <summary>
    /// 指标类型
    /// </summary>
    public enum IndexType
    {
        /// <summary>
        /// Values run from 0 to 39 without gaps, giving exactly 40 members with one value each. A
        /// new indicator should take 40 to keep the range contiguous.
        /// </summary>
        None = 0,
        KLine = 1,
        INDEX_TYPE_MA = 2,
        INDEX_TYPE_VOLUME = 3,
        INDEX_TYPE_CASH = 4,
        INDEX_TYPE_RSI = 5,
        INDEX_TYPE_KDJ = 6,
        INDEX_TYPE_MTM = 7,
        INDEX_TYPE_MACD = 8,
        INDEX_TYPE_BIAS = 9,
        INDEX_TYPE_BOLL = 10,
        INDEX_TYPE_OPEN_CLOSE = 11,
        INDEX_TYPE_WMS = 12,
        INDEX_TYPE_DMI = 13,
        INDEX_TYPE_VRSI = 14,
        INDEX_TYPE_BB = 15,
        INDEX_TYPE_PSY = 16,
        INDEX_TYPE_AR_BR = 17,
        INDEX_TYPE_VR = 18,
        INDEX_TYPE_OBV = 19,
        INDEX_TYPE_BBI = 20,
        INDEX_TYPE_SAR = 21,
        INDEX_TYPE_TOWER = 22,
        INDEX_TYPE_TAPI = 23,
        INDEX_TYPE_CDP = 24,
        INDEX_TYPE_EXPMA = 25,
        INDEX_TYPE_DK = 26,
        INDEX_TYPE_MASS = 27,
        INDEX_TYPE_MIKE = 28,
        INDEX_TYPE_CHO = 29,
        INDEX_TYPE_SM = 30,
        INDEX_TYPE_SMI = 31,
        INDEX_TYPE_ZYP = 32,
        INDEX_TYPE_ZYV = 33,
        INDEX_TYPE_OSC = 34,
        INDEX_TYPE_HOTPOINT = 35,
        INDEX_TYPE_MA_BIAS_PRICE = 36,
        INDEX_TYPE_MA_BIAS_VOLUME = 37,
        INDEX_TYPE_KD = 38,
        INDEX_TYPE_BLJTD = 39
    }

    /// <summary>
    /// 主图指标类型
    /// </summary>
    public enum MainIndex
    {
        /// <summary>
        /// 均线指标
        /// </summary>
        MAL = 0,
        /// <summary>
        /// 布林线
        /// </summary>
        Boll = 1,
        /// <summary>
        /// 无
        /// </summary>
        None = 2,
        Min = 3
    }

    #region 行情菜单显示枚举
    /// <summary>
    /// 行情右健菜单类型
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// No member has value 1. KLine is 0, so an unassigned MenuType reads as KLine.
        /// </summary>
        KLine = 0,
        Line = 2,
        Index = 3
    }
    /// <summary>
    /// 画线命中测试
    /// </summary>
    public enum NewsHitTest
    {
        /// <summary>
        /// None is 0, so a hit-test result that has not been set reads as no hit.
        /// </summary>
        None = 0,
        KindTitle = 1,
        NewsLine = 2,
    }
    #endregion

    #region 行情控件操作
    /// <summary>
    /// 行情控件消息
    /// </summary>
    public enum QuoteControlMessage
    {
        /// <summary>
        /// 清空 报价面板数据
        /// </summary>
        Clear = 3, 
        /// <summary>
        /// 开盘
        /// </summary>
        Open = 4,
        /// <summary>
        /// 闭盘
        /// </summary>
        QuoteClose = 5,
        /// <summary>
        /// t+0 平仓
        /// </summary>
        BalancePrice = 11,
        SetAvlValue = 12,
        ResetCalc = 13,
        UpdatPreferenceTime = 14,
    }

    /// <summary>
    /// 行情控件排序 ,数值是服务端的字段支持类型；
    /// </summary>
    public enum QuoteSortColumn
    {
       
        /// <summary>
        /// 无排序；
        /// </summary>
        None = 0,
        /// <summary>
        /// 涨跌%
        /// </summary>
        ChangeRate=10,
        /// <summary>
        /// 现价
        /// </summary>
        Last=11,
        /// <summary>
        /// 涨跌值;
        /// </summary>
        Change=12,
        /// <summary>
        /// 成交量
        /// </summary>
        TotalVolume=14,
        /// <summary>
        /// 单量
        /// </summary>
        Volume=15,
        VolumeRatio=16,
        /// <summary>
        /// 开盘价;
        /// </summary>
        Open=17,
        /// <summary>
        /// 昨收
        /// </summary>
        Preclose=18,
        /// <summary>
        /// 最高;
        /// </summary>
        High=19,
        /// <summary>
        /// 最低
        /// </summary>
        Low=20,
        /// <summary>
        /// 成交额
        /// </summary>
        TotalTurnover=21,
        /// <summary>
        /// 振幅
        /// </summary>
        Amplitude=22,
        /// <summary>
        /// 买卖价
        /// </summary>
        Bid=29,
        /// <summary>
        /// 卖
        /// </summary>
        Ask=30,
        BidQty=31,
        OfferQty=32,
        PositionQty=33,
        VolumePre=34
    }
    /// <summary>
    /// 行情表格样式
    /// </summary>
    public enum QuoteGridFontStyle
    {
        /// <summary>
        /// Normal is 0, so an unassigned style reads as Normal. The values rise with size, Small
        /// (-1) &lt; Normal (0) &lt; Big (1), so styles can be compared numerically.
        /// </summary>
        Small=-1,
        Normal=0,
        Big=1,
        FontItalic=2,
        Grid=3
    }
    #endregion

    #region 行情跑马灯

    /// <summary>
    /// 跑马等排列方式
    /// </summary>
    [Serializable]
    public enum QuoteLaneDirection
    {
        /// <summary>
        /// The type is serialisable and its values are implicit: RightToLeft is 0 and BottomUp is
        /// 1. Inserting or reordering members changes the numbers that serialised data maps back
        /// to.
        /// </summary>
        RightToLeft,
        BottomUp
    }
    #endregion
    /// <summary>
    /// F10关联快车类型
    /// </summary>
    public enum RelevanceExpressType
    {
        /// <summary>
        /// 快车
        /// </summary>
        Category,
        /// <summary>
        /// 板块
        /// </summary>
        CustomPlate,
        /// <summary>
        /// 指数
        /// </summary>
        Plate
    }

    public enum AddPlace
    { 
        /// <summary>
        /// No member has value 0, so an unassigned AddPlace field is neither Up nor down.
        /// </summary>
        Up=1,
        down=2
    }

       #region 复权控件数据类型
    /// <summary>
    /// 复权数据数据类型
    /// </summary>
    public enum ResumeType
    {
        /// <summary>
        /// 前复权
        /// </summary>
        Forward = 0,
        /// <summary>
        /// 后复权
        /// </summary>
        Backward = 1,
        /// <summary>
        /// 自定义前复权
        /// </summary>
        CustomForward = 2,
        /// <summary>
        /// Values run 0 to 3. Forward is 0 and is what an unassigned ResumeType holds.
        /// </summary>
        CustomBackward=3
    }
    #endregion
    #endregion
}
