/*
 * Holds the checked or visible state of each entry in a chart's cycle menu as plain boolean flags,
 * all false on construction. The flags fall into three groups: the main view choice (None, KLine,
 * MinuteTik), the intraday and historical period entries, and the visibility switches for submenus
 * and export. Setters change only their own flag, so nothing keeps a group mutually exclusive.
 * IniteMainCycStatus and IniteCycStatus clear a group, so a caller can then set the single entry
 * that should appear checked.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 这个类指明一个周期菜单的所有菜单状态 是否被选中
    /// </summary>
    public class ChartCycMenuStatus
    {
        /// <summary>
        /// Main view flags, cleared together by IniteMainCycStatus.
        /// </summary>
        bool m_None;
        bool m_KLine;
        bool m_MinuteTik;
        /// <summary>
        /// Intraday period flags from one minute to four hours; IniteCycStatus clears all eleven.
        /// </summary>
        bool m_OneMinute;
        bool m_ThreeMinute;
        bool m_FiveMinute;
        bool m_TenMinute;
        bool m_FifteenMinute;
        bool m_ThirtyMinute;
        bool m_Hour;
        bool m_OneHalfHour;
        bool m_TowHour;
        bool m_ThreeHour;
        bool m_FourHour;
        /// <summary>
        /// Historical period flags; IniteCycStatus also clears these five, so both period groups
        /// reset as one.
        /// </summary>
        bool m_Day;
        bool m_Week;
        bool m_Month;
        bool m_Quarter;
        bool m_Year;
        /// <summary>
        /// Visibility switches for menu sections. Only VisibelFQ and VisibelCyc are cleared by
        /// IniteMainCycStatus; the other six keep their values and change only through their
        /// setters.
        /// </summary>
        bool m_VisibelFQ;
        bool m_VisibelCyc;
        bool m_VisibelFIndex;
        bool m_VisibelMIndex;
        bool m_VisibelChooseIndex;
        bool m_VisibelMainType;
        bool m_VisibelWindows;
        bool m_VisibelExport;

        /// <summary>
        /// 是否不显示任何窗口
        /// </summary>
        public bool None
        {
            get { return m_None; }
            // Setting None does not clear KLine or MinuteTik; callers that treat the three as one
            // choice reset them through IniteMainCycStatus first.
            set { m_None = value; }
        }
        /// <summary>
        /// 是否设置k线图
        /// </summary>
        public bool KLine
        {
            get { return m_KLine; }
            set { m_KLine=value; }
        }
        /// <summary>
        /// 是否设置分时图
        /// </summary>
        public bool MinuteTik
        {
            get { return m_MinuteTik; }
            set { m_MinuteTik=value; }
        }
        /// <summary>
        /// 实时周期菜单的一分
        /// </summary>
        public  bool OneMinute
        {
            get { return m_OneMinute; }
            // Setters in the period group do not clear one another, so OneMinute and Day can both
            // read true unless IniteCycStatus runs before a new period is set.
            set { m_OneMinute=value; }
        }
        /// <summary>
        /// 实时周期菜单的三分
        /// </summary>
        public bool ThreeMinute
        {
            get { return m_ThreeMinute; }
            set { m_ThreeMinute=value; }
        }
        /// <summary>
        /// 实时周期菜单的五分
        /// </summary>
        public bool FiveMinute
        {
            get { return m_FiveMinute; }
            set { m_FiveMinute=value; }
        }
        /// <summary>
        /// 实时周期菜单的十分
        /// </summary>
        public bool TenMinute
        {
            get { return m_TenMinute; }
            set { m_TenMinute=value; }
        }
        /// <summary>
        /// 实时周期菜单的十五分
        /// </summary>
        public bool FifteenMinute
        {
            get { return m_FifteenMinute; }
            set { m_FifteenMinute=value; }
        }
        /// <summary>
        /// 实时周期菜单的三十分
        /// </summary>
        public bool ThirtyMinute
        {
            get { return m_ThirtyMinute; }
            set { m_ThirtyMinute=value; }
        }
        /// <summary>
        /// 实时周期菜单的一时
        /// </summary>
        public bool Hour
        {
            get { return m_Hour; }
            set { m_Hour=value; }
        }
        /// <summary>
        /// 实时周期菜单的一个半小时
        /// </summary>
        public bool OneHalfHour
        {
            get { return m_OneHalfHour; }
            set { m_OneHalfHour=value; }
        }
        /// <summary>
        /// 实时周期菜单的两小时
        /// </summary>
        public bool TowHour
        {
            get { return m_TowHour; }
            set { m_TowHour=value; }
        }
        /// <summary>
        /// 实时周期菜单的三小时
        /// </summary>
        public bool ThreeHour
        {
            get { return m_ThreeHour; }
            set { m_ThreeHour=value; }
        }
        /// <summary>
        /// 实时周期菜单的四小时
        /// </summary>
        public bool FourHour
        {
            get { return m_FourHour; }
            set { m_FourHour=value; }
        }
        /// <summary>
        /// 历史周期的日
        /// </summary>
        public bool Day
        {
            get { return m_Day; }
            set { m_Day=value; }
        }
        /// <summary>
        /// 历史周期的周
        /// </summary>
        public bool Week
        {
            get { return m_Week; }
            set { m_Week=value; }
        }
        /// <summary>
        /// 历史周期的月
        /// </summary>
        public bool Month
        {
            get { return m_Month; }
            set { m_Month=value; }
        }
        /// <summary>
        /// 历史周期的季度
        /// </summary>
        public bool Quarter
        {
            get { return m_Quarter; }
            set { m_Quarter=value; }
        }
        /// <summary>
        /// 历史周期的年
        /// </summary>
        public bool Year
        {
            get { return m_Year; }
            set { m_Year=value; }
        }
        /// <summary>
        /// 价格菜单的自定义可见
        /// </summary>
        public bool VisibelFQ
        {
            get { return m_VisibelFQ; }
            set { m_VisibelFQ=value; }
        }
        /// <summary>
        /// 历史周期菜单的自定义可见
        /// </summary>
        public bool VisibelCyc
        {
            get { return m_VisibelCyc; }
            set { m_VisibelCyc=value; }
        }
        /// <summary>
        /// 菜单中的技术指标可见
        /// </summary>
        public bool VisibelFIndex
        {
            get { return m_VisibelFIndex; }
            set { m_VisibelFIndex=value; }
        }
        /// <summary>
        /// 菜单中的自主指标可见
        /// </summary>
        public bool VisibelMIndex
        {
            get { return m_VisibelMIndex; }
            set { m_VisibelMIndex=value; }
        }
        /// <summary>
        /// 菜单中的选择指标可见
        /// </summary>
        public bool VisibelChooseIndex
        {
            get { return m_VisibelChooseIndex; }
            set { m_VisibelChooseIndex=value; }
        }
        /// <summary>
        /// 菜单中的主视图类型可见
        /// </summary>
        public bool VisibelMainType
        {
            get { return m_VisibelMainType; }
            set { m_VisibelMainType=value; }
        }
        /// <summary>
        /// 菜单中的显示方式可见
        /// </summary>
        public bool VisibelWindows
        {
            get { return m_VisibelWindows; }
            set { m_VisibelWindows=value; }
        }
        /// <summary>
        /// 菜单中的数据导出
        /// </summary>
        public bool VisibelExport
        {
            get { return m_VisibelExport; }
            // Like the other visibility setters, this has no side effects, and neither Inite
            // method resets the export flag.
            set { m_VisibelExport=value; }
        }
        /// <summary>
        /// 初始化菜单状态k 线图，分时图被选择的状态
        /// </summary>
        public void IniteMainCycStatus()
        {
            // Resets the three main view flags plus VisibelCyc and VisibelFQ; the other visibility
            // flags and every period flag keep their values.
            m_None = false;
            m_MinuteTik = false;
            m_KLine = false;
            m_VisibelCyc = false;
            m_VisibelFQ = false;
           
        }
        /// <summary>
        /// 初始化菜单状态历史周期和实时周期被选中的状态
        /// </summary>
        public void IniteCycStatus()
        {
            // Clears all sixteen period flags, intraday and historical, and nothing else; the main
            // view and visibility flags are untouched. For example, if Day was true, calling this
            // and then setting Week leaves Week as the only checked period.
            m_Day = false;
            m_FifteenMinute = false;
            m_FiveMinute = false;
            m_Hour = false;
            m_Month = false;
            m_OneMinute = false;
            m_Quarter = false;
            m_TenMinute = false;
            m_ThirtyMinute = false;
            m_ThreeMinute = false;
            m_Week = false;
            m_Year = false;
            // The hour-based flags are cleared last; the order carries no meaning because every
            // assignment is independent.
            m_FourHour = false;
            m_ThreeHour = false;
            m_OneHalfHour = false;
            m_TowHour = false;
        }

    }
}
