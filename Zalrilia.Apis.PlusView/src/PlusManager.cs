/*
 * Gives the program one shared entry point for the AH and AB stock-pair lists and their windows.
 * The pair tables come from Caches and are kept in static fields. They are fetched again whenever
 * the stored table is null or has no rows. Each window is also kept in a static field and is
 * created again once it has been disposed. The parameterless Open methods build a list of paired
 * goods from the cached tables, matching each code through QuoteCategoryManager. They then load
 * the first pair into the matching quote window.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.PlusView
{
    public static class PlusManager
    {
        #region AB-H 股数据
        /// <summary>
        /// Holds the last AB pair table from Caches. Every read of GetABGoods goes through
        /// InitABGoods, so reads may trigger a new fetch.
        /// </summary>
        private static DataTable m_GetABGoods;
        public static DataTable GetABGoods { get { return InitABGoods(); } }
        /// <summary>
        /// 初始化AB股数据
        /// </summary>
        /// <returns></returns>
        static DataTable InitABGoods()
        {
            // An empty table counts as not loaded, so while the cache keeps returning zero rows,
            // every access asks Caches again.
            if (m_GetABGoods == null || m_GetABGoods.Rows.Count == 0)
            {
                m_GetABGoods = Caches.GetABGoods();
            }
            return m_GetABGoods;
        }

        private static DataTable m_GetAHGoods;
        public static DataTable GetAHGoods { get { return InitAHGoods(); } }
        /// <summary>
        /// 初始化AH股数据
        /// </summary>
        /// <returns></returns>
        static DataTable InitAHGoods()
        {
            // As with the AB table, a null or zero-row table makes the next read fetch again from
            // Caches.
            if (m_GetAHGoods == null || m_GetAHGoods.Rows.Count == 0)
            {
                m_GetAHGoods = Caches.GetAHGoods();
            }
            return m_GetAHGoods;
        }
        #endregion

        #region AH 行情相关

        /// <summary>
        /// The AH quote window, kept apart from m_ABQuoteView. The AH and AB views are separate
        /// instances of the same form type, so opening one does not replace the other.
        /// </summary>
        private static AHQuoteViewFrom m_QuoteView;
        private static AHQuoteViewFrom QuoteView { get { return InitMainQuoteView(); } }
        /// <summary>
        /// 初始化AH行情界面
        /// </summary>
        /// <returns></returns>
        private static AHQuoteViewFrom InitMainQuoteView()
        {
            // In WinForms a closed form is usually disposed and cannot be shown again, so a
            // disposed instance is replaced with a new one and the caller gets a usable window.
            if (m_QuoteView == null || m_QuoteView.IsDisposed)
            {
                m_QuoteView = new AHQuoteViewFrom();
            }
            return m_QuoteView;
        }

        private static AHQuoteViewFrom m_ABQuoteView;
        private static AHQuoteViewFrom ABQuoteView { get { return InitABQuoteView(); } }
        /// <summary>
        /// 初始化AB股行情界面
        /// </summary>
        /// <returns></returns>
        private static AHQuoteViewFrom InitABQuoteView()
        {
            if (m_ABQuoteView == null || m_ABQuoteView.IsDisposed)
            {
                m_ABQuoteView = new AHQuoteViewFrom();
            }
            return m_ABQuoteView;
        }

        /// <summary>
        /// 打开AH相应股票行情
        /// </summary>
        /// <param name="goods">股票实例</param>
        /// <param name="goodsList">股票列表</param>
        /// <param name="index">当前股票索引</param>
        /// <returns></returns>
        public static AHQuoteViewFrom OpenQuoteView(AHGoods goods, Collection<AHGoods> goodsList, int index)
        {
            // Reading QuoteView creates or reuses the window before it loads the given pair, the
            // list and the current index.
            QuoteView.InitAHQuoteView(goods, goodsList, index);
            // Returning the field is valid here because the QuoteView getter on the line above has
            // just set it to a live instance.
            return m_QuoteView;
        }

        /// <summary>
        /// 打开AB股对应行情
        /// </summary>
        /// <param name="goods">股票实例</param>
        /// <param name="goodlist">股票列表</param>
        /// <param name="index">当前股票索引</param>
        /// <returns></returns>
        public static AHQuoteViewFrom OpenABQuoteView(AHGoods goods, Collection<AHGoods> goodlist, int index)
        {
            // Same flow as OpenQuoteView, but on the separate AB window instance.
            ABQuoteView.InitAHQuoteView(goods, goodlist, index);
            return m_ABQuoteView;
        }
        /// <summary>
        /// 获取AH股列表
        /// </summary>
        /// <returns></returns>
        private static Collection<AHGoods> GetAHGoodsList()
        {
            Collection<AHGoods> goodslist = new Collection<AHGoods>();
            int index = 0;
            DataTable onehkdTable = Caches.MemoryData[MemoryCacheType.RmbRate];
            // InitAHGoods returns whatever Caches gives, which may be null. In that case the
            // caller gets an empty list, and OpenQuoteView treats that as nothing to open.
            if (GetAHGoods == null)
            {
                return goodslist;
            }
            decimal onehkd = 0;
            if (onehkdTable != null && onehkdTable.Rows.Count != 0)
            {
                decimal.TryParse(onehkdTable.Rows[0]["onehkd"].ToString(), out onehkd);
            }
            // Ids are numbered from 1 and only for rows that are added. For three rows where the
            // second has no match, the pairs get Ids 1 and 2.
            index = 1;
            foreach (DataRow dr in GetAHGoods.Rows)
            {
                string acode = dr["ACode"].ToString().Trim();
                string aExchange = dr["AExchange"].ToString().Trim();
                string hCode = dr["HCode"].ToString().Trim();
                string hexchage = dr["HExchange"].ToString().Trim();
                // Rows missing either exchange or either code are skipped before any lookup takes
                // place.
                if (string.IsNullOrEmpty(aExchange) == false && string.IsNullOrEmpty(acode) == false
                    && string.IsNullOrEmpty(hexchage) == false && string.IsNullOrEmpty(hCode) == false)
                {
                    QuoteGoods ag = QuoteCategoryManager.FindGoods(aExchange, acode);
                    QuoteGoods hg = QuoteCategoryManager.FindGoods(hexchage, hCode);
                    // A row is added only when both the A-share and H-share goods resolve. A pair
                    // with only one side known never reaches the list.
                    if (ag != null && hg != null)
                    {
                        AHGoods goods = new AHGoods(ag, hg);
                        goods.Id = index;
                        goodslist.Add(goods);
                        index++;
                    }
                }
            }
            return goodslist;
        }

        /// <summary>
        /// 获取AB股列表
        /// </summary>
        /// <returns></returns>
        private static Collection<AHGoods> GetABGoodsList()
        {
            Collection<AHGoods> goodslist = new Collection<AHGoods>();
            if (GetABGoods == null)
            {
                return goodslist;
            }
            foreach (DataRow dr in GetABGoods.Rows)
            {
                string acode = dr["ACode"].ToString().Trim();
                string bCode = dr["BCode"].ToString().Trim();
                // Single quotes are doubled so a code containing one stays a valid DataTable
                // filter literal. Sort AStock is matched for the A code and AB for the B code.
                string apf = string.Format("SecCode='{0}' And Sort='{1}'", acode.Replace("'", "''"), (int)GoodsType.AStock);
                string bpf = string.Format("SecCode='{0}' And Sort='{1}'", bCode.Replace("'", "''"), (int)GoodsType.AB);
                // Each filter can match several goods rows. Only the first match, ads[0] or
                // bds[0], is used to resolve the quote goods.
                DataRow[] ads = Caches.Select(MemoryCacheType.Goods,apf);
                DataRow[] bds = Caches.Select(MemoryCacheType.Goods, bpf);
                QuoteGoods ag = null;
                QuoteGoods bg = null;
                if (ads != null && ads.Length > 0)
                {
                    ag = QuoteCategoryManager.FindGoods(ads[0]["Exchange"].ToString().Trim(), ads[0]["SecCode"].ToString().Trim());
                }
                if (bds != null && bds.Length > 0)
                {
                    bg = QuoteCategoryManager.FindGoods(bds[0]["Exchange"].ToString().Trim(), bds[0]["SecCode"].ToString().Trim());
                }
                // Unlike the AH list, AB pairs get no Id here. They are added only when both sides
                // resolve through FindGoods.
                if (ag != null && bg != null)
                {
                    AHGoods goods = new AHGoods(ag, bg);
                    goodslist.Add(goods);
                }
            }
            return goodslist;
        }

        /// <summary>
        /// 不加参数默认打开AH合约第一个股票
        /// </summary>
        /// <returns></returns>
        public static AHQuoteViewFrom OpenQuoteView()
        {
            // The AH list is rebuilt from the cached table on every call, so it reflects whatever
            // Caches holds right now.
            Collection<AHGoods> goodslist = GetAHGoodsList();
            if (goodslist.Count == 0)
            {
                // When no pair resolves, the method returns null without creating the window.
                // Callers must check for null before showing it.
                return null;
            }
            // Opens on the first pair, and index 0 tells the window where that pair sits in the
            // list.
            QuoteView.InitAHQuoteView(goodslist[0],goodslist,0);
            return m_QuoteView;
        }
        #endregion

        #region AH股货存管理

        private static AHStockBalanceFrom m_ahStorck;
        /// <summary>
        /// Private, unlike ABStock, so code outside this class reaches the AH holdings window only
        /// through OpenAHStockFrom.
        /// </summary>
        private static AHStockBalanceFrom AHStock { get { return InitStockForm(); } }
        /// <summary>
        /// 初始化AH股货存管理界面
        /// </summary>
        /// <returns></returns>
        private static AHStockBalanceFrom InitStockForm()
        {
            // A disposed holdings window is replaced, so repeated opens after a close still return
            // a form that can be shown.
            if (m_ahStorck == null || m_ahStorck.IsDisposed)
            {
                m_ahStorck = new AHStockBalanceFrom();
            }
            return m_ahStorck;
        }

        /// <summary>
        /// 打开AH股货存管理界面
        /// </summary>
        /// <returns></returns>
        public static AHStockBalanceFrom OpenAHStockFrom()
        {
            // The getter only creates or reuses the form. Showing it is left to the caller.
            return AHStock;
        }
        #endregion

        #region AB股货存管理

        private static ABStockBalanceFrom m_abStorck;
        /// <summary>
        /// Public, so callers can reach the same AB holdings instance either here or through
        /// OpenABStockFrom.
        /// </summary>
        public static ABStockBalanceFrom ABStock { get { return InitABStockForm(); } }
        /// <summary>
        /// 初始化AB股货存管理界面
        /// </summary>
        /// <returns></returns>
        private static ABStockBalanceFrom InitABStockForm()
        {
            if (m_abStorck == null || m_abStorck.IsDisposed)
            {
                m_abStorck = new ABStockBalanceFrom();
            }
            return m_abStorck;
        }

        /// <summary>
        /// 打开AB股货存管理界面
        /// </summary>
        /// <returns></returns>
        public static ABStockBalanceFrom OpenABStockFrom()
        {
            return ABStock;
        }
        #endregion

        #region AB股行情相关

        /// <summary>
        /// 不加参数默认打开AB股合约第一个股票
        /// </summary>
        /// <returns></returns>
        public static AHQuoteViewFrom OpenABQuoteView()
        {
            // Built the same way as the AH case, but from the AB table. Its items carry no Id.
            Collection<AHGoods> goodslist = GetABGoodsList();
            if (goodslist.Count == 0)
            {
                // Returns null for an empty list, before the AB window is created.
                return null;
            }
            // Loads the first AB pair into the AB window, not the AH one, so both views can stay
            // open at once.
            ABQuoteView.InitAHQuoteView(goodslist[0], goodslist, 0);
            return m_ABQuoteView;
        }
        #endregion
    }
}
