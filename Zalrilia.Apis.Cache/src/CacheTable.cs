using System;
using System.Data;

using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.Cache
{
    /// <summary>
    /// 缓存表
    /// </summary>
    public class CacheTable : DataTable
    {
        /// <summary>
        /// Keys under which the property values are stored in ExtendedProperties; renaming them
        /// stops values that were stored under the old keys from being read back.
        /// </summary>
        private const string CacheTimeName = "CacheTime";
        private const string PremissionName = "Premission";
        private CacheType m_Type;

        /// <summary>
        /// 表示数据的类型
        /// </summary>
        public CacheType Type
        {
            get { return m_Type; }
        }

        private DateTime m_CacheTime;
        /// <summary>
        /// 缓存的时间
        /// </summary>
        public DateTime CacheTime
        {
            get
            {
                return m_CacheTime;
            }
            set
            {
                m_CacheTime = value;
                // The time is kept in ExtendedProperties as text with millisecond precision, e.g.
                // 2:05:07.5 pm on the first of March becomes "...-03-01 14:05:07.500", so it
                // survives when the table is saved with its extended properties;
                // InitExtentProperties reads it back.
                string cache = value.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // Contains is checked first because Hashtable.Add throws on a key that is already
                // present, which would happen on the second assignment.
                if (this.ExtendedProperties.Contains(CacheTimeName))
                    this.ExtendedProperties[CacheTimeName] = cache;
                else
                    this.ExtendedProperties.Add(CacheTimeName, cache);
            }
        }
        private string m_Premission;
        /// <summary>
        /// 权限控制，兼容旧的模式
        /// </summary>
        public string Premission
        {
            get
            {
                return m_Premission;
            }
            set
            {
                m_Premission = value;
                // Kept in ExtendedProperties beside the field, like CacheTime, so a reloaded table
                // can restore it through InitExtentProperties.
                if (this.ExtendedProperties.Contains(PremissionName))
                    this.ExtendedProperties[PremissionName] = value;
                else
                    this.ExtendedProperties.Add(PremissionName, value);
            }
        }

        /// <summary>
        /// 使用指定的类型创建对象
        /// </summary>
        /// <param name="type">指定的类型</param>
        public CacheTable(CacheType type)
        {
            m_Type = type;
            // The table name carries the type, e.g. CacheType.Sector gives "Sector";
            // InitExtentProperties relies on this to recover Type.
            base.TableName = type.ToString();
        }

        /// <summary>
        /// 从扩展属性中初始化 属性
        /// </summary>
        internal void InitExtentProperties()
        {
            // TableName must be the exact name of a CacheType member, as the constructor sets it;
            // any other name makes Enum.Parse throw before the extended properties are read.
            m_Type = (CacheType)Enum.Parse(typeof(CacheType), this.TableName);
            if (this.ExtendedProperties.Contains(CacheTimeName))
                DateTimeHelper.TryParse(this.ExtendedProperties[CacheTimeName], out m_CacheTime);
            if (this.ExtendedProperties.Contains(PremissionName))
                m_Premission = string.Empty + this.ExtendedProperties[PremissionName];
        }
    }

    /// <summary>
    /// 保存缓存进度事件的参数
    /// </summary>
    public class CacheProgressEventArgs : System.EventArgs
    {
        private int m_MaxCount;
        /// <summary>
        /// 最大进度
        /// </summary>
        public int MaxCount
        {
            get { return m_MaxCount; }
        }

        private CacheType m_CurrentCache;
        /// <summary>
        /// 当前缓存的类型
        /// </summary>
        public CacheType CurrentCache
        {
            get { return m_CurrentCache; }
        }

        private int m_Current;
        /// <summary>
        ///  当前
        /// </summary>
        public int Current
        {
            get { return m_Current; }
        }


        private CacheLoadMode m_Mode;
        /// <summary>
        /// 缓存模式
        /// </summary>
        public CacheLoadMode Mode
        {
            get { return m_Mode; }
        }

        /// <summary>
        /// 用指定的进度初始化参数
        /// </summary>
        /// <param name="maxCount">最大的进度</param>
        /// <param name="current">当前的进度</param>
        /// <param name="currentCache">当前缓存的类型</param>
        /// <param name="mode">加载的方式</param>
        public CacheProgressEventArgs(int maxCount, int current, CacheType currentCache, CacheLoadMode mode)
        {
            // The values are stored as given; nothing here requires current to lie between zero
            // and maxCount.
            m_MaxCount = maxCount;
            m_Current = current;
            m_CurrentCache = currentCache;
            m_Mode = mode;
        }
    }

    /// <summary>
    /// 加载数据的模式
    /// </summary>
    [Flags]
    [Serializable]
    public enum CacheLoadMode
    {
        /// <summary>
        /// 加载本地数据
        /// </summary>
        LoadLocal = 1,
        /// <summary>
        /// 补充数据
        /// </summary>
        Supple = 2,
        /// <summary>
        /// 加载本地数据并补充数据
        /// </summary>
        LoadLocalAndSupple = 3,
        /// <summary>
        /// 在线补充数据 (the rows that the server supplies)
        /// </summary>
        Online = Supple
    }

    /// <summary>
    /// 表示数据的意义
    /// </summary>
    public enum CacheType
    {
        /// <summary>
        /// 非通过指标生成的
        /// </summary>
        Other = 0,
        /// <summary>
        /// 市场集合信息
        /// </summary>
        MarketCollect = 52,
        /// <summary>
        /// 市场详细信息
        /// </summary>
        MarketDetail = 53,
        /// <summary>
        /// 静态指数的集合信息
        /// </summary>
        StaticIndexCollect = 54,
        /// <summary>
        /// 市场
        /// </summary>
        Exchange = 4023,
        /// <summary>
        /// 现汇牌价
        /// </summary>
        RmbRate = 4026,
        /// <summary>
        /// 板块
        /// </summary>
        Sector = 4031,
        /// <summary>
        /// 券商代码
        /// </summary>
        BrokerCode = 4033,
        /// <summary>
        /// Level2报价明细
        /// </summary>
        QuoteHeadDetail = 4034,
        /// <summary>
        /// 报价头
        /// </summary>
        QuoteHead = 4035,
        /// <summary>
        /// 指数成分
        /// </summary>
        IndexComponent = 4036,
        /// <summary>
        /// 商品类型
        /// </summary>
        GoodsGroupInfo = 4042,
        /// <summary>
        /// 经济指标
        /// </summary>
        EconomyIndex = 4044,
        /// <summary>
        /// 热门板块
        /// </summary>
        HotPlate = 4048,
        /// <summary>
        /// 证券
        /// </summary>
        GoodsBaseInfo = 4057,
        /// <summary>
        /// 港股财务数据
        /// </summary>
        HKFinancialData = 4058,
        /// <summary>
        /// 沪深财务数据
        /// </summary>
        DomesticFinancialData = 4059,
        /// <summary>
        /// 港股涡轮
        /// </summary>
        HKWarrant = 4060,
        /// <summary>
        /// A股涡轮
        /// </summary>
        DomesticWarrant = 4061,
        /// <summary>
        /// AH证券信息
        /// </summary>
        AHGoods = 4062,
        /// <summary>
        /// 官方板块
        /// </summary>
        OfficialSector = 4065,
        /// <summary>
        /// AB证券信息
        /// </summary>
        ABGoods = 4066,
        /// <summary>
        /// 市场状态变化
        /// </summary>
        ExchangeChange = 4090,
        /// <summary>
        /// 完成
        /// </summary>
        Finished = 9999
    }
}
