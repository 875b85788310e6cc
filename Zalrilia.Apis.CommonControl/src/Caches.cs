/*
 * Process-wide store of in-memory DataTables keyed by MemoryCacheType. It also has helpers that
 * copy valid rows out of CacheManager's downloaded cache tables, and column sets for the tables
 * built elsewhere. Add replaces a table under the dictionary lock, while Find and Select read a
 * table under a lock on that table object, so writers that lock the same object stay in step with
 * them. A missing table yields null from Find, an empty array from Select and null from the Get
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Zalrilia.Apis.Cache;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 内存表：CacheManager 由下载的缓存表整理出的商品、窝轮、财务、指数成份、人民币汇率与键盘精灵表
    /// </summary>
    public static class Caches
    {
        /// <summary>
        /// This instance is also the lock for Add and for the MemoryTables indexer. The indexer
        /// locks the same object, and Monitor is re-entrant, so the nested lock taken inside Add
        /// does not block.
        /// </summary>
        static readonly MemoryTables m_MemoryData = new MemoryTables();

        /// <summary>
        /// 按类别存放的内存表；取不存在的类别得到 null
        /// </summary>
        public static MemoryTables MemoryData
        {
            get { return m_MemoryData; }
        }

        /// <summary>
        /// 登记（替换）一张内存表
        /// </summary>
        public static void Add(MemoryCacheType type, DataTable table)
        {
            lock (m_MemoryData)
            {
                m_MemoryData[type] = table;
            }
        }

        /// <summary>
        /// 按主键（如交易所、代码）找一行；表没有主键时依次比较前几列。找不到返回 null。
        /// </summary>
        public static DataRow Find(MemoryCacheType type, params object[] keys)
        {
            DataTable table = m_MemoryData[type];
            if (table == null || keys == null || keys.Length == 0) return null;
            // Keys become trimmed strings: the int 81 becomes "81", and null becomes the empty
            // string. Row cells are compared untrimmed.
            object[] values = keys.Select(k => (object)(string.Empty + k).Trim()).ToArray();
            lock (table)
            {
                // Rows.Find is used only when the key count equals the primary key width; a table
                // with no key, or a key of another width, is scanned instead.
                if (table.PrimaryKey.Length == values.Length) return table.Rows.Find(values);
                foreach (DataRow row in table.Rows)
                {
                    // Deleted rows are skipped because reading their current values throws.
                    if (row.RowState == DataRowState.Deleted) continue;
                    int i = 0;
                    while (i < values.Length && i < table.Columns.Count && string.Equals(string.Empty + row[i], (string)values[i])) i++;
                    // The first matching row in table order is returned.
                    if (i == values.Length) return row;
                }
            }
            return null;
        }

        public static DataRow[] Select(MemoryCacheType type, string filterExpression)
        {
            // A null sort leaves the DataTable's default order.
            return Select(type, filterExpression, null);
        }

        /// <summary>
        /// 按 DataTable 表达式筛选并排序；没有该表时返回空数组
        /// </summary>
        public static DataRow[] Select(MemoryCacheType type, string filterExpression, string sort)
        {
            DataTable table = m_MemoryData[type];
            // Returns an empty array, not null, so callers can loop without a check.
            if (table == null) return new DataRow[0];
            lock (table)
            {
                // A malformed filter or sort makes DataTable.Select throw; it is not caught here.
                return table.Select(filterExpression, sort);
            }
        }

        /// <summary>
        /// 有效的 AB 股对照（ACode、BCode）；未载入时为 null
        /// </summary>
        public static DataTable GetABGoods()
        {
            return ValidRows(CacheType.ABGoods);
        }

        /// <summary>
        /// 有效的 AH 股对照（AExchange、ACode、HExchange、HCode ...）；未载入时为 null
        /// </summary>
        public static DataTable GetAHGoods()
        {
            return ValidRows(CacheType.AHGoods);
        }

        /// <summary>
        /// 有效的香港窝轮（Exchange、WrtCode、Issuer、IssuerSName ...）；未载入时为 null
        /// </summary>
        public static DataTable GetHKWarrant()
        {
            return ValidRows(CacheType.HKWarrant);
        }

        /// <summary>
        /// 有效的热门概念板块（exchange、stockcode、conceptname）；未载入时为 null
        /// </summary>
        public static DataTable GetHotPlate()
        {
            return ValidRows(CacheType.HotPlate);
        }

        static DataTable ValidRows(CacheType type)
        {
            CacheTable source;
            // The start hangs the cache up (Hang empties it): the table is then read back from the cache folder.
            if (!CacheManager.Caches.ContainsKey(type) && !string.IsNullOrEmpty(CacheManager.Path)) CacheManager.LoadTable(type);
            if (!CacheManager.Caches.TryGetValue(type, out source) || source == null) return null;
            lock (source)
            {
                // A plain table: CacheTable has no parameterless constructor, so DataTable.Clone() throws on it.
                DataTable result = new DataTable(source.TableName);
                // Copies only column names and types, so the result has no primary key,
                // constraints or expressions.
                foreach (DataColumn column in source.Columns) result.Columns.Add(column.ColumnName, column.DataType);
                // A table without an IsValid column keeps all its rows. Otherwise a row stays only
                // if its trimmed value is "1": " 1" stays, while "0", "" or DBNull are dropped.
                bool hasValid = source.Columns.Contains("IsValid");
                foreach (DataRow row in source.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    if (hasValid && (string.Empty + row["IsValid"]).Trim() != "1") continue;
                    result.ImportRow(row);
                }
                // ImportRow keeps each row's state, such as Added or Modified; AcceptChanges turns
                // every row of the copy to Unchanged.
                result.AcceptChanges();
                // The result is a detached copy, so changes to it never reach CacheManager.Caches.
                return result;
            }
        }

        static DataColumn[] Columns(Type type, params string[] names)
        {
            // Creates new DataColumn objects on each call, so every table built from a set gets
            // its own columns; a DataColumn already in one table cannot be added to another.
            return names.Select(n => new DataColumn(n, type)).ToArray();
        }

        /// <summary>
        /// 商品表：前两列为 Exchange、SecCode（主键），其余为基本资料
        /// </summary>
        public static DataColumn[] InitGoodsColumn()
        {
            // Eighteen columns, all strings, including numeric-looking ones such as DecimalPlace
            // and LotSize, so readers have to parse them.
            return Columns(typeof(string), "Exchange", "SecCode", "CompanyCode", "Name", "Sort", "Sort2", "SectorCode",
                "OfficialSector", "DecimalPlace", "MiniFluct", "LotSize", "MarketCode", "PriceUnit", "Currency",
                "RelateCode", "ListingDate", "ListingStatus", "Area");
        }

        /// <summary>
        /// 窝轮表：Exchange、GoodsCode 为主键
        /// </summary>
        public static DataColumn[] InitWarrentColumn()
        {
            return Columns(typeof(string), "Exchange", "GoodsCode", "Direction", "WarrantsSort", "Nature", "Cbbc",
                "ListingDate", "MaturityDate", "Issuer", "IssuerName");
        }

        /// <summary>
        /// 财务表：ExchangeCode、GoodsCode 为主键
        /// </summary>
        public static DataColumn[] InitFinancialColumn()
        {
            List<DataColumn> list = new List<DataColumn>();
            list.AddRange(Columns(typeof(string), "ExchangeCode", "GoodsCode"));
            // Twenty-five decimal figures follow the two string keys, then one int column and
            // three strings, 31 columns in all. Because the keys come first, Find's column scan
            // still works on a table without a primary key.
            list.AddRange(Columns(typeof(decimal), "Eps", "YearEps", "NegotiableShares", "TotalShares", "Naps", "Naps1",
                "NetAssets", "NetProfit", "OperatingIncome", "NetOperatingIncome", "OperatingProfitRatio", "Roe",
                "NetProfitRate", "NetProfitGrowthRate", "CashFlowPerShare", "FreeCashFlow", "LastDps", "DividendPerShare",
                "DividendPerShare1", "DividendRatio", "AssetLiabilityRatio", "CapitalAdequacyRatio", "Cps", "Ups", "Cenps"));
            list.Add(new DataColumn("FinancialState", typeof(int)));
            list.AddRange(Columns(typeof(string), "Currency", "ReportCurrency", "EndDate"));
            return list.ToArray();
        }

        /// <summary>
        /// 指数成份表：IndexCode、Exchange、GoodsCode
        /// </summary>
        public static DataColumn[] InitIndexComponentColumn()
        {
            return Columns(typeof(string), "IndexCode", "Exchange", "GoodsCode");
        }

        /// <summary>
        /// 人民币汇率表（每单位外币折合人民币）
        /// </summary>
        public static DataColumn[] InitRmbRateColumn()
        {
            // All six columns are strings, so readers have to parse the rates.
            return Columns(typeof(string), "endDate", "hjpy", "onegbp", "onehkd", "oneusd", "oneeur");
        }

        /// <summary>
        /// 键盘精灵表：Value/Value2/Value3 为返回值（商品为交易所、代码、类别），ChooseCode 为输入代码，
        /// Name 名称，Remark 说明（交易所简称），Spell 简拼，Type 为 WizardType
        /// </summary>
        public static DataColumn[] InitKeysWizardColumn()
        {
            // Seven string columns, then Type as int, so filters compare Type with a number such
            // as a WizardType value cast to int.
            List<DataColumn> list = new List<DataColumn>(Columns(typeof(string), "Value", "Value2", "Value3", "ChooseCode", "Name", "Remark", "Spell"));
            list.Add(new DataColumn("Type", typeof(int)));
            return list.ToArray();
        }

        /// <summary>
        /// 内存表字典；索引器取不存在的键返回 null
        /// </summary>
        public class MemoryTables : Dictionary<MemoryCacheType, DataTable>
        {
            /// <summary>
            /// new hides the base indexer, so a missing key gives null here. Code that reaches the
            /// table through a Dictionary or IDictionary reference still gets the base indexer,
            /// which throws KeyNotFoundException.
            /// </summary>
            public new DataTable this[MemoryCacheType type]
            {
                get
                {
                    DataTable table;
                    // Only this indexer takes the lock; inherited members such as ContainsKey or
                    // Remove do not.
                    lock (this)
                    {
                        return TryGetValue(type, out table) ? table : null;
                    }
                }
                set
                {
                    lock (this)
                    {
                        // Adds the key or replaces its table.
                        base[type] = value;
                    }
                }
            }
        }
    }
}
