/*
 * Public entry points that build the investment log forms and run a per-contract log query by
 * delegating to InvestLogMange.
 */
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.InvestLog;
using Zalrilia.Apis.Users;
namespace Zalrilia.Apis.InvestLog
{
    /// <summary>
    /// 投资日志管理
    /// </summary>
    public static class InvestManages
    {
        /// <summary>
        /// 证程调用投资日志窗体
        /// </summary>
        /// <returns></returns>
        public static InvestLogFrom OpenInvestLogForm()
        {
            // The forms are only constructed here; showing them is left to the caller.
            InvestLogFrom investlog = new InvestLogFrom();
            return investlog;
        }
        /// <summary>
        /// 证程调用投资日志窗体，此时表格显示的是把该对象的日志，其他所有对象的日志不显示
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public static InvestLogFrom OpenInvestLogForm(QuoteGoods goods)
        {
            InvestLogFrom investlog = new InvestLogFrom(goods);
            return investlog;
        }
        /// <summary>
        /// 根据合约，来查询该合约的投资日志链表
        /// </summary>
        /// <param name="goods">The goods.</param>
        /// <returns></returns>
        public static Collection<InvestLogs> GetInvestLogByQuoteGoods(QuoteGoods goods)
        {
            // Throws on a null goods. An empty GoodsCode or ExchangeCode raises
            // ArgumentNullException, and every call reloads all logs from UserManager before
            // filtering.
            return InvestLogMange.GetInvestLogList(goods.GoodsCode, goods.ExchangeCode);
        }
        /// <summary>
        /// 证程调用，浏览日志窗体，只用于浏览
        /// </summary>
        /// <param name="il"></param>
        /// <returns></returns>
        public static BrowseInvestLog OpenBrowseInvestLog(InvestLogs il)
        {
            // Wraps the given log in a BrowseInvestLog form and returns it without showing it.
            BrowseInvestLog bil = new BrowseInvestLog(il);
            return bil;
        }
    }
}
