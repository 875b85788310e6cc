/*
 * Builds the fixed two-level trees of stock ranges used for filtering quotes, one for the domestic
 * market and one for Hong Kong, and hands out the shared filter and query windows. InitData fills
 * both static collections with DistllType groups, and each group holds its options in GdstillList.
 * ClearData empties and nulls the collections, so the getters return null until InitData runs
 * again. A group carries a Btype equal to its position in its collection, while an option carries
 * a Dtype and a SeachTerm whose content varies with the Dtype and the group. DataOperateManager
 * keeps one instance of each window and creates a new one when none exists or the last one was
 * disposed.
 */
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// Both ranges live in static fields, so every caller shares the same collection objects and
    /// sees any change made through the references the getters return.
    /// </summary>
    internal static class DataDistllRange
    {
        //深市板块
        private static Collection<DistllType> m_DomesticRange;

        //港股范围
        private static Collection<DistllType> m_HKStockRange;

        /// <summary>
        /// 深市范围
        /// </summary>
        internal static Collection<DistllType> GetDomesticRange { get { return m_DomesticRange; } }

        /// <summary>
        /// 港股范围
        /// </summary>
        internal static Collection<DistllType> GetHKStockRange { get { return m_HKStockRange; } }

        /// <summary>
        /// 行情数据导入
        /// </summary>
        internal static void InitData()
        {
            // Each Init method allocates a fresh collection, so calling InitData again replaces
            // the earlier trees instead of appending to them, and references handed out before
            // still point at the old ones.
            InitDomesticRange();
            InitHKStockRange();
        }

        /// <summary>
        /// 数据清除
        /// </summary>
        internal static void ClearData()
        {
            // InitData must have run first: both fields start as null, and calling Clear on a null
            // field throws NullReferenceException, which also happens if ClearData is called twice
            // in a row.
            m_HKStockRange.Clear();
            m_HKStockRange = null;

            m_DomesticRange.Clear();
            m_DomesticRange = null;
        }

        private static void InitDomesticRange()
        {
            // Groups go into m_DomesticRange with Btype "0" to "6" in the order they are added,
            // matching their index, and options go into the current group's GdstillList with an
            // empty Btype.
            m_DomesticRange = new Collection<DistllType>();
            #region 代码注释
            //深市范围设置
            DistllType dr = null;
            // drtest always points at the group being filled, and each following dr is added to it
            // until drtest is replaced by the next group.
            DistllType drtest = null;
            //1.大的 市场
            drtest = new DistllType("市场", "0", string.Empty, string.Empty);
            m_DomesticRange.Add(drtest);
            
            // Options with Dtype "0" carry a comma-separated list of codes in SeachTerm; this one
            // is the union of the 深A list (18_1,18_9,18_39) and the 沪A list (17_1).
            dr = new DistllType("A股", string.Empty, "0", "18_1,18_9,18_39,17_1");//1,9,17,18,39为类型代号
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("B股", string.Empty, "0", "18_2,17_2");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("深A", string.Empty, "0", "18_1,18_9,18_39");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("沪A", string.Empty, "0", "17_1");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("深B", string.Empty, "0", "18_2");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("沪B", string.Empty, "0", "17_2");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("中小板", string.Empty, "0", "18_9");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("创业板", string.Empty, "0", "18_39");
            drtest.GdstillList.Add(dr);

            // 纯B股 is the only domestic market option with Dtype "1", and it carries no code list
            // in SeachTerm.
            dr = new DistllType("纯B股", string.Empty, "1", string.Empty);
            drtest.GdstillList.Add(dr);

            // The options' code lists overlap, so one code such as 18_1 appears under A股, 深A and
            // AB股 at once.
            dr = new DistllType("AB股", string.Empty, "0", "18_1,18_2,18_9,17_1,17_2");
            drtest.GdstillList.Add(dr);

            //2.新股
            drtest = new DistllType("新股", "1", string.Empty, string.Empty);
            m_DomesticRange.Add(drtest);

            // Under 新股, options with Dtype "2" store a month count as text in SeachTerm: "3", "6"
            // or "12".
            dr = new DistllType("上市3个月", string.Empty, "2", "3");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("上市6个月", string.Empty, "2", "6");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("上市12个月", string.Empty, "2", "12");
            drtest.GdstillList.Add(dr);
            
            // 发行未上市 uses Dtype "3" with an empty SeachTerm and is the only option in this group
            // without a month count.
            dr = new DistllType("发行未上市", string.Empty, "3", string.Empty);
            drtest.GdstillList.Add(dr);
            
            //3.沪深热点板块
            drtest = new DistllType("沪深热点板块", "2", string.Empty, string.Empty);
            // This group, like 多元行业, 证监会行业 and 自定义 below, is added with an empty GdstillList.
            m_DomesticRange.Add(drtest);
            
            //4.地区
            drtest = new DistllType("地区", "3", string.Empty, string.Empty);
            m_DomesticRange.Add(drtest);

            // Region options use Dtype "5" and repeat their display name as SeachTerm, 31 options
            // in all, so renaming one means changing both strings.
            dr = new DistllType("安徽", string.Empty, "5", "安徽");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("北京", string.Empty, "5", "北京");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("重庆", string.Empty, "5", "重庆");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("福建", string.Empty, "5", "福建");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("甘肃", string.Empty, "5", "甘肃");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("广东", string.Empty, "5", "广东");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("广西", string.Empty, "5", "广西");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("贵州", string.Empty, "5", "贵州");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("海南", string.Empty, "5", "海南");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("河北", string.Empty, "5", "河北");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("河南", string.Empty, "5", "河南");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("黑龙江", string.Empty, "5", "黑龙江");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("湖北", string.Empty, "5", "湖北");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("湖南", string.Empty, "5", "湖南");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("吉林", string.Empty, "5", "吉林");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("江苏", string.Empty, "5", "江苏");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("江西", string.Empty, "5", "江西");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("辽宁", string.Empty, "5", "辽宁");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("内蒙古", string.Empty, "5", "内蒙古");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("宁夏", string.Empty, "5", "宁夏");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("青海", string.Empty, "5", "青海");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("山东", string.Empty, "5", "山东");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("山西", string.Empty, "5", "山西");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("陕西", string.Empty, "5", "陕西");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("上海", string.Empty, "5", "上海");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("四川", string.Empty, "5", "四川");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("天津", string.Empty, "5", "天津");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("西藏", string.Empty, "5", "西藏");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("新疆", string.Empty, "5", "新疆");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("云南", string.Empty, "5", "云南");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("浙江", string.Empty, "5", "浙江");
            drtest.GdstillList.Add(dr);
            
            //5.行业
            drtest = new DistllType("多元行业", "4", string.Empty, string.Empty);
            m_DomesticRange.Add(drtest);
            
            //6.证监会行业
            drtest = new DistllType("证监会行业", "5", string.Empty, string.Empty);
            m_DomesticRange.Add(drtest);
            
            //7.自定义
            drtest = new DistllType("自定义", "6", string.Empty, string.Empty);
            // 自定义 is the last domestic group, with Btype "6" at index 6.
            m_DomesticRange.Add(drtest);
            
            #endregion
        }

        private static void InitHKStockRange()
        {
            // The Hong Kong tree has the same layout but its own Btype numbering, "0" to "4", so
            // one Btype value names different groups in the two trees; for example, "1" is 新股 in
            // the domestic tree and A+H here.
            m_HKStockRange = new Collection<DistllType>();
            #region 代码注释
            //港股范围设置
            DistllType dr = null;
            DistllType drtest = null;
            //1.港股市场
            drtest = new DistllType("港股市场", "0", string.Empty, string.Empty);
            m_HKStockRange.Add(drtest);
            
            // 香港股票 combines the 香港主板 (81_10) and 香港创业 (81_11) code lists given below.
            dr = new DistllType("香港股票", string.Empty, "0", "81_10,81_11");
            drtest.GdstillList.Add(dr);
            
            // Here Dtype "1" marks 香港H股 and 香港红筹, each with a single code, whereas the domestic
            // option with Dtype "1" has no code list.
            dr = new DistllType("香港H股", string.Empty, "1", "81_1");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("香港主板", string.Empty, "0", "81_10");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("香港创业", string.Empty, "0", "81_11");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("香港红筹", string.Empty, "1", "81_2");
            drtest.GdstillList.Add(dr);

            // These three options hold a short lowercase name in SeachTerm instead of a code list.
            // The same Dtype "2" also marks the month-count options under 新股 in this tree, so
            // SeachTerm can only be read correctly together with the parent group.
            dr = new DistllType("国企成分", string.Empty, "2", "hscei");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("恒指成分", string.Empty, "2", "hsi");
            drtest.GdstillList.Add(dr);

            dr = new DistllType("红筹成分", string.Empty, "2", "hscci");
            drtest.GdstillList.Add(dr);
            
            //2.A+H
            drtest = new DistllType("A+H", "1", string.Empty, string.Empty);
            // A+H is added with no options.
            m_HKStockRange.Add(drtest);

            
            //3. 新股
            drtest = new DistllType("新股", "2", string.Empty, string.Empty);
            m_HKStockRange.Add(drtest);
            
            // These month-count options repeat the domestic 新股 options with the same Dtype values
            // and terms.
            dr = new DistllType("上市3个月", string.Empty, "2", "3");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("上市6个月", string.Empty, "2", "6");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("上市12个月", string.Empty, "2", "12");
            drtest.GdstillList.Add(dr);
            
            dr = new DistllType("发行未上市", string.Empty, "3", string.Empty);
            drtest.GdstillList.Add(dr);
            
            
            
            //4.多元行业
            drtest = new DistllType("多元行业", "3", string.Empty, string.Empty);
            m_HKStockRange.Add(drtest);
            

            //5.自定义
            drtest = new DistllType("自定义", "4", string.Empty, string.Empty);
            m_HKStockRange.Add(drtest);
            
            #endregion
        }

     
    }

    /// <summary>
    /// 数据范围类型
    /// </summary>
    internal class DistllType
    {
        /// <summary>
        /// Name is the display text. In the trees above, Btype is filled only on groups, and Dtype
        /// and SeachTerm only on options.
        /// </summary>
        public string Name { get => m_name; set=>m_name = value; }
        public string Btype { get => m_btype; set=>m_btype = value; }
        public string Dtype { get => m_dtype; set=>m_dtype = value; }

        /// <summary>
        /// The setter accepts any value, so assigning null replaces the empty default, and later
        /// Add calls on the list would then throw.
        /// </summary>
        internal Collection<DistllType> GdstillList { get => m_gdstillList; set => m_gdstillList = value; }

        public string SeachTerm { get => m_seachTerm; set => m_seachTerm = value; }

        private string m_name;
        private string m_btype;
        private string m_dtype;
        private string m_seachTerm;
        /// <summary>
        /// The field initializer runs for both constructors, so every instance starts with an
        /// empty, non-null child list.
        /// </summary>
        private Collection<DistllType> m_gdstillList = new Collection<DistllType>();//子类型集合
        /// <summary>
        /// The fourth argument is stored as SeachTerm, and all values are kept as given without
        /// checks, including null.
        /// </summary>
        internal DistllType(string name, string btype, string dtype, string sqlTrem)
        {
            m_name = name;
            m_btype = btype;
            m_dtype = dtype;
            m_seachTerm = sqlTrem;
        }
        /// <summary>
        /// Leaves all four strings null, unlike the trees above, which use string.Empty for unused
        /// fields.
        /// </summary>
        internal DistllType() { }
    }

    /// <summary>
    /// 行情数据筛选管理类
    /// </summary>
    public static class DataOperateManager
    {
        //选股器
        private static ConditionSelecedStockFrom m_selecedStock;
        //港股板块筛选器
        private static QuoteDataDistillFrom m_HKStockDataDistill;
        //牛熊证查询
        private static QueryCBBCFrom m_QueryCBBCFrom;

        //板块筛选器
        private static QuoteDataDistillFrom m_DomesticDistill;
        //衍生品查询
        private static QueryDerivativesStockFrom m_DerivativesStock;

        /// <summary>
        /// Each property read goes through an Init method that returns the cached form and builds a
        /// new one when the field is null or the form is disposed, as happens after a form shown
        /// with Show has been closed.
        /// </summary>
        internal static ConditionSelecedStockFrom SelecedStock
        {
            get { return InitSelecedStock(); }
        }

        private static ConditionSelecedStockFrom InitSelecedStock()
        {
            if (m_selecedStock == null || m_selecedStock.IsDisposed)
            {
                m_selecedStock = new ConditionSelecedStockFrom();
            }
            return m_selecedStock;
        }


        internal static QuoteDataDistillFrom HKStockDataDistill
        {
            get { return InitQuoteDataDistill(); }
        }

        private static QuoteDataDistillFrom InitQuoteDataDistill()
        {
            if (m_HKStockDataDistill == null || m_HKStockDataDistill.IsDisposed)
            {
                // The Hong Kong and domestic filters use separate fields, so they are two distinct
                // instances of the same form class.
                m_HKStockDataDistill = new QuoteDataDistillFrom();
            }
            // InitData runs on every access, not only on creation, so each read of
            // HKStockDataDistill re-initializes the cached window with DataDistillType.HKStock.
            m_HKStockDataDistill.InitData(DataDistillType.HKStock);
            return m_HKStockDataDistill;
        }

        internal static QueryCBBCFrom queryCBBCFrom
        {
            get { return InitqueryCBBFrom(); }
        }

        private static QueryCBBCFrom InitqueryCBBFrom()
        {
            if (m_QueryCBBCFrom == null || m_QueryCBBCFrom.IsDisposed)
            {
                m_QueryCBBCFrom = new QueryCBBCFrom();
            }
            return m_QueryCBBCFrom;
        }
        /// <summary>
        /// 板块筛选器
        /// </summary>
        internal static QuoteDataDistillFrom DomesticDistill
        {
            get { return InitDomesticDistill(); }
        }

        /// <summary>
        /// 初始化深市板块筛选器
        /// </summary>
        /// <returns></returns>
        private static QuoteDataDistillFrom InitDomesticDistill()
        {
            if (m_DomesticDistill == null || m_DomesticDistill.IsDisposed)
            {
                m_DomesticDistill = new QuoteDataDistillFrom();
            }
            // As with the Hong Kong filter, every read of DomesticDistill calls InitData again,
            // here with DataDistillType.Domestic.
            m_DomesticDistill.InitData(DataDistillType.Domestic);
            return m_DomesticDistill;
        }

        /// <summary>
        /// 衍生品查询
        /// </summary>
        internal static QueryDerivativesStockFrom DerivativesStock
        {
            get {
                return InitDerivativesStock();
             }
        }

        /// <summary>
        /// 初始化衍生品查询
        /// </summary>
        /// <returns></returns>
        private static QueryDerivativesStockFrom InitDerivativesStock()
        {
            if (m_DerivativesStock == null || m_DerivativesStock.IsDisposed)
            {
                m_DerivativesStock = new QueryDerivativesStockFrom();
            }
            return m_DerivativesStock;
        }

        /// <summary>
        ///打开板块筛选窗口
        /// </summary>
        /// <returns>数据板块筛选器</returns>
        public static QuoteDataDistillFrom OpenHKStockDataDistill()
        {
            // Returns the window without displaying it, and the caller decides whether to call
            // Show or ShowDialog.
            return DataOperateManager.HKStockDataDistill;
        }
        /// <summary>
        ///打开板块筛选窗口
        /// </summary>
        /// <returns>数据板块筛选器</returns>
        public static QuoteDataDistillFrom OpenDomesticDataDistill()
        {
            return DataOperateManager.DomesticDistill;
        }
        /// <summary>
        /// 打开选股窗口
        /// </summary>
        /// <returns>选股窗口</returns>
        public static ConditionSelecedStockFrom OpenConditSelecedStock()
        {
            // While the cached form is alive, repeated calls return the same object rather than a
            // new window.
            return DataOperateManager.SelecedStock;
        }

        /// <summary>
        /// 打开牛熊证查询
        /// </summary>
        /// <returns></returns>
        public static QueryCBBCFrom OpenQueryCBBC()
        {
            return DataOperateManager.queryCBBCFrom;
        }

        /// <summary>
        /// 打开衍生品查询
        /// </summary>
        /// <returns></returns>
        public static QueryDerivativesStockFrom OpenQueryDerivativesStock()
        {
            return DataOperateManager.DerivativesStock;
        }
    }
}
