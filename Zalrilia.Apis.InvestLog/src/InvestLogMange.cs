/*
 * Keeps one shared static collection of investment logs in memory and mirrors each change to
 * storage through UserManager. The query method reloads everything from UserManager and filters by
 * contract and exchange. Add, remove, bulk remove and modify first edit the shared collection,
 * then pass the whole collection to SaveInserstLogs, and finally reload it through InitInversLogs.
 * Entries are matched by ID, so the object passed in need not be the same instance as the stored
 * one. Until InitInvestLogManage or GetInvestLogList loads it, the collection starts empty, and
 * the mutating methods save whatever it holds at that point.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.InvestLog
{
    /// <summary>
    /// 投资日志Mange，用于对InversLogs数据的加载与保存等操作
    /// </summary>
    internal class InvestLogMange
    {
        /// <summary>
        /// 投资日志集合，用于最初加载InversLogs数据
        /// </summary>
        static Collection<InvestLogs> m_InvestLogCollection = new Collection<InvestLogs>();

        /// <summary>
        /// 投资日志集合
        /// </summary>
        internal static Collection<InvestLogs> InvestLogCollection
        {
            get {
                return m_InvestLogCollection; 
            }
        }
        /// <summary>
        /// 查询指定合约投资日志列表
        /// </summary>
        /// <param name="GoodCode">合约代码</param>
        /// <param name="Exchange">交易所</param>
        /// <returns>查询合约的投资日志列表</returns>
        internal static Collection<InvestLogs> GetInvestLogList(string GoodCode, string Exchange)
        {
            // Only the empty string is rejected here; both codes are then compared below with
            // ordinal, case-sensitive equality.
            if (GoodCode == "")
            {
                throw new ArgumentNullException("GoodCode");
            }
            if (Exchange == "")
            {
                throw new ArgumentNullException("Exchange");
            }
            //加载全部投资日志InversLogs
            m_InvestLogCollection = UserManager.LoadInvestLog();
            // The result is a new collection that holds references to the same log objects as the
            // shared collection.
            Collection<InvestLogs> investcoll = new Collection<InvestLogs>();
            foreach (InvestLogs inv in m_InvestLogCollection)
            {
                if (inv.GoodCode == GoodCode && inv.ExchangeCode == Exchange)
                {
                    investcoll.Add(inv);
                }
            }
            return investcoll;
        }


        /// <summary>
        /// 添加日志，添加InvestLog对象
        /// </summary>
        /// <param name="inves">投资日志</param>
        internal static void AddInvestLog(InvestLogs inves)
        {
            if (inves == null)
            {
                return;
            }
            m_InvestLogCollection.Add(inves);
            UserManager.SaveInserstLogs(m_InvestLogCollection);

            InitInversLogs();
        }

        /// <summary>
        /// 删除日志，删除InvestLog对象
        /// </summary>
        /// <param name="inve">The inve.</param>
        internal static void RemoveInvestLog(InvestLogs inve)
        {
            if (inve == null)
            {
                return;
            }
            // Matching is by ID, and only the first match is removed. The break is required
            // because changing the collection inside foreach makes the enumerator throw on its
            // next step.
            foreach (InvestLogs inv in m_InvestLogCollection)
            {
                if (inv.ID == inve.ID)
                {
                    m_InvestLogCollection.Remove(inv);
                    break;
                }
            }
            UserManager.SaveInserstLogs(m_InvestLogCollection);
            InitInversLogs();
        }
        /// <summary>
        /// 删除日志，删除InvestLog对象
        /// </summary>
        /// <param name="inve">The inve.</param>
        private static void RemoveInvest(InvestLogs inve)
        {
            if (inve == null)
            {
                return;
            }
            foreach (InvestLogs inv in m_InvestLogCollection)
            {
                if (inv.ID == inve.ID)
                {
                    m_InvestLogCollection.Remove(inv);
                    break;
                }
            }
        }

        /// <summary>
        /// 批量删除操作
        /// </summary>
        /// <param name="inves">InvestLog集合</param>
        internal static void RemoveAll(Collection<InvestLogs> inves)
        {
            // Expects a non-null collection. An empty one returns without saving; otherwise each
            // log is removed in memory and the store is written once afterwards.
            if (inves.Count == 0)
            {
                return;
            }
            foreach (InvestLogs inv in inves)
            {
                RemoveInvest(inv);
            }
            UserManager.SaveInserstLogs(m_InvestLogCollection);

            InitInversLogs();
        }



        /// <summary>
        /// 用于初始化投资日志
        /// </summary>
        internal static void InitInvestLogManage()
        {
            InitInversLogs();
        }

        /// <summary>
        /// 初始化InversLogs，先清空previous Collection，再load InversLogs
        /// </summary>
        private static void InitInversLogs()
        {
            // Clear empties the old instance before the reference is swapped, so anyone still
            // holding it through InvestLogCollection sees it empty.
            m_InvestLogCollection.Clear();
            m_InvestLogCollection = UserManager.LoadInvestLog();
        }

        /// <summary>
        /// 修改日志，InvestLogs对象
        /// </summary>
        /// <param name="inv">The inv.</param>
        internal static void ModifyInvestLog(InvestLogs inv)
        {
            if (inv == null)
            {
                return;
            }
            foreach (InvestLogs inve in m_InvestLogCollection)
            {
                if (inve.ID == inv.ID)
                {
                    // The replacement is appended, so an edited log moves to the end of the
                    // collection; when no ID matches, nothing changes, but the save and reload
                    // still run.
                    m_InvestLogCollection.Remove(inve);
                    m_InvestLogCollection.Add(inv);
                    break;
                }
            }
            UserManager.SaveInserstLogs(m_InvestLogCollection);
            InitInversLogs();
        }
    }
}
