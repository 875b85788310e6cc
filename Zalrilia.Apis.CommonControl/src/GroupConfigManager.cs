/*
 * Holds the shared goods group configurations and the nominal quote pages, matches each goods to
 * its configuration, and reads trading times from that configuration. FillConfig looks up the
 * goods under m_SyncRoot and hands the configuration it finds to the goods. The three time getters
 * go through ConfigOf, which fills the configuration on first use and then reads the goods' own
 * Config. InitNominalGroupConfig loads an XML file into QuoteCategoryManager's nominal settings
 * and refills PageList. FillConfig reads those settings when it runs, so the nominal file affects
 * only goods that are filled after the file is loaded.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 品名组配置（每个交易所、商品类别的交易时段、默认周期、是否有成交量），由 CacheManager 从
    /// GoodsGroupInfo 与 Exchange 缓存表建立；另读名义牌配置文件。
    /// </summary>
    public static class GroupConfigManager
    {
        /// <summary>
        /// Guards m_Configs during FillConfig's lookups. Other code can take the same lock through
        /// SyncRoot.
        /// </summary>
        static readonly object m_SyncRoot = new object();
        static readonly GroupConfigCollection m_Configs = new GroupConfigCollection();
        static readonly Collection<LablePage> m_PageList = new Collection<LablePage>();

        public static object SyncRoot { get { return m_SyncRoot; } }

        public static GroupConfigCollection Configs { get { return m_Configs; } }

        /// <summary>名义牌报价页签</summary>
        public static Collection<LablePage> PageList { get { return m_PageList; } }

        /// <summary>
        /// 找到商品所属的品名组配置并设给商品：先找 "交易所 类别"，再找该交易所不分类别的配置，再找该交易所任一配置
        /// </summary>
        public static void FillConfig(QuoteGoods goods)
        {
            if (goods == null) return;
            GoodsGroupConfig config = null;
            lock (m_SyncRoot)
            {
                // Keys follow the Id form, with the sort written as its integer. For example,
                // exchange 81 with sort 2 gives "81 2", and the fallback key uses the integer of
                // GoodsType.None.
                string key = goods.ExchangeCode + " " + (int)goods.Sort;
                string keyNone = goods.ExchangeCode + " " + (int)GoodsType.None;
                // The last fallback is the first configuration, in collection order, whose
                // ExchangeCode matches. When the exchange has no configuration at all, config is
                // null and the goods is left as it was.
                if (m_Configs.Contains(key)) config = m_Configs[key];
                else if (m_Configs.Contains(keyNone)) config = m_Configs[keyNone];
                else config = m_Configs.FirstOrDefault(c => c.ExchangeCode == goods.ExchangeCode);
            }
            if (config == null) return;
            GoodsCategory category = null;
            // Only goods on the nominal exchange take their volume flag from a category entry that
            // matches both exchange and sort, with sort compared as an integer. All other goods go
            // through the one-argument overload.
            if (QuoteCategoryManager.HasNominal && goods.ExchangeCode == QuoteCategoryManager.NominalExchangeCode
                && GoodsCategoryConfigManager.Instance.ConfigList != null)
            {
                category = GoodsCategoryConfigManager.Instance.ConfigList.FirstOrDefault(c => c.ExchangeCode == goods.ExchangeCode && c.Sort == (int)goods.Sort);
            }
            if (category != null) goods.SetGoodsGroupInfo(config, category.HasVolume);
            else goods.SetGoodsGroupInfo(config);
        }

        static GoodsGroupConfig ConfigOf(QuoteGoods goods)
        {
            if (goods == null) return null;
            // Fills lazily: a goods whose Config is still null is matched now, so the getters work
            // even if FillConfig was never called for it.
            if (goods.Config == null) FillConfig(goods);
            return goods.Config;
        }

        /// <summary>
        /// 清盘时间（交易日开始，CacheManager 以 Open 记入；也认 Clear），没有时为 DateTime.MinValue
        /// </summary>
        public static DateTime GetClearTime(QuoteGoods goods)
        {
            GoodsGroupConfig config = ConfigOf(goods);
            if (config == null) return DateTime.MinValue;
            // Takes whichever Clear or Open entry comes first in Time; neither kind is preferred
            // over the other.
            TradeTime time = config.Time.FirstOrDefault(t => t.TradeTimeType == TradeTimeType.Clear || t.TradeTimeType == TradeTimeType.Open);
            return time == null ? DateTime.MinValue : time.DateTime;
        }

        /// <summary>
        /// 第一个交易时段的开盘时间，没有时为 DateTime.MinValue
        /// </summary>
        public static DateTime GetOpenTime(QuoteGoods goods)
        {
            GoodsGroupConfig config = ConfigOf(goods);
            if (config == null) return DateTime.MinValue;
            // Uses the first Start entry in Time. A configuration without one yields MinValue.
            TradeTime time = config.Time.FirstOrDefault(t => t.TradeTimeType == TradeTimeType.Start);
            return time == null ? DateTime.MinValue : time.DateTime;
        }

        /// <summary>
        /// 最后一个交易时段的收盘时间，没有时为 DateTime.MaxValue
        /// </summary>
        public static DateTime GetCloseTime(QuoteGoods goods)
        {
            GoodsGroupConfig config = ConfigOf(goods);
            if (config == null) return DateTime.MaxValue;
            // Uses the last Stop entry in Time, so with sessions listed in order this is the close
            // of the final session.
            TradeTime time = config.Time.LastOrDefault(t => t.TradeTimeType == TradeTimeType.Stop);
            return time == null ? DateTime.MaxValue : time.DateTime;
        }

        /// <summary>
        /// 读名义牌配置：&lt;Nominal ExchangeCode="" Abbr="" Quote="true|false"/&gt; 设定名义牌交易所，
        /// 各 &lt;LablePage LableName="" Sort="" Position=""/&gt; 为其报价页签（GoodsCategory 元素由 GoodsCategoryConfigManager 读）
        /// </summary>
        public static void InitNominalGroupConfig(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops Load from fetching external DTDs or entities that the file
            // refers to.
            doc.XmlResolver = null;
            doc.Load(fileName);
            // Only the first Nominal element is read. If it is absent or its ExchangeCode is
            // empty, the QuoteCategoryManager settings keep their previous values.
            XmlElement nominal = doc.GetElementsByTagName("Nominal").OfType<XmlElement>().FirstOrDefault();
            if (nominal != null && !string.IsNullOrEmpty(nominal.GetAttribute("ExchangeCode")))
            {
                QuoteCategoryManager.NominalExchangeCode = nominal.GetAttribute("ExchangeCode");
                QuoteCategoryManager.NominalExchangeAbbr = nominal.GetAttribute("Abbr");
                QuoteCategoryManager.HasNominal = true;
                // Quote counts as true only for the text "true" in any letter case. Any other
                // value, including a missing attribute, gives false.
                QuoteCategoryManager.HasNominalQuote = string.Equals(nominal.GetAttribute("Quote"), "true", StringComparison.OrdinalIgnoreCase);
            }
            // The page list is cleared even when there is no Nominal element, so each load
            // replaces the pages instead of adding to them.
            m_PageList.Clear();
            foreach (XmlElement page in doc.GetElementsByTagName("LablePage"))
            {
                LablePage item = new LablePage();
                item.LableName = page.GetAttribute("LableName");
                // GetAttribute returns an empty string for a missing attribute, so absent values
                // become empty text. Sort and Position are kept as strings.
                item.Sort = page.GetAttribute("Sort");
                item.Position = page.GetAttribute("Position");
                m_PageList.Add(item);
            }
        }
    }
}
