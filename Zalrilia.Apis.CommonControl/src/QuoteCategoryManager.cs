/*
 * Holds the quote category heads, status-bar indexes, custom plates and nominal-board settings as
 * shared static state, and turns rows of the in-memory goods table into QuoteGoods objects.
 * FindGoods builds each object once from its Goods row, its Financial and Warrant rows and its
 * group configuration. It picks the category through GetCategory and caches the object under the
 * exchange code, a space and the goods code. The Select methods build filter expressions over the
 * goods, index-component and custom-plate data and return DataRow arrays. SortRows strips failed
 * and repeated lookups, and exchange and index codes placed in filter text are quoted by Escape.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 行情商品与报价分类：CacheManager 填入的分类表头（Default/CurrentSource）、状态栏指数、自定义板块与名义牌设置，
    /// 以及在内存商品表（Caches Goods）上的各种查找。查到的商品对象按 Id 缓存，同一商品总是同一对象。
    /// </summary>
    public static class QuoteCategoryManager
    {
        /// <summary>
        /// Category heads used as dictionary keys; GetCategory scans them in enumeration order, and
        /// the first head whose Sorts list matches decides the category.
        /// </summary>
        static readonly QuoteCategoryDictionary m_Default = new QuoteCategoryDictionary();
        static readonly QuoteCategoryDictionary m_CurrentSource = new QuoteCategoryDictionary();
        /// <summary>
        /// Goods already built, keyed by "exchange goods". It is also the lock for FindGoods, so
        /// the check, build and add happen as one step and two threads never build the same goods
        /// twice.
        /// </summary>
        static readonly Dictionary<string, QuoteGoods> m_Goods = new Dictionary<string, QuoteGoods>();
        /// <summary>
        /// Backing field of StaticIndex; while it is null, SelectStaticIndex returns an empty list.
        /// </summary>
        static StaticIndexCollection m_StaticIndex;

        /// <summary>服务器下发的默认报价分类表头</summary>
        public static QuoteCategoryDictionary Default { get { return m_Default; } }

        /// <summary>当前（用户可改）的报价分类表头</summary>
        public static QuoteCategoryDictionary CurrentSource { get { return m_CurrentSource; } }

        /// <summary>当前界面可见、需要推送行情的商品</summary>
        public static ReadOnlyCollection<QuoteGoods> VisibleGoods { get; set; }

        /// <summary>自定义板块</summary>
        public static PlateCollection CustomPlate { get; set; }

        /// <summary>状态栏指数改变</summary>
        public static event EventHandler StaticIndexChanged;

        /// <summary>状态栏显示的指数；赋值后引发 StaticIndexChanged</summary>
        public static StaticIndexCollection StaticIndex
        {
            get { return m_StaticIndex; }
            set
            {
                m_StaticIndex = value;
                // Copying the event to a local means a handler removed on another thread between
                // the check and the call cannot cause a null call; the sender is null because the
                // class is static.
                EventHandler handler = StaticIndexChanged;
                if (handler != null) handler(null, EventArgs.Empty);
            }
        }

        /// <summary>配置了名义牌交易所</summary>
        public static bool HasNominal { get; set; }

        /// <summary>名义牌行情由本地生成</summary>
        public static bool HasNominalQuote { get; set; }

        /// <summary>名义牌交易所代码</summary>
        public static string NominalExchangeCode { get; set; }

        /// <summary>名义牌交易所简称</summary>
        public static string NominalExchangeAbbr { get; set; }

        /// <summary>选出名义牌商品的表达式，如 Exchange='99'</summary>
        public static string NominalQuoteFilterExpression
        {
            // With NominalExchangeCode "81" this gives Exchange='81'; a null code gives
            // Exchange=''.
            get { return "Exchange='" + NominalExchangeCode + "'"; }
        }

        /// <summary>
        /// 按交易所与代码取行情商品；商品表里没有时返回 null
        /// </summary>
        public static QuoteGoods FindGoods(string exchangeCode, string goodsCode)
        {
            // Both codes are trimmed and null counts as empty, so " 81 " and "81" share one cache
            // key; an empty code returns null before the lock is taken.
            exchangeCode = (exchangeCode ?? string.Empty).Trim();
            goodsCode = (goodsCode ?? string.Empty).Trim();
            if (exchangeCode.Length == 0 || goodsCode.Length == 0) return null;
            // Example: exchange "81" and goods "00700" give the id "81 00700", the same form
            // StaticIndex.Id builds.
            string id = exchangeCode + " " + goodsCode;
            lock (m_Goods)
            {
                QuoteGoods goods;
                if (m_Goods.TryGetValue(id, out goods)) return goods;
                DataRow row = Caches.Find(MemoryCacheType.Goods, exchangeCode, goodsCode);
                // A missing row is not cached, so a later call looks it up again and can succeed
                // once the goods table has it.
                if (row == null) return null;
                // Sort is read once and used both for the category and for the GoodsType cast; a
                // non-numeric cell becomes 0.
                int sort = ToInt(row["Sort"]);
                goods = new QuoteGoods(exchangeCode, goodsCode, GetCategory(exchangeCode, sort));
                // Prefixing string.Empty turns a null or DBNull cell into empty text instead of
                // throwing.
                goods.Name = string.Empty + row["Name"];
                goods.CompanyCode = string.Empty + row["CompanyCode"];
                goods.Sort = (GoodsType)sort;
                goods.Sort2 = ToInt(row["Sort2"]);
                goods.SectorCode = string.Empty + row["SectorCode"];
                goods.OfficialSector = string.Empty + row["OfficialSector"];
                goods.DecimalPlaces = ToInt(row["DecimalPlace"]);
                decimal d;
                // MiniFluct is parsed with the invariant culture, so "0.01" reads the same under
                // any system locale; on failure MinimumFluctuation is left as it was.
                if (decimal.TryParse(string.Empty + row["MiniFluct"], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d))
                    goods.MinimumFluctuation = d;
                goods.LotSize = ToInt(row["LotSize"]);
                goods.MarketCode = string.Empty + row["MarketCode"];
                goods.PriceUnit = string.Empty + row["PriceUnit"];
                goods.PriceCurrency = string.Empty + row["Currency"];
                goods.RelevanceCode = (string.Empty + row["RelateCode"]).Trim();
                DateTime listing;
                if (DateTimeHelper.TryParse(row["ListingDate"], out listing)) goods.ListingDate = listing;
                goods.ListingStatus = string.Empty + row["ListingStatus"];
                goods.Area = string.Empty + row["Area"];
                // 财务与窝轮资料按同名属性填入
                CopyFields(goods, Caches.Find(MemoryCacheType.Financial, exchangeCode, goodsCode));
                // Warrant columns are copied after financial ones, so a column present in both
                // ends with the warrant value.
                CopyFields(goods, Caches.Find(MemoryCacheType.Warrant, exchangeCode, goodsCode));
                GroupConfigManager.FillConfig(goods);
                // Add rather than the indexer: the lock guarantees the id is still absent here.
                m_Goods.Add(id, goods);
                return goods;
            }
        }

        /// <summary>
        /// 商品的报价分类：先看其品名组配置，再看名义牌分类配置，再看分类表头的 Sorts（"交易所_类别" 或 "类别"），否则为股票
        /// </summary>
        static QuoteCategory GetCategory(string exchangeCode, int sort)
        {
            // Group configs are keyed by exchange code, a space and the numeric sort, e.g. "81 3".
            string key = exchangeCode + " " + sort;
            // This lock is taken while FindGoods already holds the goods cache lock, so other code
            // must not take the two in the opposite order. A config whose category is None falls
            // through to the later checks.
            lock (GroupConfigManager.SyncRoot)
            {
                if (GroupConfigManager.Configs.Contains(key) && GroupConfigManager.Configs[key].QuoteCategory != QuoteCategory.None)
                    return GroupConfigManager.Configs[key].QuoteCategory;
            }
            // Nominal categories are consulted only when HasNominal is on and the goods is on the
            // nominal exchange; the first entry with the same exchange and sort wins.
            if (HasNominal && exchangeCode == NominalExchangeCode && GoodsCategoryConfigManager.Instance.ConfigList != null)
            {
                foreach (GoodsCategory category in GoodsCategoryConfigManager.Instance.ConfigList)
                {
                    if (category.ExchangeCode == exchangeCode && category.Sort == sort) return (QuoteCategory)category.Category;
                }
            }
            foreach (QuoteCategoryHead head in m_Default.Keys)
            {
                // Sorts is a comma list whose entries are "exchange_sort" or a bare sort. For
                // example, exchange "81" with sort 3 matches a head with Sorts "81_3,5" or "3".
                // Entries are compared exactly, so a space after a comma prevents a match.
                string[] sorts = (head.Sorts ?? string.Empty).Split(',');
                if (sorts.Contains(exchangeCode + "_" + sort) || sorts.Contains(sort.ToString())) return head.Type;
            }
            return QuoteCategory.Stock;
        }

        /// <summary>
        /// Copies each non-null cell of a row into the public writable QuoteGoods property of the
        /// same name, case-sensitive. Exchange and GoodsCode are never overwritten, and a null row
        /// does nothing.
        /// </summary>
        static void CopyFields(QuoteGoods goods, DataRow row)
        {
            if (row == null) return;
            foreach (DataColumn column in row.Table.Columns)
            {
                object value = row[column];
                if (value == null || value == DBNull.Value) continue;
                // The one column whose name differs from its property: AssetLiabilityRatio is
                // written to AssetsLiabilityRatio.
                string name = column.ColumnName == "AssetLiabilityRatio" ? "AssetsLiabilityRatio" : column.ColumnName;
                PropertyInfo p = typeof(QuoteGoods).GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (p == null || !p.CanWrite || name == "Exchange" || name == "GoodsCode") continue;
                // Enums take the cell as an integer, DateTime goes through DateTimeHelper, and the
                // rest convert with the invariant culture. A failing conversion or set only skips
                // that property, so one bad cell does not stop the others.
                try
                {
                    object v;
                    if (p.PropertyType.IsEnum) v = Enum.ToObject(p.PropertyType, Convert.ToInt32(value));
                    else if (p.PropertyType == typeof(DateTime)) v = DateTimeHelper.Parse(value);
                    else v = Convert.ChangeType(value, p.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
                    p.SetValue(goods, v, null);
                }
                catch (Exception) { }
            }
        }

        static int ToInt(object value)
        {
            int i;
            // Anything that is not an integer after trimming becomes 0, including null, DBNull,
            // empty text or "1.5"; " 12 " gives 12.
            return int.TryParse((string.Empty + value).Trim(), out i) ? i : 0;
        }

        static DataRow[] SortRows(IEnumerable<DataRow> rows)
        {
            // Drops null rows from failed lookups and repeated rows, which are compared by
            // reference.
            return rows.Where(r => r != null).Distinct().ToArray();
        }

        /// <summary>
        /// 按表达式选商品行。"IndexCode='X'" 选出指数 X 的成份股；fullSearch 为真时按交易所、代码排序。
        /// </summary>
        public static DataRow[] SelectGoodsRow(string filter, bool fullSearch)
        {
            // A null, empty or blank filter returns an empty array without a query.
            if (string.IsNullOrEmpty(filter) || filter.Trim().Length == 0) return new DataRow[0];
            // Recognises a filter that is nothing but IndexCode='X', optionally in parentheses and
            // in any letter case, such as " (indexcode='X1') ". Such a filter is answered from the
            // index-component table; a filter with any other clause goes to the goods table as
            // written.
            Match m = Regex.Match(filter, @"^\s*\(?\s*IndexCode\s*=\s*'([^']*)'\s*\)?\s*$", RegexOptions.IgnoreCase);
            if (m.Success) return SelectIndexComponentRow(m.Groups[1].Value);
            // Without fullSearch no sort order is passed.
            return Caches.Select(MemoryCacheType.Goods, filter, fullSearch ? "Exchange ASC, SecCode ASC" : null);
        }

        /// <summary>同交易所、同类别的商品行</summary>
        public static DataRow[] SelectGoodsSortRow(QuoteGoods goods)
        {
            if (goods == null) return new DataRow[0];
            // Sort is compared as the text of the numeric enum value, e.g. Sort='3'.
            return Caches.Select(MemoryCacheType.Goods, "Exchange='" + Escape(goods.ExchangeCode) + "' And Sort='" + (int)goods.Sort + "'", "SecCode ASC");
        }

        /// <summary>同交易所的商品行</summary>
        public static DataRow[] SelectGoodsExchangeRow(QuoteGoods goods)
        {
            if (goods == null) return new DataRow[0];
            return Caches.Select(MemoryCacheType.Goods, "Exchange='" + Escape(goods.ExchangeCode) + "'", "SecCode ASC");
        }

        /// <summary>指数的成份股行</summary>
        public static DataRow[] SelectIndexComponentRow(QuoteGoods goods)
        {
            return goods == null ? new DataRow[0] : SelectIndexComponentRow(goods.GoodsCode);
        }

        static DataRow[] SelectIndexComponentRow(string indexCode)
        {
            DataRow[] components = Caches.Select(MemoryCacheType.IndexComponent, "IndexCode='" + Escape(indexCode) + "'", "GoodsCode ASC");
            // Components are read in GoodsCode order, and each is looked up in the goods table by
            // its own Exchange and GoodsCode; SortRows then removes the ones not found and any
            // repeats.
            return SortRows(components.Select(c => Caches.Find(MemoryCacheType.Goods, c["Exchange"], c["GoodsCode"])));
        }

        /// <summary>自定义板块里的商品行，按板块中的顺序</summary>
        public static DataRow[] SelectCustomPlateGoods(string plateCode)
        {
            if (CustomPlate == null || plateCode == null || !CustomPlate.Contains(plateCode)) return new DataRow[0];
            // Null plate entries and goods missing from the goods table are dropped.
            return SortRows(CustomPlate[plateCode].GoodsList.Where(g => g != null).Select(g => Caches.Find(MemoryCacheType.Goods, g.ExchangeCode, g.GoodsCode)));
        }

        /// <summary>自选股（ZXG）板块里的商品行</summary>
        public static DataRow[] SelectDefaultCustomPlateGoods()
        {
            return SelectCustomPlateGoods("ZXG");
        }

        /// <summary>逐行比对交易所代码选出的商品行</summary>
        public static DataRow[] ForeachGoodRow(string exchangeCode)
        {
            DataTable table = Caches.MemoryData[MemoryCacheType.Goods];
            if (table == null) return new DataRow[0];
            List<DataRow> list = new List<DataRow>();
            // Scans every row under a lock on the table itself instead of using a filter
            // expression. Deleted rows are skipped, and the trimmed cell is compared ordinally, so
            // exchangeCode must already be trimmed and match case.
            lock (table)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && string.Equals((string.Empty + row["Exchange"]).Trim(), exchangeCode)) list.Add(row);
                }
            }
            return list.ToArray();
        }

        /// <summary>某交易所内再按表达式筛选的商品行</summary>
        public static DataRow[] GetzFilterGoodRow(string exchangeCode, string sortFilter)
        {
            string filter = "Exchange='" + Escape(exchangeCode) + "'";
            // sortFilter is wrapped in parentheses so an Or inside it stays limited to this
            // exchange. For example, "81" with "Sort='1' Or Sort='2'" gives Exchange='81' And
            // (Sort='1' Or Sort='2').
            if (!string.IsNullOrEmpty(sortFilter)) filter += " And (" + sortFilter + ")";
            return Caches.Select(MemoryCacheType.Goods, filter, "SecCode ASC");
        }

        /// <summary>
        /// 取表达式里某字段比较的全部值，去重后以逗号连接。如 ( Exchange='81' And Sort='1' ) Or ( Exchange='82' And Sort='1' ) 取 Exchange 得 "81,82"
        /// </summary>
        public static string GetKeyValues(string key, string filter)
        {
            if (string.IsNullOrEmpty(filter)) return string.Empty;
            // Matches key as a whole word, then =, then either a quoted value or an unquoted run
            // ending at a space or ')'; key is escaped so its characters are taken literally.
            // Example: key "Sort" over "Sort = 1 Or Sort='2'" yields "1,2".
            MatchCollection matches = Regex.Matches(filter, @"\b" + Regex.Escape(key) + @"\s*=\s*(?:'([^']*)'|([^\s\)]+))", RegexOptions.IgnoreCase);
            // Repeated values appear once; no match gives an empty string.
            return string.Join(",", matches.Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).Distinct().ToArray());
        }

        /// <summary>
        /// 分类明细里服务器给的字段名对应到行情商品的属性名（不分大小写）；不认识的原样返回
        /// </summary>
        public static string MapField(string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            // The case-insensitive lookup returns the property's own spelling, e.g. "goodscode"
            // gives "GoodsCode"; the lookup ignores surrounding spaces, but an unknown name comes
            // back untrimmed.
            PropertyInfo p = typeof(QuoteGoods).GetProperty(name.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return p != null ? p.Name : name;
        }

        /// <summary>状态栏指数对应的行情商品</summary>
        public static GoodsKeyedCollection SelectStaticIndex()
        {
            // Each status-bar index becomes its QuoteGoods through FindGoods, so the list holds
            // the shared cached objects. Indexes missing from the goods table are skipped, and a
            // repeated Id is added only once.
            GoodsKeyedCollection list = new GoodsKeyedCollection(QuoteCategory.Index);
            if (m_StaticIndex == null) return list;
            foreach (StaticIndex index in m_StaticIndex)
            {
                QuoteGoods goods = FindGoods(index.ExchangeCode, index.GoodsCode);
                if (goods != null && !list.Contains(goods.Id)) list.Add(goods);
            }
            return list;
        }

        static string Escape(string value)
        {
            // Doubles single quotes for DataTable filter literals, e.g. a'b becomes a''b; null
            // becomes empty.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
