/*
 * Keeps a set of reference-data tables, one DataTable per CacheType, saved as compressed XML files
 * in a local directory and brought up to date incrementally from the server. Load(pathName) first
 * fills every table from disk, then a timer periodically rebuilds them and asks the server for
 * changes since each table's CacheTime; permission-scoped types also send the permission set they
 * were last fetched under. LinkerManager_Response merges each answer into its table through
 * UpdateTable and writes the table back to disk. suppleCount counts types still outstanding and,
 * together with baseRequest, drives Cached and the ProgressChanged events, which end with a
 * CacheType.Finished notice. Hang turns the tables into in-memory structures (manager collections
 * and CommonControl.Caches tables), in an order where later steps read the goods table built
 * earlier, and then disposes every cached table; timer reloads, response merges and Hang each run
 * under syncRoot.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Collections.Generic;
using System.Timers;
using System.Threading;
using System.Reflection;
using System.Collections.ObjectModel;

using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Data;
using Zalrilia.IO;
using Zalrilia.Diagnostics;
using System.Runtime.InteropServices;

namespace Zalrilia.Apis.Cache
{
    /// <summary>
    /// All state is static, so there is one cache per process, and every member works on the same
    /// caches dictionary and counters.
    /// </summary>
    public static class CacheManager
    {
        /// <summary>
        /// Resolved on each use, so log output follows whatever AddinConsole.FileLog is at that
        /// moment.
        /// </summary>
        private static FileLog FileLog { get { return AddinConsole.FileLog; } }
        /// <summary>
        /// Each table lives in a file named after its enum member, for example GoodsBaseInfo.dat
        /// under path; renaming a CacheType member means LoadTable no longer finds the old file and
        /// starts that table empty.
        /// </summary>
        private const string FileExtensionName = ".dat";

        /// <summary>
        /// Raised from OnLoad and LinkerManager_Response, always with a null sender; the args carry
        /// the total, the position, the type just handled and whether it came from the local load
        /// or a server supplement.
        /// </summary>
        public static event EventHandler<CacheProgressEventArgs> ProgressChanged;

        /// <summary>
        /// Set only by Load(pathName), and only when that directory exists; SaveTable and LoadTable
        /// combine it with the file name, and Load() does nothing while it is null or empty.
        /// </summary>
        private static string path;
        /// <summary>
        /// Holds at most one table per type. DisposeAndClear disposes and empties it at the start
        /// of every reload and at the end of Hang, and UpdateTable drops server answers for any
        /// type that has no entry here.
        /// </summary>
        private static Dictionary<CacheType, CacheTable> caches = new Dictionary<CacheType, CacheTable>();

        #region public 属性
        /// <summary>
        /// True only after the first local pass has set baseRequest and every requested type has
        /// answered, bringing suppleCount back to zero.
        /// </summary>
        public static bool Cached
        {
            get
            {
                // Both parts are needed: suppleCount is also zero before any load has ever run,
                // when baseRequest is still false.
                return suppleCount == 0 && baseRequest;
            }
        }

        public static string Path
        {
            get
            {
                return path;
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so a caller holding a table from it sees that
        /// table disposed at the next reload or Hang.
        /// </summary>
        public static Dictionary<CacheType, CacheTable> Caches
        {
            get { return CacheManager.caches; }
        }

        #endregion

        /// <summary>
        /// Starts each reload at the length of the type list in Load(mode). It drops by one for
        /// every type skipped for lack of permission, for every type loaded during the first local
        /// pass, and for every server answer; it reaches zero when all are done.
        /// </summary>
        private static int suppleCount = 0;
        /// <summary>
        /// Created once by the first successful Load(pathName) and never replaced; its Interval is
        /// also read as the phase flag in m_Timer_Elapsed.
        /// </summary>
        private static System.Timers.Timer m_Timer;
        /// <summary>
        /// Server time of the last load, which the timer measures its elapsed minutes or hours
        /// from.
        /// </summary>
        private static DateTime startTime;
        /// <summary>
        /// Counts types skipped for missing permission in the current round so that
        /// LinkerManager_Response can subtract them from its progress total; reset to zero whenever
        /// suppleCount reaches zero.
        /// </summary>
        private static int addinPromission = 0;
        /// <summary>
        /// Lock shared by the timer reload, UpdateTable calls from responses, and Hang, so none of
        /// them rebuilds the dictionary while another walks it.
        /// </summary>
        private static readonly object syncRoot = new object();

        #region public Load
        /// <summary>
        /// Starts the cache from a local directory: tables are read from disk at once, and the
        /// timer started here later asks the server for changes.
        /// </summary>
        public static void Load(string pathName)
        {
            // The handler prunes one exchange's goods from GoodsBaseInfo and saves the table when
            // LinkerManager raises this event with the exchange code as sender.
            LinkerManager.DelCacheGoodsByExchange += new EventHandler<EventArgs>(LinkerManager_DelCacheGoodsByExchange);

            // If the directory is missing, nothing loads, path keeps its earlier value and no
            // timer is created.
            if (Directory.Exists(pathName))
            {
                // 设置本地化存储目录
                path = pathName;

                //先加载本地数据让快务先看到
                Load(CacheLoadMode.LoadLocal);
                // Server time rather than the local clock, because m_Timer_Elapsed measures
                // elapsed time with ApplicationParamater.ServerTimeNow too.
                startTime = ApplicationParamater.ServerTimeNow;
                if (m_Timer == null)
                {
                    m_Timer = new System.Timers.Timer();
                    // The first phase ticks every minute; m_Timer_Elapsed moves to a ten-minute
                    // tick after the first server refresh.
                    m_Timer.Interval = 60000; //1分钟
                    m_Timer.Elapsed += new ElapsedEventHandler(m_Timer_Elapsed);
                    m_Timer.Start();
                }
            }
        }

        /// <summary>
        /// Removes every GoodsBaseInfo row whose Exchange equals sender.ToString() and persists the
        /// result; a null sender or an empty code does nothing.
        /// </summary>
        static void LinkerManager_DelCacheGoodsByExchange(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            string exchange = sender.ToString();
            if (!caches.ContainsKey(CacheType.GoodsBaseInfo))
            {
                // The table may be absent, for example after Hang has cleared the dictionary, so
                // it is loaded from disk before filtering.
                LoadTable(CacheType.GoodsBaseInfo);
            }

            if (caches.ContainsKey(CacheType.GoodsBaseInfo) && !string.IsNullOrEmpty(exchange))
            {
                // The code goes into a DataTable filter expression between single quotes, for
                // example Exchange='SH'.
                DataRow[] dr = caches[CacheType.GoodsBaseInfo].Select("Exchange='" + exchange + "'");
                if (dr == null || dr.Length == 0)
                    return;

                foreach (DataRow item in dr)
                {
                    // Rows.Remove takes the row out of the table at once instead of marking it
                    // Deleted, so the file written next no longer contains it and no AcceptChanges
                    // call is needed.
                    caches[CacheType.GoodsBaseInfo].Rows.Remove(item);
                }

                // Writes the pruned table straight to disk so the removal survives the next
                // LoadTable.
                SaveTable(CacheType.GoodsBaseInfo);
            }
        }

        /// <summary>
        /// Two-phase refresh. For example, with Load at 09:00 the one-minute ticks find more than
        /// two minutes elapsed around 09:03; the table set is then rebuilt and supplemented, and
        /// the interval becomes ten minutes. From then on each ten-minute tick only acts once more
        /// than twelve hours have passed since the last refresh.
        /// </summary>
        static void m_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (syncRoot)
            {
                // Interval is 60000 in the first phase and 600000 afterwards, so comparing it with
                // 500000 tells the two phases apart.
                if (m_Timer.Interval < 500000)
                {
                    TimeSpan ts = ApplicationParamater.ServerTimeNow - startTime;
                    // Strictly greater than two minutes, so a tick that lands exactly on two
                    // minutes waits for the next one.
                    if (ts.TotalMinutes > 2)
                    {
                        // Set before Load so the phase check sees the ten-minute phase on the
                        // following ticks, even though this Load disposes and rebuilds every
                        // table.
                        m_Timer.Interval = 10 * 60 * 1000;
                        // OnLoad reads the LoadLocal and Supple bits of this mode; because
                        // baseRequest is already true by now, suppleCount falls only as server
                        // answers arrive.
                        Load(CacheLoadMode.LoadLocalAndSupple);
                        startTime = ApplicationParamater.ServerTimeNow;
                        // Asked again after every refresh, in the same way
                        // MemoryCacheGoodsGroupConfig asks after rebuilding group configs.
                        LinkerManager.RequestExchangeDate();
                    }
                }
                else
                {
                    TimeSpan ts = ApplicationParamater.ServerTimeNow - startTime;
                    if (ts.TotalHours > 12)
                    {
                        Load(CacheLoadMode.LoadLocalAndSupple);
                        startTime = ApplicationParamater.ServerTimeNow;
                        LinkerManager.RequestExchangeDate();
                    }
                }
            }
        }

        /// <summary>
        /// The type most recently handled, written by OnLoad while requests go out and by
        /// LinkerManager_Response as answers come back.
        /// </summary>
        private static CacheType lastCache;
        public static CacheType LastCache
        {
            get { return CacheManager.lastCache; }
        }

        /// <summary>
        /// Subscribed by Load(mode); merges a server cache answer into its table and advances the
        /// supplement progress count.
        /// </summary>
        static void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            // 不是主行情服务器返回，跳过
            if (e.ServerType != Data.ServerType.MASTER)
            {
                return;
            }
            // The response function code is the CacheType's numeric value, so an undefined number
            // is dropped by the next check.
            CacheType cacheType = (CacheType)e.FunCode;
            // 无效的功能码，跳过
            if (!Enum.IsDefined(typeof(CacheType), cacheType))
            {
                return;
            }

            // Written outside the lock, so readers of LastCache can see it before the table has
            // been updated.
            lastCache = cacheType;

            // UpdateTable mutates and saves the table, so it shares syncRoot with timer reloads
            // and Hang.
            lock (syncRoot)
            {
                UpdateTable(cacheType, (Data.CommResponse.CacheResponseData)e.Data);
            }

            Console.WriteLine(cacheType);
            int existCount = 0;
            // The progress total is the number of enum values less two and less the types skipped
            // for missing permission in this round; the position passed with it is always zero
            // here.
            int maxCount = Enum.GetValues(typeof(CacheType)).Length - 2 - addinPromission;
            // One answer fewer outstanding; reaching zero below completes the round and makes
            // Cached true if baseRequest is set.
            suppleCount--;

            if (ProgressChanged != null)
            {

                CacheProgressEventArgs cpErgs = new CacheProgressEventArgs(maxCount, existCount, cacheType, CacheLoadMode.Supple); // LoadMode 追加
                ProgressChanged(null, cpErgs);
                // The Finished notice and the reset of addinPromission both happen only inside
                // this block, so they are skipped when nobody is subscribed to ProgressChanged.
                if (suppleCount == 0)
                {
                    addinPromission = 0;
                    cpErgs = new CacheProgressEventArgs(maxCount, existCount, CacheType.Finished, CacheLoadMode.Supple);
                    ProgressChanged(null, cpErgs);
                }
            }
        }

        /// <summary>
        /// Merges one server answer into the cached table. Each record is a name-to-text map.
        /// Records marked invalid delete the matching row, and the rest add or overwrite rows
        /// located by primary key. Then CacheTime and the permission stamp are recorded, changes
        /// are committed and the file is rewritten.
        /// </summary>
        private static void UpdateTable(CacheType cacheType, Data.CommResponse.CacheResponseData cache)
        {
            // Answers for a type that has no table, for example after Hang has cleared the
            // dictionary, are dropped.
            if (!caches.ContainsKey(cacheType))
                return;

            // An empty answer skips the merge but still updates CacheTime and saves the table
            // below.
            if ((cache.DataCollection).Count != 0)
            {
                // RmbRate has no primary key, so every record would be appended as a new row;
                // clearing first makes each non-empty answer replace the whole table.
                if (cacheType == CacheType.RmbRate && caches.ContainsKey(cacheType))
                {
                    caches[cacheType].Clear();    //  清理返回值后面含时分秒的数据
                }

                string isvalidkey = string.Empty;
                DataRow dr;
                int isValid;
                foreach (Dictionary<string, string> dic in cache.DataCollection)
                {
                    isvalidkey = string.Empty;
                    // The validity field is found whatever its case, for example IsValid or
                    // isvalid; only the first such key is used.
                    foreach (KeyValuePair<string, string> row in dic)
                    {
                        if (row.Key.ToLower().Equals("isvalid"))
                        {
                            isvalidkey = row.Key;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(isvalidkey))
                    {
                        // Text booleans become digits so the value can be parsed and stored in the
                        // int IsValid column: "True" becomes "1" and "false" becomes "0"; other
                        // text is left as it is.
                        if (dic[isvalidkey].ToLower().IndexOf("true") > -1)
                        {
                            dic[isvalidkey] = "1";
                        }
                        else if (dic[isvalidkey].ToLower().IndexOf("false") > -1)
                        {
                            dic[isvalidkey] = "0";
                        }
                    }

                    dr = null;
                    // A record with no validity field counts as valid.
                    isValid = 1;

                    if (dic.ContainsKey(isvalidkey))
                    {
                        // If the text is not an integer, TryParse sets isValid to 0, and the
                        // record is then handled as a delete mark.
                        int.TryParse(dic[isvalidkey], out isValid);
                    }

                    // Key values are read from the record under each key column's name, so every
                    // record must carry its key columns; for GoodsBaseInfo that is ID, and for the
                    // warrant tables Exchange and WrtCode.
                    if (caches[cacheType].PrimaryKey.Length > 0)
                    {
                        object[] pk = new object[caches[cacheType].PrimaryKey.Length];
                        for (int i = 0; i < caches[cacheType].PrimaryKey.Length; i++)
                        {
                            DataColumn column = caches[cacheType].PrimaryKey[i];
                            pk[i] = dic[column.ColumnName];
                        }
                        // Rows.Find converts the text values to the key columns' types and returns
                        // null when no row matches.
                        dr = caches[cacheType].Rows.Find(pk);
                    }

                    // A null row here is either a new key or a table without a primary key, such
                    // as RmbRate.
                    if (dr == null)
                    {
                        // A record the server marks invalid is not added either (it is a delete mark).
                        if (isValid == 0) continue;
                        dr = caches[cacheType].NewRow();
                    }
                    else if (isValid == 0 && dr != null)
                    {
                        {
                            // Delete only marks the row; AcceptChanges near the end of this method
                            // removes it before the table is saved.
                            dr.Delete();
                            continue;
                        }
                    }

                    // 过滤掉名义牌
                    if (cacheType == CacheType.GoodsBaseInfo
                        && QuoteCategoryManager.HasNominal
                        && dic.ContainsKey("Exchange")
                        && dic["Exchange"].Equals(QuoteCategoryManager.NominalExchangeCode))
                    {
                        // An existing row for the nominal exchange is marked deleted; a new one
                        // simply never reaches Rows.Add, so the nominal goods are never cached.
                        dr.Delete();
                        continue;
                    }

                    // 交易所分组没有代码的跳过
                    if (cacheType == CacheType.GoodsGroupInfo)
                    {
                        // Group rows without an exchange code are not kept, for the same reason as
                        // the nominal goods above.
                        if (!dic.ContainsKey("Exchange") || string.IsNullOrEmpty(dic["Exchange"]))
                        {
                            dr.Delete();  // 删除掉空的记录
                            continue;
                        }
                    }
                    // Only fields that the table has a column for are copied; extra fields in the
                    // record are ignored.
                    foreach (KeyValuePair<string, string> row in dic)
                    {
                        if (caches[cacheType].Columns.Contains(row.Key))
                        {
                            try
                            {
                                // isdefault takes true/false text and turns it into 1/0; if the
                                // text contains neither word, the column keeps its previous value.
                                if (row.Key.Equals("isdefault"))
                                {
                                    if (row.Value.ToLower().IndexOf("true") > -1)
                                    {
                                        dr[row.Key] = 1;
                                    }
                                    else if (row.Value.ToLower().IndexOf("false") > -1)
                                    {
                                        dr[row.Key] = 0;
                                    }
                                }
                                else
                                {
                                    // Assigning text to a typed column makes the DataRow convert
                                    // it, and a failed conversion throws into the catch below.
                                    dr[row.Key] = row.Value;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A field that fails to convert is logged and skipped; the rest of
                                // the record is still applied.
                                FileLog.Write("缓存数据解析有误:" + cacheType.ToString() + " " + row.Key + ":" + row.Value + " " + ex.Message);
                            }
                        }
                    }
                    // Only rows created by NewRow in this call are still Detached; rows found by
                    // key are already in the table.
                    if (dr.RowState == DataRowState.Detached)
                    {
                        caches[cacheType].Rows.Add(dr);
                    }
                }
            }
            // Stored even when the answer was empty, so SuppleTable's next request asks only for
            // changes after this server time.
            caches[cacheType].CacheTime = cache.CacheTime;

            // Permission-scoped tables remember the permission set the data was fetched under, and
            // SuppleTable compares it with the current one on the next round.
            if (cacheType == CacheType.GoodsBaseInfo)
            {
                caches[cacheType].Premission = PremissionHelper.ServerPremission;
            }
            else if (cacheType == CacheType.DomesticFinancialData)
            {
                caches[cacheType].Premission = PremissionHelper.DomesticFinancialPremission;
            }
            else if (cacheType == CacheType.DomesticWarrant)
            {
                caches[cacheType].Premission = PremissionHelper.DomesticWarrant;
            }
            else if (cacheType == CacheType.HKFinancialData)
            {
                caches[cacheType].Premission = PremissionHelper.HKFinancialData;
            }
            else if (cacheType == CacheType.HKWarrant)
            {
                caches[cacheType].Premission = PremissionHelper.HKWarrant;
            }
            // Commits the merge, which physically removes rows marked by Delete above, before the
            // table is written.
            caches[cacheType].AcceptChanges();
            // Every server answer is written to disk at once, so a restart's local load starts
            // from the latest merged data.
            SaveTable(cacheType);
            FileLog.Write("更新本地缓存" + cacheType + ",已有时间 " + cache.CacheTime + ",变动记录为:" + cache.DataCollection.Count);
        }

        /// <summary>
        /// Sends the server a change request for one table. The timestamp is the table's CacheTime,
        /// or ApplicationParamater.BasicDateTime when none is stored. Permission-scoped types also
        /// reconcile their stored permission set with the current one, deleting rows for
        /// permissions no longer held before asking.
        /// </summary>
        private static void SuppleTable(CacheType cacheType)
        {
            if (!caches.ContainsKey(cacheType))
                return;
            string sDateTime = string.Empty;
            string sPermission = string.Empty;
            DateTime dt = caches[cacheType].CacheTime;
            // DateTime.MinValue marks a table that has never received an answer, so the request
            // falls back to the base date.
            if (dt != DateTime.MinValue)
            {
                sDateTime = dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            else
            {
                sDateTime = ApplicationParamater.BasicDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            // These two types always send the base date, so every round fetches them from the
            // start rather than only the changes.
            if (cacheType == CacheType.MarketCollect || cacheType == CacheType.StaticIndexCollect)
            {
                sDateTime = ApplicationParamater.BasicDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }

            if (!string.IsNullOrEmpty(caches[cacheType].Premission))
            {
                sPermission = caches[cacheType].Premission;
            }
            // Types not named in either group send nothing, although the log line after the switch
            // is still written.
            switch (cacheType)
            {
                case CacheType.MarketCollect:
                case CacheType.MarketDetail:
                case CacheType.StaticIndexCollect:
                case CacheType.Exchange:
                case CacheType.RmbRate:
                case CacheType.Sector:
                case CacheType.BrokerCode:
                case CacheType.QuoteHeadDetail:
                case CacheType.QuoteHead:
                case CacheType.IndexComponent:
                case CacheType.GoodsGroupInfo:
                case CacheType.EconomyIndex:
                case CacheType.HotPlate:
                case CacheType.ExchangeChange:
                case CacheType.AHGoods:
                case CacheType.ABGoods:
                case CacheType.OfficialSector:
                    // Plain types send only the table number and the timestamp.
                    LinkerManager.RequestCache((int)cacheType, sDateTime, null, null);
                    break;

                case CacheType.GoodsBaseInfo:
                case CacheType.HKFinancialData:
                case CacheType.DomesticFinancialData:
                case CacheType.HKWarrant:
                case CacheType.DomesticWarrant:
                    // Picks the permission set the server should use for this type from
                    // PremissionHelper; GoodsBaseInfo falls through to ServerPremission.
                    string requestPermission = null;
                    if (cacheType == CacheType.DomesticFinancialData)
                    {
                        requestPermission = PremissionHelper.DomesticFinancialPremission;
                    }
                    else if (cacheType == CacheType.HKFinancialData)
                    {
                        requestPermission = PremissionHelper.HKFinancialData;
                    }
                    else if (cacheType == CacheType.HKWarrant)
                    {
                        requestPermission = PremissionHelper.HKWarrant;
                    }
                    else if (cacheType == CacheType.DomesticWarrant)
                    {
                        requestPermission = PremissionHelper.DomesticWarrant;
                    }
                    else
                    {
                        requestPermission = PremissionHelper.ServerPremission;
                    }

                    // A never-answered table has no stored permissions, so it adopts the current
                    // set and takes the simple request path below.
                    if (dt == DateTime.MinValue)
                    {
                        sPermission = requestPermission;
                    }

                    // Same permission set as last time: the request carries
                    // "timestamp;permissions" and asks only for changes.
                    if (string.Equals(sPermission, requestPermission))
                    {
                        LinkerManager.RequestCache((int)cacheType, sDateTime, sDateTime + ";" + sPermission, null);
                    }
                    else
                    {
                        // The sets differ. Each current item is kept in goodsPermission if it is
                        // in the stored set and removed from the stored copy; otherwise it goes to
                        // willDelete. Items left over in the stored copy are no longer held, and
                        // their rows are deleted. Example: stored "SH_1,SZ_2" and current
                        // "SH_1,HK_3" give goodsPermission "SH_1,", willDelete "HK_3," and a
                        // leftover "SZ_2".
                        string[] requestArray = requestPermission.Split(',');
                        string goodsPermission = "";
                        string willDelete = "";
                        sPermission = "," + sPermission + ",";
                        string groupCell = "Sort";
                        if (cacheType == CacheType.DomesticWarrant || cacheType == CacheType.HKWarrant)
                        {
                            groupCell = "WrtSort";
                        }
                        foreach (string per in requestArray)
                        {
                            if (string.IsNullOrEmpty(per))
                                continue;
                            string sPer = "," + per + ",";
                            if (sPermission.Contains(sPer))
                            {
                                goodsPermission = goodsPermission + per + ",";
                                int iPer = sPermission.IndexOf(sPer);
                                if (iPer >= 0)
                                {
                                    // Removes one character fewer than the wrapped item so that
                                    // its trailing comma stays as the next item's leading comma:
                                    // ",SH_1,SZ_2," minus ",SH_1" leaves ",SZ_2,".
                                    sPermission = sPermission.Remove(iPer, sPer.Length - 1);
                                }
                            }
                            else
                            {
                                willDelete = willDelete + per + ",";
                            }
                        }
                        string selectstr = "";
                        // Empty pieces from the wrapping commas are skipped; each remaining item
                        // must contain an underscore, since stemp[1] is read outside any try.
                        string[] deletePermission = sPermission.Split(',');
                        foreach (string del in deletePermission)
                        {
                            if (!string.IsNullOrEmpty(del))
                            {
                                string[] stemp = del.Split('_');
                                // Each leftover item becomes a clause such as (Exchange='SZ' And
                                // Sort='2') Or; the warrant tables test WrtSort instead of Sort.
                                selectstr = selectstr + " (Exchange='" + stemp[0] + "' And " + groupCell + "='" + stemp[1] + "') Or";
                            }
                        }
                        if (selectstr.Length > 2)
                        {
                            // Drops the final "Or" so the expression parses. Any exception from
                            // Select or Delete is swallowed, and the rows then stay.
                            selectstr = selectstr.Remove(selectstr.Length - 2, 2);
                            try
                            {
                                DataRow[] dr = caches[cacheType].Select(selectstr);
                                foreach (DataRow row in dr)
                                {
                                    row.Delete();
                                }
                            }
                            catch { }
                        }
                        // Commits the deletions so that the removed rows are gone before the
                        // answer is merged by UpdateTable.
                        caches[cacheType].AcceptChanges();

                        // The third argument carries the timestamp and the kept permissions, and
                        // the fourth carries willDelete after a leading semicolon, for example
                        // ";HK_3,".
                        LinkerManager.RequestCache((int)cacheType, sDateTime, sDateTime + ";" + goodsPermission, ";" + willDelete);
                    }
                    break;
                default:
                    break;
            }
            FileLog.Write("追加本地缓存" + cacheType + ",已有时间 " + sDateTime);
        }
        /// <summary>
        /// Rebuilds every table from disk with the directory set by Load(pathName); no server
        /// request is sent.
        /// </summary>
        public static void Load()
        {
            if (!string.IsNullOrEmpty(path))
            {
                Load(CacheLoadMode.LoadLocal);
            }
        }

        #endregion

        #region private Load
        /// <summary>
        /// Starts a full round: resets the response subscription, disposes all tables and walks the
        /// fixed type list through RequestCacheBase in the given mode.
        /// </summary>
        private static void Load(CacheLoadMode mode)
        {
            // Removing before adding keeps exactly one subscription, however often a reload runs.
            LinkerManager.Response -= new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);

            // Every round starts from empty; LoadTable only reads a type whose key is absent, so
            // without this clear stale tables would stay in place.
            DisposeAndClear();

            // Order matters for progress and requests: group, quote head, sector and exchange
            // tables come first, then goods and the data that refers to them. Every member here
            // needs a matching Init...Column method for InitTableColumn.
            CacheType[] cacheArray = new CacheType[] {
				//优先更新各种基础信息      
				CacheType.GoodsGroupInfo,
                CacheType.QuoteHeadDetail,
                CacheType.QuoteHead,
                CacheType.Sector,
                CacheType.Exchange,
                CacheType.ExchangeChange,

                CacheType.GoodsBaseInfo,
                CacheType.IndexComponent,
                CacheType.DomesticFinancialData,
                CacheType.DomesticWarrant,
                CacheType.HKFinancialData,
                CacheType.HKWarrant,
                CacheType.RmbRate,
				CacheType.OfficialSector,
				CacheType.AHGoods,
                CacheType.ABGoods,
                CacheType.BrokerCode,
				CacheType.HotPlate,
				CacheType.EconomyIndex,
				CacheType.MarketDetail,
				CacheType.MarketCollect,
				CacheType.StaticIndexCollect
            };
            // Counts every type in the list; RequestCacheBase and OnLoad bring it down as types
            // are skipped or completed.
            suppleCount = cacheArray.Length;
            RequestCacheBase(cacheArray, mode);
        }

        /// <summary>
        /// Filters the list by permission. Permitted types go to OnLoad, and each one skipped
        /// lowers suppleCount and raises addinPromission so that the counts still reach zero.
        /// </summary>
        private static void RequestCacheBase(CacheType[] aryCache, CacheLoadMode mode)
        {
            // Position passed to progress events; it rises only after a type has actually been
            // handed to OnLoad, because skipped types continue past the increment.
            int existCount = 0;
            int maxCount = aryCache.Length;
            foreach (CacheType ct in aryCache)
            {
                switch (ct)
                {
                    case CacheType.Other:
                    case CacheType.Finished:
                        continue;
                    //权限设置
                    case CacheType.BrokerCode:
                    // BrokerCode falls through into this case, so broker data is loaded under the
                    // same test: HKFinancialData must be longer than twelve characters.
                    case CacheType.HKFinancialData:
                        //港股财务数据
                        if (PremissionHelper.HKFinancialData != null && PremissionHelper.HKFinancialData.Length > 12)
                        {
                            OnLoad(mode, existCount, maxCount, ct);
                        }
                        else
                        {
                            // A skipped type will never answer, so it is taken off the outstanding
                            // count here.
                            suppleCount--;
                            addinPromission++;
                            continue;
                        }
                        break;
                    case CacheType.DomesticFinancialData:
                        //a股财务数据
                        if (string.IsNullOrEmpty(PremissionHelper.DomesticFinancialPremission))
                        {
                            suppleCount--;
                            addinPromission++;
                            continue;
                        }
                        else
                        {
                            OnLoad(mode, existCount, maxCount, ct);
                        }
                        break;
                    case CacheType.HKWarrant:
                        //港股窝轮数据
                        if (string.IsNullOrEmpty(PremissionHelper.HKWarrant))
                        {
                            suppleCount--;
                            addinPromission++;
                            continue;
                        }
                        else
                        {
                            OnLoad(mode, existCount, maxCount, ct);
                        }
                        break;
                    case CacheType.DomesticWarrant:
                        //A股窝轮数据
                        if (string.IsNullOrEmpty(PremissionHelper.DomesticWarrant))
                        {
                            suppleCount--;
                            addinPromission++;
                            continue;
                        }
                        else
                        {
                            OnLoad(mode, existCount, maxCount, ct);
                        }
                        break;
                    case CacheType.ABGoods:
                        // ABGoods, AHGoods and HotPlate are each gated on a code string in
                        // ModulePremission rather than on a data permission.
                        if (!PremissionHelper.ModulePremission.Contains("022003"))
                        {
                            addinPromission++;
                            suppleCount--;
                            continue;
                        }
                        else
                        {
                            OnLoad(mode, existCount, maxCount, ct);
                        }
                        break;
                    case CacheType.AHGoods:
                        if (!PremissionHelper.ModulePremission.Contains("021003"))
                        {
                            addinPromission++;
                            suppleCount--;
                            continue;
                        }
                        else
                        {
                            OnLoad(mode, existCount, maxCount, ct);
                        }
                        break;
                    case CacheType.HotPlate:
                        if (!PremissionHelper.ModulePremission.Contains("029010"))
                        {
                            addinPromission++;
                            suppleCount--;
                            continue;
                        }
                        else
                        {
                            OnLoad(mode, existCount, maxCount, ct);
                        }
                        break;
                    default:
                        OnLoad(mode, existCount, maxCount, ct);
                        break;
                }
                // Counts only types that reached OnLoad.
                existCount++;
            }
        }

        /// <summary>
        /// Handles one type for the current mode. With LoadLocal it reads the table from disk and
        /// reports it; during the very first pass it also counts the type as done, because no
        /// server request is pending yet. With Supple it sends the server request.
        /// </summary>
        private static void OnLoad(CacheLoadMode mode, int existCount, int maxCount, CacheType type)
        {
            lastCache = type;
            // Flag test, so a mode holding both the LoadLocal and Supple bits runs both blocks in
            // order: disk first, then the request.
            if ((mode & CacheLoadMode.LoadLocal) == CacheLoadMode.LoadLocal)
            {
                LoadTable(type);
                if (ProgressChanged != null)
                {
                    CacheProgressEventArgs cpErgs = new CacheProgressEventArgs(maxCount, existCount, type, CacheLoadMode.LoadLocal);
                    ProgressChanged(null, cpErgs);
                }

                // Before baseRequest is set, each local load stands in for a supplement, so the
                // first Load(pathName) can reach Cached without any server answer.
                if (!baseRequest)
                {
                    suppleCount--;
                    CacheProgressEventArgs cpErgs2 = new CacheProgressEventArgs(maxCount, existCount, type, CacheLoadMode.Supple);
                    if (ProgressChanged != null)
                        ProgressChanged(null, cpErgs2);
                    if (suppleCount == 0)
                    {
                        addinPromission = 0;
                        cpErgs2 = new CacheProgressEventArgs(maxCount, existCount, CacheType.Finished, CacheLoadMode.Supple);
                        if (ProgressChanged != null)
                            ProgressChanged(null, cpErgs2);
                        // Set once and never cleared; later rounds leave the counting entirely to
                        // server answers.
                        baseRequest = true;
                    }

                }
            }
            // The request is sent after the local load, so its CacheTime and Premission come from
            // the table just read.
            if ((mode & CacheLoadMode.Supple) == CacheLoadMode.Supple)
            {
                SuppleTable(type);
            }
        }

        /// <summary>
        /// False until the first local pass has finished; it switches OnLoad from counting local
        /// loads to leaving the count to server answers.
        /// </summary>
        private static bool baseRequest = false;

        #endregion

        #region private SaveTable, LoadTable, InitTable

        /// <summary>
        /// Writes one table as XML with its schema, compressed by Zipper, into path/Type.dat. The
        /// table must be in caches and path must be set.
        /// </summary>
        private static void SaveTable(CacheType cacheType)
        {
            string fileName = System.IO.Path.Combine(path, cacheType.ToString() + FileExtensionName);
            CacheTable table = caches[cacheType];

            // FileMode.Create truncates an existing file; readers may still open it with
            // FileShare.Read while it is written.
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                using (MemoryStream memStream = new MemoryStream())
                {
                    // Including the schema lets ReadXml in LoadTable restore column types and keys
                    // without running the Init method first.
                    table.WriteXml(memStream, XmlWriteMode.WriteSchema);
                    memStream.Seek(0, SeekOrigin.Begin);
                    Zipper.Compress(memStream, stream);
                }
            }
            FileLog.Write("保存本地缓存" + table.Type + ",已有时间 " + table.CacheTime);
        }

        /// <summary>
        /// Sets up an empty table's columns by calling the private static method named after its
        /// type, for example InitHotPlateColumn for CacheType.HotPlate; a type without such a
        /// method makes method null, and Invoke then throws.
        /// </summary>
        private static void InitTableColumn(CacheTable table)
        {
            if (!Enum.IsDefined(typeof(CacheType), table.Type))
                return;

            Type type = Type.GetType("Zalrilia.Apis.Cache.CacheManager");
            string initMethodName = string.Format("Init{0}Column", table.Type);
            // The method has to be private and static to be found with these binding flags.
            MethodInfo method = type.GetMethod(initMethodName, BindingFlags.Static | BindingFlags.NonPublic);
            object[] args = new object[] { table };
            method.Invoke(null, args);
        }

        /// <summary>
        /// The key is Exchange plus WrtCode, which is what UpdateTable's Rows.Find and the delete
        /// marks rely on.
        /// </summary>
        private static void InitDomesticWarrantColumn(CacheTable table)
        {
            table.Columns.Add("Exchange", typeof(string));
            table.Columns.Add("WrtCode", typeof(string));
            table.Columns.Add("WrtSort", typeof(string));
            table.Columns.Add("Class", typeof(string));
            table.Columns.Add("WrtCharacter", typeof(string));
            table.Columns.Add("Wrtlistingdate", typeof(string));
            table.Columns.Add("expirydate", typeof(string));
            table.Columns.Add("Issuer", typeof(string));
            table.Columns.Add("IssuerSName", typeof(string));
            //20150625_#1452 表格不设置主键就不能自动生成服务器能够识别的SQL 影响数据追加 和 删除
            table.Columns.Add("IsValid", typeof(int));
            table.PrimaryKey = new DataColumn[] { table.Columns["Exchange"], table.Columns["WrtCode"] };
        }

        private static void InitHKWarrantColumn(CacheTable table)
        {
            table.Columns.Add("Exchange", typeof(string));
            table.Columns.Add("WrtCode", typeof(string));
            table.Columns.Add("WrtSort", typeof(string));
            table.Columns.Add("Class", typeof(string));
            table.Columns.Add("Wrtlistingdate", typeof(string));
            table.Columns.Add("expirydate", typeof(string));
            table.Columns.Add("Issuer", typeof(string));
            // WrtCharacter is an int here but a string in the domestic table, so server text for
            // this column must convert to an integer or UpdateTable logs and skips it.
            table.Columns.Add("WrtCharacter", typeof(int));
            table.Columns.Add("IssuerSName", typeof(string));
            //20150625_#1452 表格不设置主键就不能自动生成服务器能够识别的SQL 影响数据追加 和 删除
            table.Columns.Add("IsValid", typeof(int));
            table.PrimaryKey = new DataColumn[] { table.Columns["Exchange"], table.Columns["WrtCode"] };
        }

        /// <summary>
        /// Keyed by Exchange plus SecCode; MemoryCacheFinancial copies these columns into the
        /// shared financial table.
        /// </summary>
        private static void InitHKFinancialDataColumn(CacheTable table)
        {
            table.Columns.Add("Exchange", typeof(string));
            table.Columns.Add("SecCode", typeof(string));
            table.Columns.Add("EPSBasic", typeof(double));
            table.Columns.Add("LShares", typeof(double));
            table.Columns.Add("TShares", typeof(double));
            table.Columns.Add("cashpshare", typeof(double));
            table.Columns.Add("nta", typeof(double));
            table.Columns.Add("shequity", typeof(double));
            table.Columns.Add("shprofit", typeof(double));
            //财务报表类型。1年 2中 3报
            table.Columns.Add("type", typeof(int));
            table.Columns.Add("OIncome", typeof(double));
            table.Columns.Add("ROE", typeof(double));
            table.Columns.Add("NPR", typeof(double));
            table.Columns.Add("NPGR", typeof(double));
            table.Columns.Add("P_FCF", typeof(double));
            table.Columns.Add("LastCashPShare", typeof(double));
            table.Columns.Add("DivE", typeof(double));
            table.Columns.Add("EPS1", typeof(double));
            table.Columns.Add("cashpshare1", typeof(double));
            table.Columns.Add("nta1", typeof(double));
            table.Columns.Add("currency", typeof(string));
            table.Columns.Add("CashCurr", typeof(string));
            table.Columns.Add("EndDate", typeof(string));
            table.Columns.Add("ProfitFO", typeof(double));
            table.Columns.Add("OPR", typeof(double));
            table.Columns.Add("LAR", typeof(double));
            table.Columns.Add("CAR", typeof(double));
            table.Columns.Add("listingdate", typeof(string));
            table.Columns.Add("IsValid", typeof(int));
            table.PrimaryKey = new DataColumn[] { table.Columns["Exchange"], table.Columns["SecCode"] };
        }

        private static void InitDomesticFinancialDataColumn(CacheTable table)
        {
            table.Columns.Add("Exchange", typeof(string));
            table.Columns.Add("SecCode", typeof(string));
            table.Columns.Add("EPSBasic", typeof(double));
            // The share counts are long here but double in the Hong Kong table.
            table.Columns.Add("LShares", typeof(long));
            table.Columns.Add("TShares", typeof(long));
            table.Columns.Add("cashpshare", typeof(double));
            table.Columns.Add("nta", typeof(double));
            table.Columns.Add("shequity", typeof(double));
            table.Columns.Add("shprofit", typeof(double));
            //财务报表类型。1年 2中 3报
            table.Columns.Add("type", typeof(int));
            table.Columns.Add("OIncome", typeof(double));
            table.Columns.Add("ROE", typeof(double));
            table.Columns.Add("NPR", typeof(double));
            table.Columns.Add("NPGR", typeof(double));
            table.Columns.Add("CFPS", typeof(double));
            table.Columns.Add("EPS1", typeof(double));
            table.Columns.Add("cashpshare1", typeof(double));
            table.Columns.Add("nta1", typeof(double));
            table.Columns.Add("currency", typeof(string));
            table.Columns.Add("CashCurr", typeof(string));
            table.Columns.Add("EndDate", typeof(string));
            table.Columns.Add("IsValid", typeof(int));
            table.Columns.Add("CPS", typeof(double));
            table.Columns.Add("UPS", typeof(double));
            table.Columns.Add("CENetPS", typeof(double));
            table.PrimaryKey = new DataColumn[] { table.Columns["Exchange"], table.Columns["SecCode"] };
        }

        /// <summary>
        /// Keyed by the server id alone, so two concept rows for one stock need different ids.
        /// </summary>
        private static void InitHotPlateColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                // personal:收藏主键
                new DataColumn("id", typeof(int)),
                // basic:交易所
                new DataColumn("exchange"),
                // basic:代码
                new DataColumn("stockcode"),
                // basic:概念名称
                new DataColumn("conceptname"),

                new DataColumn("isvalid", typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
        }

        private static void InitABGoodsColumn(CacheTable table)
        {

            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("ACode", typeof(string)),
                new DataColumn("BCode", typeof(string)),
                new DataColumn("IsValid", typeof(int)),
                new DataColumn("ID", typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
        }

        private static void InitEconomyIndexColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("CountryCode", typeof(string)),
                new DataColumn("CountryName", typeof(string)),
                new DataColumn("FirstCode", typeof(string)),
                new DataColumn("FirstName", typeof(string)),
                new DataColumn("SecCode", typeof(string)),
                new DataColumn("SecName", typeof(string)),
                new DataColumn("IndexCode", typeof(string)),
                new DataColumn("IndexName", typeof(string)),
                new DataColumn("eshort", typeof(string)),
                new DataColumn("eshortcode", typeof(string)),
                new DataColumn("Id", typeof(int)),
                new DataColumn("Isvalid", typeof(int))
            });
            // Rows created with no Isvalid field from the server default to valid.
            table.Columns["Isvalid"].DefaultValue = 1;
            // A three-part key: the same index code can appear under several countries and short
            // codes.
            table.PrimaryKey = new DataColumn[] { table.Columns["CountryCode"], table.Columns["IndexCode"], table.Columns["eshortcode"] };
        }

        private static void InitStaticIndexCollectColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("IndexCode"),
                new DataColumn("vercode"),
                new DataColumn("exchange", typeof(int)),
                new DataColumn("showname"),
                new DataColumn("isvalid", typeof(int)),
                new DataColumn("id", typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
        }

        private static void InitIndexComponentColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id", typeof(int)),
                new DataColumn("IndexCode"),
                new DataColumn("SecCode"),
                new DataColumn("Exchange"),
                new DataColumn("isvalid", typeof(int))
            });
            // The lookup by "ID" finds the "id" column because DataColumnCollection falls back to
            // a case-insensitive name match.
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
        }

        private static void InitMarketDetailColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id", typeof(int)),
                //市场检索条件,"FTSE-100","DowJones-indstrial"
                new DataColumn("modecode"),
                //市场名称
                new DataColumn("modename"),
                //Sort-检索条件，节点排序 排序序号，供行情列表加载顺序使用
                new DataColumn("sort"),
                //Sort2-检索条件，市场排序 排序序号，供行情列表加载顺序使用
                new DataColumn("sort2"),
                //3位英文缩写
                new DataColumn("cabbr3"),
                //概念代码
                new DataColumn("conceptcode"),
                //交易所编码
                new DataColumn("exchange"),
                //指数代码
                new DataColumn("indexcode"),
                new DataColumn("isvalid", typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
        }

        private static void InitMarketCollectColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id", typeof(int)),
                //市场检索代码
                new DataColumn("modecode"),
                //版本代码
                new DataColumn("vercode"),
                new DataColumn("isvalid", typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
        }

        private static void InitOfficialSectorColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("Code"),
                new DataColumn("Name"),
                new DataColumn("IsValid", typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["Code"] };
        }

        private static void InitAHGoodsColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("AName", typeof(string)),
                new DataColumn("APreClose", typeof(decimal)),
                new DataColumn("HPreClose", typeof(decimal)),
                new DataColumn("AExchange", typeof(string)),
                new DataColumn("HExchange", typeof(string)),
                new DataColumn("ACode", typeof(string)),
                new DataColumn("HCode", typeof(string)),
                new DataColumn("AXJ", typeof(decimal)),
                new DataColumn("AZF", typeof(decimal)),
                new DataColumn("AHS", typeof(decimal)),
                new DataColumn("ACJL", typeof(decimal)),
                new DataColumn("HXJ", typeof(decimal)),
                new DataColumn("HZF", typeof(decimal)),
                new DataColumn("HHS", typeof(decimal)),
                new DataColumn("HCJL", typeof(decimal)),
                new DataColumn("YJ", typeof(decimal)),
                new DataColumn("BJ", typeof(decimal)),
                new DataColumn("IsValid", typeof(int)),
                new DataColumn("ID", typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };

        }

        private static void InitBrokerCodeColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("ID",typeof(int)),
                new DataColumn("BrokerCode"),
                new DataColumn("Abbr"),
                new DataColumn("Name"),
                new DataColumn("IsValid",typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
            // Besides the ID key, no two brokers may share a code; a record that breaks this
            // throws when UpdateTable adds it.
            table.Columns["BrokerCode"].Unique = true;
        }

        private static void InitGoodsGroupInfoColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("Exchange"),
                new DataColumn("Sort",typeof(int)),
                new DataColumn("Isvolume"),
                //分时默认图形周期代码
                new DataColumn("Graph",typeof(int)),
                new DataColumn("isvalid", typeof(int)),
                new DataColumn("ID",typeof(int)),
                //均线计算方式代码
                new DataColumn("MeanType",typeof(int))
            });
            // Keyed by ID, so several rows may share one exchange and Sort pair;
            // MemoryCacheGoodsGroupConfig merges them onto one config.
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
        }

        private static void InitGoodsBaseInfoColumn(CacheTable table)
        {
            table.Columns.Add("Exchange", typeof(string));
            table.Columns.Add("SecCode", typeof(string));
            table.Columns.Add("SName", typeof(string));
            table.Columns.Add("ComCode", typeof(string));
            table.Columns.Add("Spell", typeof(string));
            //0债券、1AB、A、B、2A股、3B股、4ABH、AH、BH、AB、H、5基金、6股本权证、7窝轮、8期权、9认沽证、10认购证、13公司股票(无担保)、14外国政府债券、16美国国债、17政府机构债券(美国)、18(美国的。 保证)机构、31沪深300指数、32港A300、33AB100、34航天军工、35中证500、36上证50、37香港中国企业、38银行及金融板块、39黑色金属（炼钢）、44核电钢铁、45铅锌铜铝、46化工化肥、47石油煤炭、48DAX30、49CAC40、50追溯指数、51纳斯达克100、52道琼斯工业平均指数、53标准普尔500、54英国富时100、55日经225、56软商品、57软能源、58工业金属、59贵金属、60农产品、61能源、62复合指数、63伦敦金属、64伦交所铜、65沪金、66沪铜、69粮油、75恒生指数、76内地指数、78国金振兴指数、81商品指数、92上证180指数、93深证成份指数、94中小板指数、95创业板指数、96上证380 、313WTI原油现货、314布伦特原油、315WTI原油、316布伦特原油、317伦敦金、318伦敦银、319纽约白银、320纽约黄金、321伦敦金属交易所LME铅、322伦敦金属交易所LME锌、323伦敦金属LME铜
            //floatunit  债券面值/权证：正股数/基金面值1元
            table.Columns.Add("Sort", typeof(int));
            //0(上证)、1(深证)、2(港股中证)、3(通联)、4(中证)、5(联交所)、6(恒生)、13(美国)、16(欧股)、18(船运)、19(外汇)、20(日韩)、21(东南亚)、33(沪深300等指数)、34(美国 道琼斯 日经 指数)、49(商品)、54(欧洲英国)、55(期权期货)、56(国际钢材)
            table.Columns.Add("Sort2", typeof(int));
            table.Columns.Add("Sector1", typeof(string));
            table.Columns.Add("IsValid", typeof(int));
            table.Columns.Add("DPlace", typeof(int));
            //市场号
            table.Columns.Add("MarketCode", typeof(string));
            //手数
            table.Columns.Add("BoardLot", typeof(int));
            // Rows that never get a MinQPrice from the server take 0.1 as the minimum price step.
            DataColumn dataColumn = table.Columns.Add("MinQPrice", typeof(double));
            dataColumn.DefaultValue = 0.1;
            //币种代码
            table.Columns.Add("Currency", typeof(string));
            table.Columns.Add("WtUnit", typeof(string));
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("RelateCode", typeof(string));
            //上市日期
            table.Columns.Add("ListingDate", typeof(string));
            //0=上市 1=停牌 2=复牌 3=暂停上市4=恢复上市9=退市
            table.Columns.Add("ListStatus", typeof(int));
            table.Columns.Add("Sector1Code", typeof(string));
            table.Columns.Add("Area", typeof(string));
            // Keyed by ID only; MemoryCacheGoods keys the in-memory goods on Exchange plus trimmed
            // MarketCode instead and drops later duplicates.
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
        }

        private static void InitQuoteHeadDetailColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("ID",typeof(int)),
                new DataColumn("HeadCode",typeof(int)),
                new DataColumn("cname"),
                new DataColumn("name"),
                new DataColumn("width",typeof(int)),
                new DataColumn("isvalid",typeof(int)),
                new DataColumn("isdefault",typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
        }

        private static void InitQuoteHeadColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("ID",typeof(int)),
                new DataColumn("headcode",typeof(int)),
                new DataColumn("name"),
                new DataColumn("sort"),
                new DataColumn("type"),
                new DataColumn("IsValid",typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
        }

        private static void InitSectorColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("Code"),
                new DataColumn("Name"),
                new DataColumn("IsValid",typeof(int))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["Code"] };
        }

        /// <summary>
        /// No primary key, so UpdateTable can never match rows; it clears the table before each
        /// non-empty answer instead.
        /// </summary>
        private static void InitRmbRateColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                 new DataColumn("endDate",typeof(DateTime)),
                 new DataColumn("hjpy",typeof(decimal)),
                 new DataColumn("onegbp",typeof(decimal)),
                 new DataColumn("onehkd",typeof(decimal)),
                 new DataColumn("oneusd",typeof(decimal)),
                 new DataColumn("oneeur",typeof(decimal))
            });

        }

        private static void InitExchangeColumn(CacheTable table)
        {
            // OpenTimes is a computed column that joins the six session times with commas, using
            // an empty string for nulls; OpenTime1 09:30 and CloseTime1 11:30 with nothing else
            // give "09:30,11:30,,,,", which UpdateGroupConfigByExchange stores as Mark.
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("Code"),
                new DataColumn("Abbr"),
                new DataColumn("CAbbr1"),
                new DataColumn("IsValid",typeof(int)),
                // 0是二级,1是三级
                new DataColumn("StyleCode",typeof(int)),
                new DataColumn("Cabbr3"),
                new DataColumn("Cleartime"),
                new DataColumn("OpenTime1"),
                new DataColumn("CloseTime1"),
                new DataColumn("OpenTime2"),
                new DataColumn("CloseTime2"),
                new DataColumn("OpenTime3"),
                new DataColumn("CloseTime3"),
                // 税率:1印花税 2利息税 3股息税 4果仓费 5佣金 6戴徐费
                new DataColumn("Sort",typeof(int)),
                new DataColumn("ID",typeof(int)),
                new DataColumn("scale",typeof(int)),
                new DataColumn("OpenTimes",typeof(string),"ISNULL([OpenTime1],'')+','+ISNULL([CloseTime1],'')+','+ISNULL([OpenTime2],'')+','+ISNULL([CloseTime2],'')+','+ISNULL([OpenTime3],'')+','+ISNULL([CloseTime3],'')")
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
        }

        private static void InitExchangeChangeColumn(CacheTable table)
        {
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("ID",typeof(int)),
                new DataColumn("IsValid",typeof(int)),
                new DataColumn("Code"),
                new DataColumn("Sort",typeof(int)),
                new DataColumn("ChangeDate",typeof(DateTime)),
                new DataColumn("Mark")
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
        }

        /// <summary>
        /// Reads one table from its file when the type is not cached yet. An unreadable file or one
        /// missing any current column is replaced by an empty table with the current schema; the
        /// result is committed and put in caches.
        /// </summary>
        internal static void LoadTable(CacheType cacheType)
        {
            if (!caches.ContainsKey(cacheType))
            {
                string fileName = System.IO.Path.Combine(path, cacheType.ToString() + FileExtensionName);
                CacheTable table = new CacheTable(cacheType);

                // With no file, the table simply starts with its columns and no rows.
                if (File.Exists(fileName))
                {
                    bool errored = false;
                    try
                    {
                        using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (MemoryStream tempStream = new MemoryStream())
                            {
                                // The file is expanded into memory first because ReadXml reads
                                // from the expanded stream.
                                Zipper.Decompress(stream, tempStream);
                                table.ReadXml(tempStream);
                            }
                        }
                    }
                    catch
                    {
                        // Any failure while opening, expanding or parsing gives an empty table
                        // with the current columns, so a corrupt file costs only its data.
                        table = new CacheTable(cacheType);
                        InitTableColumn(table);
                        errored = true;
                    }
                    if (!errored)
                    {
                        // Schema check: a file written before a column was added lacks it, and the
                        // table is then rebuilt empty rather than kept without that column; extra
                        // columns in the file are kept.
                        CacheTable tempTable = new CacheTable(cacheType);
                        InitTableColumn(tempTable);
                        foreach (DataColumn column in tempTable.Columns)
                        {
                            if (!table.Columns.Contains(column.ColumnName))
                            {
                                errored = true;
                            }
                        }
                        if (errored)
                        {
                            table.Dispose();
                            table = tempTable;
                        }
                        else
                        {
                            tempTable.Dispose();
                        }
                    }
                }
                else
                {
                    InitTableColumn(table);
                }
                // Called on every path, whether the table came from the file, from the fallback or
                // from scratch.
                table.InitExtentProperties();
                if (caches.ContainsKey(table.Type))
                {
                    if (caches[table.Type].Equals(table))
                    {
                        caches[table.Type].Dispose();
                    }
                    caches.Remove(table.Type);
                }
                caches.Add(table.Type, table);
                // Marks the loaded rows Unchanged, so later Delete calls mark them instead of
                // dropping them outright.
                table.AcceptChanges();
                FileLog.Write("载入本地缓存" + table.Type + ",已有时间 " + table.CacheTime);
            }
        }
        #endregion

        #region Dispose and Clear

        /// <summary>
        /// Disposes each table before clearing, so references handed out earlier through Caches
        /// point at disposed tables.
        /// </summary>
        private static void DisposeAndClear()
        {
            foreach (KeyValuePair<CacheType, CacheTable> item in caches)
            {
                item.Value.Dispose();
            }

            caches.Clear();
        }
        #endregion

        #region public Hang
        /// <summary>
        ///   挂起
        /// </summary>
        public static void Hang()
        {
            // Turns the disk tables into in-memory data and then frees them. It runs only if
            // GoodsBaseInfo is loaded; the clear at the end runs either way.
            lock (syncRoot)
            {
                // The Memory steps run in order: MemoryCacheGoods registers the goods table before
                // Warrant, Financial and StaticIndex read it. MemoryCacheGoodsGroupConfig indexes
                // caches[Exchange] directly, so that table must be present too.
                if (caches.ContainsKey(CacheType.GoodsBaseInfo))
                {
                    MemoryCacheBroker();
                    MemoryCacheRmbExchangeRate();
                    MemoryCacheExchange();
                    MemoryCacheExchangeChange();
                    MemoryCacheGoodsGroupConfig();
                    MemoryCacheIndexComponent();
                    MemoryCacheQuoteCategory();
                    MemoryCacheSector();
                    MemoryCacheGoods();

                    MemoryCacheWarrent();
                    MemoryCacheFinancial();
                    MemoryCacheStaticIndex();
                    MemoryCacheKeysWizard();
                }
                // After this no table is cached, so server answers arriving later are dropped by
                // UpdateTable until the next Load.
                DisposeAndClear();
            }
        }
        #endregion

        #region Memory Cache

        /// <summary>
        /// Adds each broker code to BrokerManager, or updates an existing entry, and refreshes its
        /// abbreviation and name; no broker is removed.
        /// </summary>
        private static void MemoryCacheBroker()
        {
            if (caches.ContainsKey(CacheType.BrokerCode))
            {
                DataTable table = caches[CacheType.BrokerCode];
                Broker broker = null;
                foreach (DataRow row in table.Rows)
                {
                    // Concatenating with string.Empty turns DBNull into an empty string instead of
                    // throwing.
                    string brokerCode = string.Empty + row["BrokerCode"];

                    if (!BrokerManager.Brokers.Contains(brokerCode))
                    {
                        broker = new Broker(brokerCode);
                        BrokerManager.Brokers.Add(broker);
                    }
                    else
                    {
                        broker = BrokerManager.Brokers[brokerCode];
                    }
                    broker.Abbreviation = string.Empty + row["Abbr"];
                    if (table.Columns.Contains("Name"))
                    {
                        broker.Name = string.Empty + row["Name"];
                    }
                }
            }
        }

        /// <summary>
        /// Builds the shared warrant table from both warrant caches. Warrants with codes starting
        /// with T are skipped. Expired ones are not listed, and their goods row is deleted. The
        /// WrtSort character is mapped to a direction and a warrant class; when a key repeats, the
        /// first row wins, so domestic rows take precedence.
        /// </summary>
        private static void MemoryCacheWarrent()
        {
            if (!caches.ContainsKey(CacheType.DomesticWarrant)
                && !caches.ContainsKey(CacheType.HKWarrant))
            {
                return;
            }
            DataTable warrentTable = new DataTable();
            warrentTable.Locale = CultureInfo.CurrentCulture;
            warrentTable.Columns.AddRange(CommonControl.Caches.InitWarrentColumn());
            // Keyed by Exchange plus GoodsCode; a second row with the same pair fails Rows.Add and
            // is dropped in the catch below.
            warrentTable.PrimaryKey = new DataColumn[] { warrentTable.Columns["Exchange"], warrentTable.Columns["GoodsCode"] };

            DataRow row = null;
            DataTable goodsTable = null;
            if (CommonControl.Caches.MemoryData.ContainsKey(MemoryCacheType.Goods))
            {
                goodsTable = CommonControl.Caches.MemoryData[MemoryCacheType.Goods];
                // Committing first means the Delete calls below mark goods rows Deleted instead of
                // removing never-committed Added rows.
                goodsTable.AcceptChanges();
            }
            if (caches.ContainsKey(CacheType.DomesticWarrant))
            {
                DataTable oDomesticWarrent = caches[CacheType.DomesticWarrant];
                foreach (DataRow dr in oDomesticWarrent.Rows)
                {
                    string goodsCode = string.Empty + dr["WrtCode"];
                    goodsCode = goodsCode.Trim();
                    // Codes beginning with T, in either case, never become warrant rows.
                    if (goodsCode.StartsWith("T", StringComparison.OrdinalIgnoreCase))
                        continue;

                    row = warrentTable.NewRow();
                    row["Exchange"] = dr["Exchange"];
                    row["GoodsCode"] = goodsCode;
                    row["MaturityDate"] = dr["expirydate"];
                    DateTime dtExpiryDate = DateTime.MinValue;
                    // An expiry date that does not parse counts as none, and the warrant is then
                    // kept.
                    if (!DateTimeHelper.TryParse(row["MaturityDate"], out dtExpiryDate))
                    {
                        dtExpiryDate = DateTime.MinValue;
                    }
                    if (dtExpiryDate != DateTime.MinValue)
                    {
                        TimeSpan tsDiff = dtExpiryDate - ApplicationParamater.ServerTimeNow;
                        // Expired warrants are dropped. Without a goods table they are skipped
                        // only if a goods row exists; as written, a missing goods row or a missing
                        // table both lead to continue only when goodsTable is present, otherwise
                        // the warrant is listed.
                        if (tsDiff.TotalDays < 0 && goodsTable != null)
                        {
                            DataRow drGoods = goodsTable.Rows.Find(new string[] {
                                dr["Exchange"].ToString(), goodsCode
                            });
                            if (drGoods == null)
                                continue;
                            drGoods.Delete();
                            continue;
                        }
                    }

                    string wrtSort = string.Empty + dr["WrtSort"];
                    char direction = '\0';
                    // char.TryParse accepts only a one-character string; anything longer or empty
                    // yields '\0', matches no case, and leaves Direction and WarrantsSort unset.
                    char.TryParse(wrtSort, out direction);
                    // Example: WrtSort "3" gives Direction 'C' and WarrantsSort "1", and "2" gives
                    // Direction '2' and WarrantsSort "4".
                    switch (direction)
                    {
                        case 'C':
                            //  3-认购证
                            row["Direction"] = 'C';
                            row["WarrantsSort"] = "3";
                            break;
                        case 'P':
                            row["Direction"] = 'P';
                            row["WarrantsSort"] = "3";
                            break;
                        case '1':
                            //  4-认购权证
                            row["Direction"] = '1';
                            row["WarrantsSort"] = "4";
                            break;
                        case '2':
                            row["Direction"] = '2';
                            row["WarrantsSort"] = "4";
                            break;
                        case '3':
                            //  1-牛熊证
                            row["Direction"] = 'C';
                            row["WarrantsSort"] = "1";
                            break;
                        case '4':
                            row["Direction"] = 'P';
                            row["WarrantsSort"] = "1";
                            break;
                    }

                    row["Nature"] = dr["WrtCharacter"];
                    row["Cbbc"] = dr["Class"];
                    row["ListingDate"] = dr["Wrtlistingdate"];
                    row["Issuer"] = dr["Issuer"];
                    row["IssuerName"] = dr["IssuerSName"];
                    // NOTE:重复窝轮数据不会抛出错误
                    try
                    {
                        warrentTable.Rows.Add(row);
                    }
                    catch { }
                }
            }
            // Same steps as the domestic loop, so for a key present in both tables the domestic
            // row already added wins.
            if (caches.ContainsKey(CacheType.HKWarrant))
            {
                DataTable oHKWarrent = caches[CacheType.HKWarrant];
                foreach (DataRow dr in oHKWarrent.Rows)
                {
                    string goodsCode = string.Empty + dr["WrtCode"];
                    goodsCode = goodsCode.Trim();
                    if (goodsCode.StartsWith("T", StringComparison.OrdinalIgnoreCase))
                        continue;

                    row = warrentTable.NewRow();
                    row["Exchange"] = dr["Exchange"];
                    row["GoodsCode"] = goodsCode;
                    row["MaturityDate"] = dr["expirydate"];
                    DateTime dtExpiryDate = DateTime.MinValue;
                    if (!DateTimeHelper.TryParse(row["MaturityDate"], out dtExpiryDate))
                    {
                        dtExpiryDate = DateTime.MinValue;
                    }
                    if (dtExpiryDate != DateTime.MinValue)
                    {
                        TimeSpan tsDiff = dtExpiryDate - ApplicationParamater.ServerTimeNow;
                        if (tsDiff.TotalDays < 0 && goodsTable != null)
                        {
                            DataRow drGoods = goodsTable.Rows.Find(new string[] {
                                dr["Exchange"].ToString(), goodsCode
                            });
                            if (drGoods == null)
                                continue;
                            drGoods.Delete();
                            continue;
                        }
                    }

                    string wrtSort = string.Empty + dr["WrtSort"];
                    char direction = '\0';
                    char.TryParse(wrtSort, out direction);
                    switch (direction)
                    {
                        case 'C':
                            row["Direction"] = 'C';
                            row["WarrantsSort"] = "3";
                            break;
                        case 'P':
                            row["Direction"] = 'P';
                            row["WarrantsSort"] = "3";
                            break;
                        case '1':
                            //  4-认购权证
                            row["Direction"] = '1';
                            row["WarrantsSort"] = "4";
                            break;
                        case '2':
                            row["Direction"] = '2';
                            row["WarrantsSort"] = "4";
                            break;
                        case '3':
                            //  1-牛熊证
                            row["Direction"] = 'C';
                            row["WarrantsSort"] = "1";
                            break;
                        case '4':
                            row["Direction"] = 'P';
                            row["WarrantsSort"] = "1";
                            break;
                    }

                    row["Nature"] = dr["WrtCharacter"];
                    row["Cbbc"] = dr["Class"];
                    row["ListingDate"] = dr["Wrtlistingdate"];
                    row["Issuer"] = dr["Issuer"];
                    row["IssuerName"] = dr["IssuerSName"];

                    // NOTE:重复窝轮数据不会抛出错误
                    try
                    {
                        warrentTable.Rows.Add(row);
                    }
                    catch { }
                }
            }
            // Registers the finished table; it is built afresh on each Hang, not merged with an
            // earlier one.
            CommonControl.Caches.Add(MemoryCacheType.Warrant, warrentTable);
        }

        // 20140514 财务报表支援沪深香港
        // 由于推送的行情信息并不是全部的财务报表信息，而且数据时间不匹配，因此用更改权限
        // 在拿到的基本信息表中匹配的方式做到报表内存表
        private static void MemoryCacheFinancial()
        {
            // Builds the shared financial table from the domestic and Hong Kong financial caches.
            // When a goods table exists, only securities found in it are kept, and codes starting
            // with T are skipped.
            if (!caches.ContainsKey(CacheType.DomesticFinancialData)
                && !caches.ContainsKey(CacheType.HKFinancialData))
            {
                return;
            }
            DataTable tableInternal = null, tableFinancial = null;
            if (CommonControl.Caches.MemoryData.ContainsKey(MemoryCacheType.Goods))
            {
                tableInternal = CommonControl.Caches.MemoryData[MemoryCacheType.Goods];
                // Committed so that Rows.Find below sees a stable set of goods rows.
                tableInternal.AcceptChanges();
            }

            tableFinancial = new DataTable();
            tableFinancial.Locale = CultureInfo.CurrentCulture;
            tableFinancial.Columns.AddRange(CommonControl.Caches.InitFinancialColumn());
            // Keyed by ExchangeCode plus GoodsCode; the domestic loop adds each row before filling
            // it so that a duplicate key can be skipped early.
            tableFinancial.PrimaryKey = new DataColumn[] { tableFinancial.Columns["ExchangeCode"], tableFinancial.Columns["GoodsCode"] };

            DataRow row = null;
            if (caches.ContainsKey(CacheType.DomesticFinancialData))
            {
                DataTable oDomesticWarrent = caches[CacheType.DomesticFinancialData];
                foreach (DataRow dr in oDomesticWarrent.Rows)
                {
                    string goodsCode = string.Empty + dr["SecCode"];
                    goodsCode = goodsCode.Trim();
                    string exchange = string.Empty + dr["Exchange"];
                    exchange = exchange.Trim();

                    // 关联行情商品
                    if (tableInternal != null)
                    {
                        // With no goods table this filter is off, and every financial row passes.
                        DataRow drInternal = tableInternal.Rows.Find(new string[] {
                                exchange, goodsCode
                            });
                        if (drInternal == null)
                            continue;
                    }

                    if (goodsCode.StartsWith("T", StringComparison.OrdinalIgnoreCase))
                        continue;

                    row = tableFinancial.NewRow();
                    row["ExchangeCode"] = exchange;
                    row["GoodsCode"] = goodsCode;

                    // NOTE:重复财务数据不会抛出错误
                    try
                    {
                        // The row is added while only its key is set; on a duplicate the catch
                        // moves on before any field is copied.
                        tableFinancial.Rows.Add(row);
                    }
                    catch { continue; }

                    // Fields are assigned after Add, which is allowed because the row is already
                    // attached to the table.
                    row["Eps"] = dr["EPSBasic"];
                    row["YearEps"] = dr["EPS1"];
                    row["NegotiableShares"] = dr["LShares"];
                    row["TotalShares"] = dr["TShares"];
                    row["Naps"] = dr["nta"];
                    row["Naps1"] = dr["nta1"];
                    row["NetAssets"] = dr["shequity"];
                    row["NetProfit"] = dr["shprofit"];
                    row["FinancialState"] = dr["type"];
                    row["OperatingIncome"] = dr["OIncome"];
                    row["Roe"] = dr["ROE"];
                    row["NetProfitRate"] = dr["NPR"];
                    row["NetProfitGrowthRate"] = dr["NPGR"];
                    row["CashFlowPerShare"] = dr["CFPS"];
                    row["DividendPerShare"] = dr["cashpshare1"];
                    row["Currency"] = dr["currency"];
                    row["ReportCurrency"] = dr["CashCurr"];
                    row["EndDate"] = dr["EndDate"];

                    row["Cps"] = dr["Cps"];
                    row["Ups"] = dr["Ups"];
                    row["Cenps"] = dr["CENetPS"];
                    row = null;
                }
            }
            // The Hong Kong table maps a wider set of fields, including free cash flow, dividends
            // and capital ratios.
            if (caches.ContainsKey(CacheType.HKFinancialData))
            {
                DataTable oHKFinancialTable = caches[CacheType.HKFinancialData];
                foreach (DataRow dr in oHKFinancialTable.Rows)
                {
                    string goodsCode = string.Empty + dr["SecCode"];
                    goodsCode = goodsCode.Trim();
                    string exchange = string.Empty + dr["Exchange"];
                    exchange = exchange.Trim();

                    // 关联行情商品
                    if (tableInternal != null)
                    {
                        DataRow drInternal = tableInternal.Rows.Find(new string[] {
                                exchange, goodsCode
                            });
                        if (drInternal == null)
                            continue;
                    }

                    if (goodsCode.StartsWith("T", StringComparison.OrdinalIgnoreCase))
                        continue;

                    row = tableFinancial.NewRow();
                    row["ExchangeCode"] = exchange;
                    row["GoodsCode"] = goodsCode;


                    tableFinancial.Rows.Add(row);

                    row["Eps"] = dr["EPSBasic"];
                    row["YearEps"] = dr["EPS1"];
                    row["NegotiableShares"] = dr["LShares"];
                    row["TotalShares"] = dr["TShares"];
                    row["Naps"] = dr["nta"];
                    row["Naps1"] = dr["nta1"];
                    row["NetAssets"] = dr["shequity"];
                    row["NetProfit"] = dr["shprofit"];
                    row["FinancialState"] = dr["type"];
                    // NetOperatingIncome, OperatingProfitRatio and the dividend and ratio fields
                    // are filled only from Hong Kong data.
                    row["NetOperatingIncome"] = dr["ProfitFO"];
                    row["OperatingIncome"] = dr["OIncome"];
                    row["OperatingProfitRatio"] = dr["OPR"];
                    row["Roe"] = dr["ROE"];
                    row["NetProfitRate"] = dr["NPR"];
                    row["NetProfitGrowthRate"] = dr["NPGR"];
                    row["FreeCashFlow"] = dr["P_FCF"];
                    row["LastDps"] = dr["LastCashPShare"];
                    row["DividendPerShare"] = dr["cashpshare"];
                    row["DividendPerShare1"] = dr["cashpshare1"];
                    row["DividendRatio"] = dr["DivE"];
                    row["AssetLiabilityRatio"] = dr["LAR"];
                    row["CapitalAdequacyRatio"] = dr["CAR"];
                    row["Currency"] = dr["currency"];
                    row["ReportCurrency"] = dr["CashCurr"];
                    row["EndDate"] = dr["EndDate"];
                    row = null;
                }
            }
            // Replaced on each Hang like the warrant table.
            CommonControl.Caches.Add(MemoryCacheType.Financial, tableFinancial);
        }

        /// <summary>
        /// Adds exchanges that ExchangeManager lacks; an exchange already present keeps its old
        /// abbreviation and name.
        /// </summary>
        private static void MemoryCacheExchange()
        {
            if (!caches.ContainsKey(CacheType.Exchange))
            {
                return;
            }
            DataTable oTable = caches[CacheType.Exchange];
            foreach (DataRow drTemp in oTable.Rows)
            {
                string code = string.Empty + drTemp["Code"];
                // Rows are not filtered on IsValid; every code in the table is offered.
                if (!ExchangeManager.Exchanges.Contains(code))
                {
                    Exchange exchange = new Exchange(code);
                    exchange.Abbreviation = string.Empty + drTemp["Abbr"];
                    exchange.Name = string.Empty + drTemp["CAbbr1"];
                    ExchangeManager.Exchanges.Add(exchange);
                }
            }

            // The nominal exchange is not in the server table, so it is added from
            // QuoteCategoryManager's settings when a nominal quote is in use.
            if (QuoteCategoryManager.HasNominalQuote)
            {
                string code = QuoteCategoryManager.NominalExchangeCode;
                if (!ExchangeManager.Exchanges.Contains(code))
                {
                    Exchange exchange = new Exchange(code);
                    exchange.Abbreviation = QuoteCategoryManager.NominalExchangeAbbr;
                    exchange.Name = QuoteCategoryManager.NominalExchangeAbbr;
                    ExchangeManager.Exchanges.Add(exchange);
                }
            }
        }

        /// <summary>
        /// Adds valid exchange change records to ExchangeManager.ChangeList, skipping any whose
        /// composite key is already listed.
        /// </summary>
        private static void MemoryCacheExchangeChange()
        {
            if (!caches.ContainsKey(CacheType.ExchangeChange))
            {
                return;
            }
            DataTable table = caches[CacheType.ExchangeChange];
            foreach (DataRow row in table.Rows)
            {
                int isValid = 0;
                // A null or non-numeric IsValid parses as 0, so such rows are skipped.
                int.TryParse(row["IsValid"].ToString(), out isValid);

                if (isValid == 1)
                {
                    string code = string.Empty + row["Code"];

                    // Direct casts: a null Sort or ChangeDate in a valid row throws
                    // InvalidCastException out of Hang.
                    int sort = (int)row["Sort"];

                    DateTime changeDate = (DateTime)row["ChangeDate"];

                    // The key joins code, sort number and the date's text, for example "HK2"
                    // followed by the date as text.
                    string key = code + sort + changeDate;

                    if (!ExchangeManager.ChangeList.Contains(key))
                    {
                        ExchangeChange exchangeChange = new ExchangeChange(code, sort, changeDate);

                        exchangeChange.Mark = string.Empty + row["Mark"];

                        ExchangeManager.ChangeList.Add(exchangeChange);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds both sector lists from scratch: each is cleared first, then filled with the
        /// valid rows, with trimmed codes and the first name kept for a repeated code.
        /// </summary>
        private static void MemoryCacheSector()
        {
            #region 板块信息
            if (caches.ContainsKey(CacheType.Sector))
            {
                DataTable table = caches[CacheType.Sector];
                // Cleared only when the Sector table exists; without it the earlier list stays as
                // it was.
                SectorManager.Sectors.Clear();
                int isValid = 0;
                foreach (DataRow row in table.Rows)
                {
                    int.TryParse(row["Isvalid"].ToString(), out isValid);
                    if (isValid == 1)
                    {
                        // Codes are trimmed, so padded codes from the server compare equal.
                        string code = row["Code"].ToString().Trim();
                        if (!SectorManager.Sectors.Contains(code))
                        {
                            Sector sector = new Sector(code);
                            sector.Name = string.Empty + row["Name"];
                            SectorManager.Sectors.Add(sector);
                        }
                    }
                }
            }
            #endregion

            #region 官方板块
            // Same steps for official sectors.
            if (caches.ContainsKey(CacheType.OfficialSector))
            {
                DataTable table = caches[CacheType.OfficialSector];
                SectorManager.OfficialSectors.Clear();
                int isValid2 = 0;
                foreach (DataRow row in table.Rows)
                {
                    if (row != null)
                    {
                        int.TryParse(row["Isvalid"].ToString(), out isValid2);
                    }
                    if (isValid2 == 1)
                    {
                        string code = row["Code"].ToString().Trim();
                        if (!SectorManager.OfficialSectors.Contains(code))
                        {
                            Sector sector = new Sector(code);
                            sector.Name = string.Empty + row["Name"];
                            SectorManager.OfficialSectors.Add(sector);
                        }

                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Builds the static index list for the user's group. Only rows whose vercode matches
        /// UserGroupCode are used, in id order, and each must name an index that exists in the
        /// goods table.
        /// </summary>
        private static void MemoryCacheStaticIndex()
        {
            if (caches.ContainsKey(CacheType.StaticIndexCollect))
            {
                // The user group code is embedded as a quoted literal in the filter expression,
                // and the rows come back sorted by id.
                DataRow[] drs = caches[CacheType.StaticIndexCollect].Select(
                        "vercode='" + PremissionHelper.UserGroupCode + "'", "id");
                StaticIndexCollection indexCollection = new StaticIndexCollection();
                // Read through the indexer, so the Goods entry must already exist; Hang ensures
                // this by running MemoryCacheGoods first.
                DataTable table = CommonControl.Caches.MemoryData[MemoryCacheType.Goods];
                foreach (DataRow drTemp in drs)
                {
                    DataRow drGood = table.Rows.Find(new string[] { drTemp["Exchange"].ToString(), drTemp["IndexCode"].ToString() });
                    if (drGood != null)
                    {
                        StaticIndex index = new StaticIndex(string.Empty + drTemp["Exchange"], string.Empty + drTemp["IndexCode"]);

                        // A repeated exchange and code pair keeps the first entry and its name.
                        if (indexCollection.Contains(index))// 如果出现相同代码，直接跳过
                            continue;

                        indexCollection.Add(index);
                        index.Name = string.Empty + drTemp["showname"];
                    }
                }
                // Replaces the whole collection even when no row matched, which leaves it empty.
                QuoteCategoryManager.StaticIndex = indexCollection;
            }
        }

        /// <summary>
        /// Copies every index component row into a new memory table with no primary key, so
        /// duplicate rows are kept.
        /// </summary>
        private static void MemoryCacheIndexComponent()
        {
            if (caches.ContainsKey(CacheType.IndexComponent))
            {
                DataTable oTable = caches[CacheType.IndexComponent];
                DataTable oMemoryTable = null;
                #region 先建立内存表
                oMemoryTable = new DataTable();
                oMemoryTable.Locale = CultureInfo.CurrentCulture;
                oMemoryTable.Columns.AddRange(CommonControl.Caches.InitIndexComponentColumn());

                DataRow oRow = null;
                // Rows are not filtered on isvalid.
                foreach (DataRow drTemp in oTable.Rows)
                {
                    string indexCode = string.Empty + drTemp["IndexCode"];

                    oRow = oMemoryTable.NewRow();
                    oRow["IndexCode"] = indexCode;
                    oMemoryTable.Rows.Add(oRow);

                    oRow["Exchange"] = drTemp["Exchange"];
                    oRow["GoodsCode"] = drTemp["SecCode"];

                    oRow = null;
                }
                #endregion
                CommonControl.Caches.Add(MemoryCacheType.IndexComponent, oMemoryTable);
            }
        }

        /// <summary>
        /// Builds quote column layouts. For each head row, the detail rows with the same HeadCode
        /// become a collection, stored once in QuoteCategoryManager.Default and once in
        /// CurrentSource. Heads without details are left untouched, and existing entries are
        /// replaced.
        /// </summary>
        private static void MemoryCacheQuoteCategory()
        {
            if (caches.ContainsKey(CacheType.QuoteHead)
                    && caches.ContainsKey(CacheType.QuoteHeadDetail)
                    )
            {
                DataTable categotyHead = caches[CacheType.QuoteHead];
                DataTable categotyDetail = caches[CacheType.QuoteHeadDetail];
                QuoteCategoryDictionary dic = QuoteCategoryManager.Default;
                foreach (DataRow row in categotyHead.Rows)
                {
                    int headCode = (int)row["headCode"];
                    // The sort text is normalized: full-width commas become ASCII commas and
                    // spaces are removed, so "1， 2,3" becomes "1,2,3".
                    string headSort = row["Sort"].ToString().Replace("，", ",").Replace(" ", "");

                    QuoteCategoryHead head = new QuoteCategoryHead(
                        (QuoteCategory)headCode,
                        headSort,
                        row["type"].ToString());
                    Collection<QuoteCategoryDetail> collection = new Collection<QuoteCategoryDetail>();
                    // Scans every detail row for each head, so the cost is heads times details.
                    foreach (DataRow rowDetail in categotyDetail.Rows)
                    {
                        if ((int)rowDetail["HeadCode"] == headCode)
                        {
                            int isdefault = 0;
                            // A null or non-numeric isdefault counts as not default.
                            if (!int.TryParse(rowDetail["isdefault"].ToString(), out isdefault))
                            {
                                isdefault = 0;
                            }
                            string name = rowDetail["name"].ToString();
                            name = QuoteCategoryManager.MapField(name);
                            QuoteCategoryDetail detail = new QuoteCategoryDetail(
                                name,
                                (int)rowDetail["width"],
                                isdefault != 0);
                            collection.Add(detail);
                        }
                    }
                    // Only heads that end up with at least one detail overwrite or add an entry.
                    if (collection.Count > 0)
                    {
                        if (dic.ContainsKey(head))
                        {
                            dic[head] = collection;
                        }
                        else
                        {
                            dic.Add(head, collection);
                        }
                    }

                }
                // Second pass: the same head and detail collections are rebuilt for CurrentSource,
                // so the two dictionaries never share collection objects.
                dic = QuoteCategoryManager.CurrentSource;


                foreach (DataRow row in categotyHead.Rows)
                {
                    int headCode = (int)row["headCode"];
                    string headSort = row["Sort"].ToString().Replace("，", ",").Replace(" ", "");

                    QuoteCategoryHead head = new QuoteCategoryHead(
                        (QuoteCategory)headCode,
                        headSort,
                        row["type"].ToString());
                    Collection<QuoteCategoryDetail> collection = new Collection<QuoteCategoryDetail>();
                    foreach (DataRow rowDetail in categotyDetail.Rows)
                    {
                        if ((int)rowDetail["HeadCode"] == headCode)
                        {
                            int isdefault = 0;
                            if (!int.TryParse(rowDetail["isdefault"].ToString(), out isdefault))
                            {
                                isdefault = 0;
                            }
                            string name = rowDetail["name"].ToString();
                            name = QuoteCategoryManager.MapField(name);
                            QuoteCategoryDetail detail = new QuoteCategoryDetail(
                                name,
                                (int)rowDetail["width"],
                                isdefault != 0);
                            collection.Add(detail);
                        }
                    }
                    if (collection.Count > 0)
                    {
                        if (dic.ContainsKey(head))
                        {
                            dic[head] = collection;
                        }
                        else
                        {
                            dic.Add(head, collection);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Rebuilds trading group configs in two steps, both under GroupConfigManager.SyncRoot.
        /// GoodsGroupInfo rows set volume, default cycle and average-line mode per exchange and
        /// goods type. Exchange rows then set marks, scale, style and session times.
        /// </summary>
        private static void MemoryCacheGoodsGroupConfig()
        {
            if (!caches.ContainsKey(CacheType.GoodsGroupInfo))
            {
                return;
            }
            // Held for both loops so that readers of GroupConfigManager never see a half-updated
            // set.
            lock (GroupConfigManager.SyncRoot)
            {
                GroupConfigCollection config = GroupConfigManager.Configs;
                DataTable table = caches[CacheType.GoodsGroupInfo];
                foreach (DataRow row in table.Rows)
                {
                    string exchangeCode = string.Empty + row["Exchange"];
                    int intType = 0;
                    if (!int.TryParse(row["Sort"].ToString(), out intType))
                    {
                        intType = 0;
                    }
                    GoodsType type = (GoodsType)intType;

                    // Configs are keyed by exchange code, a space and the numeric goods type, for
                    // example "SH 2".
                    string typeKey = exchangeCode + " " + (int)type;
                    GoodsGroupConfig groupConfig = null;
                    if (config.Contains(typeKey))
                    {
                        groupConfig = config[typeKey];
                    }
                    else
                    {
                        // A missing config is not created when the exchange code is empty.
                        if (string.IsNullOrEmpty(exchangeCode))
                        {
                            //配置信息里允许不存在交易所代码
                            continue;
                        }
                        groupConfig = new GoodsGroupConfig(exchangeCode, type);
                        config.Add(groupConfig);
                    }

                    // Only an explicit "Y", in any case, turns volume on; nothing here turns it
                    // off.
                    if (string.Equals(string.Empty + row["Isvolume"], "Y", StringComparison.OrdinalIgnoreCase))
                    {
                        groupConfig.HasVolume = true;
                    }

                    int graph = 0;
                    if (!int.TryParse(string.Empty + row["Graph"], out graph))
                    {
                        graph = 0;
                    }
                    groupConfig.DefaultCycle = (CycleType)graph;

                    int intMeanType = 0;
                    if (!int.TryParse(string.Empty + row["MeanType"], out intMeanType))
                    {
                        intMeanType = 0;
                    }

                    groupConfig.AverageLineMode = (AveragePriceCalculateMode)intMeanType;
                }

                // Indexed directly, so Hang relies on the Exchange table being cached whenever
                // GoodsGroupInfo is.
                table = caches[CacheType.Exchange];
                foreach (DataRow row in table.Rows)
                {
                    string exchangeCode = string.Empty + row["Code"];

                    int intType = 0;
                    if (!int.TryParse(row["Sort"].ToString(), out intType))
                    {
                        intType = 0;
                    }
                    GoodsType type = (GoodsType)intType;

                    string typeKey = exchangeCode + " " + (int)type;
                    GoodsGroupConfig groupConfig = null;

                    // An exchange row with GoodsType.None applies its times to every config of
                    // that exchange; only if none exists yet is a None config created and updated.
                    if (type == GoodsType.None)
                    {
                        int updated = UpdateGroupConfigByExchange(exchangeCode, row);
                        if (updated != 0)
                        {
                            continue;
                        }

                        groupConfig = new GoodsGroupConfig(exchangeCode, type);
                        config.Add(groupConfig);

                    }
                    else if (config.Contains(typeKey))
                    {
                        groupConfig = config[typeKey];
                    }
                    else
                    {
                        groupConfig = new GoodsGroupConfig(exchangeCode, type);
                        config.Add(groupConfig);
                    }

                    UpdateGroupConfigByExchange(groupConfig, row);
                }
            }
            // Requested after the lock is released, once the configs have been rebuilt.
            LinkerManager.RequestExchangeDate();
        }

        /// <summary>
        /// Applies one exchange row to every config with that exchange code and returns how many
        /// configs were updated.
        /// </summary>
        private static int UpdateGroupConfigByExchange(string exchangeCode, DataRow dr)
        {
            int count = 0;
            foreach (GoodsGroupConfig config in GroupConfigManager.Configs)
            {
                if (config.ExchangeCode == exchangeCode)
                {
                    UpdateGroupConfigByExchange(config, dr);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Copies an exchange row's trading settings onto one config. Mark, scale and style are
        /// set, and the session list is rebuilt in the order clear time, then up to three start and
        /// stop pairs. The nominal exchange is updated only once, while its Mark is still null.
        /// </summary>
        private static void UpdateGroupConfigByExchange(GoodsGroupConfig config, DataRow dr)
        {
            // 名义点表示更新过一次后，就不需要再次更新了
            if (config.ExchangeCode == QuoteCategoryManager.NominalExchangeCode
                && config.Mark != null)
                return;

            // For the nominal exchange, the non-null Mark set here is what stops later updates.
            config.Mark = string.Empty + dr["OpenTimes"];
            int iScale = 60;
            // A failed TryParse sets iScale to 0, so 60 is assigned again afterwards.
            if (!int.TryParse(string.Empty + dr["scale"], out iScale))
            {
                iScale = 60;
            }
            config.Scale = iScale;

            int iStyleCode = 0;
            if (!int.TryParse(string.Empty + dr["stylecode"], out iStyleCode))
            {
                iStyleCode = 0;
            }
            config.QuoteCategory = (QuoteCategory)iStyleCode;

            // The time list is cleared and rebuilt; empty time fields are skipped, so an exchange
            // with one session gets Open, Start and Stop only.
            config.Time.Clear();
            if (!string.IsNullOrEmpty(string.Empty + dr["Cleartime"]))
            {
                config.Time.Add(new TradeTime(
                FormatHelper.DateTimeFromTimeString(string.Empty + dr["Cleartime"], false),
                TradeTimeType.Open));
            }
            if (!string.IsNullOrEmpty(string.Empty + dr["OpenTime1"]))
            {
                config.Time.Add(new TradeTime(
                FormatHelper.DateTimeFromTimeString(string.Empty + dr["OpenTime1"], false),
                TradeTimeType.Start));
            }
            if (!string.IsNullOrEmpty(string.Empty + dr["CloseTime1"]))
            {
                config.Time.Add(new TradeTime(
                FormatHelper.DateTimeFromTimeString(string.Empty + dr["CloseTime1"], false),
                TradeTimeType.Stop));
            }
            if (!string.IsNullOrEmpty(string.Empty + dr["OpenTime2"]))
            {
                config.Time.Add(new TradeTime(
                FormatHelper.DateTimeFromTimeString(string.Empty + dr["OpenTime2"], false),
                TradeTimeType.Start));
            }
            if (!string.IsNullOrEmpty(string.Empty + dr["CloseTime2"]))
            {
                config.Time.Add(new TradeTime(
                FormatHelper.DateTimeFromTimeString(string.Empty + dr["CloseTime2"], false),
                TradeTimeType.Stop));
            }
            if (!string.IsNullOrEmpty(string.Empty + dr["OpenTime3"]))
            {
                config.Time.Add(new TradeTime(
                FormatHelper.DateTimeFromTimeString(string.Empty + dr["OpenTime3"], false),
                TradeTimeType.Start));
            }
            if (!string.IsNullOrEmpty(string.Empty + dr["CloseTime3"]))
            {
                config.Time.Add(new TradeTime(
                FormatHelper.DateTimeFromTimeString(string.Empty + dr["CloseTime3"], false),
                TradeTimeType.Stop));
            }
        }

        /// <summary>
        /// Returns a new collection holding every config whose ExchangeCode matches, in the order
        /// the configs are listed.
        /// </summary>
        private static Collection<GoodsGroupConfig> SelectGroupConfig(string exchangeCode)
        {
            Collection<GoodsGroupConfig> collection = new Collection<GoodsGroupConfig>();
            foreach (GoodsGroupConfig config in GroupConfigManager.Configs)
            {
                if (config.ExchangeCode == exchangeCode)
                {
                    collection.Add(config);
                }
            }
            return collection;
        }

        /// <summary>
        /// Copies each RmbRate row's date and the five rate columns into a fresh memory table and
        /// registers it.
        /// </summary>
        private static void MemoryCacheRmbExchangeRate()
        {
            if (!caches.ContainsKey(CacheType.RmbRate))
            {
                return;
            }

            DataTable oTable = caches[CacheType.RmbRate];
            DataTable oMemoryTable = new DataTable();
            oMemoryTable.Columns.AddRange(CommonControl.Caches.InitRmbRateColumn());

            DataRow row = null;
            foreach (DataRow drTemp in oTable.Rows)
            {
                row = oMemoryTable.NewRow();
                row["endDate"] = drTemp["endDate"];
                row["hjpy"] = drTemp["hjpy"];
                row["onegbp"] = drTemp["onegbp"];
                row["onehkd"] = drTemp["onehkd"];
                row["oneusd"] = drTemp["oneusd"];
                row["oneeur"] = drTemp["oneeur"];
                oMemoryTable.Rows.Add(row);
            }
            CommonControl.Caches.Add(MemoryCacheType.RmbRate, oMemoryTable);
        }

        /// <summary>
        /// Builds the code-wizard entries. Each permitted goods row gets one entry, the fixed cycle
        /// entries are appended, and on a separate thread older goods entries missing from the new
        /// set are carried over before registration. Nothing is rebuilt if the current data already
        /// has at least as many goods entries as there are base rows.
        /// </summary>
        private static void MemoryCacheKeysWizard()
        {
            if (caches.ContainsKey(CacheType.GoodsBaseInfo) && caches.ContainsKey(CacheType.Exchange))
            {
                DataTable oTable = caches[CacheType.GoodsBaseInfo];
                if (CommonControl.Caches.MemoryData.ContainsKey(MemoryCacheType.KeysWizardData))
                {
                    DataRow[] drArray = CommonControl.Caches.MemoryData[MemoryCacheType.KeysWizardData].Select("Type='" + (int)WizardType.Goods + "'");
                    // The test compares counts only, so a registered set of equal or larger size
                    // is kept even if its contents differ.
                    if (drArray.Length >= oTable.Rows.Count)
                    {
                        return;
                    }
                }
                DataTable oTableExchange = caches[CacheType.Exchange];
                DataTable memoryTable = new DataTable();
                memoryTable.Columns.AddRange(CommonControl.Caches.InitKeysWizardColumn());
                DataRow row = null;
                foreach (DataRow dr in oTable.Rows)
                {
                    row = memoryTable.NewRow();
                    string exchange = dr["Exchange"].ToString();
                    string sort = dr["Sort"].ToString();
                    // Rows are added only when QuotePremission contains the exchange, sort and an
                    // underscore, for example "SH_2_"; otherwise the new row is discarded.
                    if (PremissionHelper.QuotePremission.Contains(exchange + "_" + sort + "_"))
                    {
                        row["Value"] = exchange;
                        row["Value2"] = dr["SecCode"].ToString().Trim();
                        row["Value3"] = sort;
                        row["ChooseCode"] = dr["MarketCode"];
                        row["Name"] = dr["SName"];
                        // The exchange's abbreviation goes into Remark; when no exchange row
                        // matches, Remark stays empty.
                        DataRow[] drTemp = oTableExchange.Select("Code='" + exchange + "'");
                        if (drTemp.Length > 0)
                        {
                            row["Remark"] = drTemp[0]["abbr"];
                        }
                        row["Spell"] = dr["Spell"];
                        row["Type"] = (int)WizardType.Goods;
                        memoryTable.Rows.Add(row);
                    }

                }
                // Cycle entries are added before the merge thread starts, so that thread works on
                // a table that already holds them.
                MemoryCycleKeysWizard(memoryTable);

                //（针对行情合并） “代码向导”使用到的基础行情数据，先不进行行情代码排重，必须保证数据不丢失。
                System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    // Runs on its own thread after Hang has returned. memoryTable is not in
                    // caches, so DisposeAndClear does not touch it; carried-over rows come from
                    // the previous wizard table, matched on Value and Value2.
                    if (CommonControl.Caches.MemoryData.ContainsKey(MemoryCacheType.KeysWizardData))
                    {
                        DataRow[] drArray = CommonControl.Caches.MemoryData[MemoryCacheType.KeysWizardData].Select("Type='" + (int)WizardType.Goods + "'");
                        foreach (DataRow dr in drArray)
                        {
                            DataRow[] drs = memoryTable.Select("Value='" + dr["Value"].ToString() + "' and Value2='" + dr["Value2"].ToString() + "'");
                            if (drs == null || drs.Length < 1)
                                memoryTable.Rows.Add(dr.ItemArray);
                        }

                    }

                    // Registration takes KeysWizard.SyncObj so that users of KeysWizard do not see
                    // the table swapped mid-read.
                    lock (KeysWizard.SyncObj)
                    {
                        CommonControl.Caches.Add(MemoryCacheType.KeysWizardData, memoryTable);
                    }

                });
                // A new Thread is a foreground thread by default, so the process waits for this
                // merge before it can exit.
                thread.Start();
            }
        }

        /// <summary>
        /// Replaces the fixed set of chart cycle shortcuts in the given table. Earlier cycle rows
        /// are deleted, then the entries are added; several entries share a Value, so two shortcuts
        /// can select the same cycle.
        /// </summary>
        private static void MemoryCycleKeysWizard(DataTable datatable)
        {
            DataRow[] drs = datatable.Select("Type=" + (int)WizardType.Cycle);
            if (drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    // On a table whose rows were never committed, Delete removes these rows
                    // outright instead of marking them.
                    dr.Delete();
                }
            }
            // Spell is generated from the Chinese name by ConvertHelper, except where a fixed
            // spelling is given.
            DataRow row = datatable.NewRow();
            row["Value"] = 0;
            row["ChooseCode"] = "JSX";
            row["Name"] = "即时线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 2;
            row["ChooseCode"] = "FST";
            row["Name"] = "分时图";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);

            row = datatable.NewRow();
            row["Value"] = 1;
            row["ChooseCode"] = "91";
            row["Name"] = "1分钟线";
            row["Remark"] = "Cycle";
            // Minute cycles with digits in their names get fixed spellings instead of generated
            // ones.
            row["Spell"] = "1FKX";
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 3;
            row["ChooseCode"] = "3FKX";
            row["Name"] = "3分钟";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 5;
            row["ChooseCode"] = "92";
            row["Name"] = "5分钟";
            row["Remark"] = "Cycle";
            row["Spell"] = "5FKX";
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 10;
            row["ChooseCode"] = "10FKX";
            row["Name"] = "10分钟";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 15;
            row["ChooseCode"] = "93";
            row["Name"] = "15分钟";
            row["Remark"] = "Cycle";
            row["Spell"] = "15FKX";
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 30;
            row["ChooseCode"] = "94";
            row["Name"] = "30分钟";
            row["Remark"] = "Cycle";
            row["Spell"] = "30FKX";
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 60;
            row["ChooseCode"] = "95";
            row["Name"] = "60分钟";
            row["Remark"] = "Cycle";
            row["Spell"] = "60FKX";
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 1120;
            row["ChooseCode"] = "96";
            row["Name"] = "日线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);


            // The same Value as the preceding entry, under a second ChooseCode and name, so either
            // shortcut selects it.
            row = datatable.NewRow();
            row["Value"] = 1120;
            row["ChooseCode"] = "RKX";
            row["Name"] = "日Ｋ线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 1140;
            row["ChooseCode"] = "97";
            row["Name"] = "周线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);


            row = datatable.NewRow();
            row["Value"] = 1140;
            row["ChooseCode"] = "ZKX";
            row["Name"] = "周Ｋ线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 1150;
            row["ChooseCode"] = "98";
            row["Name"] = "月线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);


            row = datatable.NewRow();
            row["Value"] = 1150;
            row["ChooseCode"] = "YKX";
            row["Name"] = "月Ｋ线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 1160;
            row["ChooseCode"] = "JKX";
            row["Name"] = "季Ｋ线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
            row = datatable.NewRow();
            row["Value"] = 1170;
            row["ChooseCode"] = "99";
            row["Name"] = "年线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);


            row = datatable.NewRow();
            row["Value"] = 1170;
            row["ChooseCode"] = "NKX";
            row["Name"] = "年Ｋ线";
            row["Remark"] = "Cycle";
            row["Spell"] = ConvertHelper.GetPinYinFromChsWord(row["Name"] as string);
            row["Type"] = (int)WizardType.Cycle;
            datatable.Rows.Add(row);
        }

        /// <summary>
        /// Builds the in-memory goods table from GoodsBaseInfo. It is keyed on exchange plus
        /// trimmed MarketCode, drops nominal-exchange rows and any goods outside the quote
        /// permissions, and keeps the first row for each key. Locally generated nominal goods from
        /// the previous goods table are carried over before the new one is registered.
        /// </summary>
        private static void MemoryCacheGoods()
        {
            DataRow row = null;
            if (caches.ContainsKey(CacheType.GoodsBaseInfo))
            {
                DataTable oBaseGood = caches[CacheType.GoodsBaseInfo];
                // Commits the base table so its rows are read in a stable Unchanged state.
                oBaseGood.AcceptChanges();

                DataTable internalGoods = null;
                #region 先建立内存表
                internalGoods = new DataTable();
                internalGoods.Locale = CultureInfo.CurrentCulture;
                // NOTE:不能简单set内存表的dataset!!
                internalGoods.Columns.AddRange(CommonControl.Caches.InitGoodsColumn());
                // The goods key is Exchange plus SecCode, and SecCode is filled from MarketCode
                // rather than from the base SecCode.
                internalGoods.PrimaryKey = new DataColumn[] {
                        internalGoods.Columns["Exchange"],
                        internalGoods.Columns["SecCode"]
                    };

                foreach (DataRow drTemp in oBaseGood.Rows)
                {
                    string exchangeTemp = string.Empty + drTemp["Exchange"];
                    // With HasNominal on, nominal-exchange rows from the server are skipped; their
                    // goods are taken from the previous table below.
                    if (exchangeTemp.Equals(QuoteCategoryManager.NominalExchangeCode)
                        && QuoteCategoryManager.HasNominal)
                        continue;
                    // Trimmed so that padded codes give the same key as trimmed lookups elsewhere.
                    string secCodeTemp = string.Empty + drTemp["MarketCode"];
                    secCodeTemp = secCodeTemp.Trim();
                    // The first base row for a key wins; later rows with the same exchange and
                    // code are skipped.
                    if (internalGoods.Rows.Contains(new string[] { exchangeTemp, secCodeTemp }))
                        continue;
                    row = internalGoods.NewRow();
                    row["Exchange"] = exchangeTemp;
                    row["SecCode"] = secCodeTemp;
                    row["CompanyCode"] = drTemp["ComCode"];
                    row["Name"] = drTemp["SName"];
                    row["Sort"] = drTemp["Sort"];
                    // Only goods whose "exchange_sort_" token is in QuotePremission are added; the
                    // rest are built but dropped.
                    if (PremissionHelper.QuotePremission.Contains(exchangeTemp + "_" + row["Sort"] + "_"))
                    {
                        row["Sort2"] = drTemp["Sort2"];
                        row["SectorCode"] = drTemp["Sector1"];
                        row["OfficialSector"] = drTemp["Sector1Code"];
                        row["DecimalPlace"] = drTemp["DPlace"];
                        row["MiniFluct"] = drTemp["MinQPrice"];
                        row["LotSize"] = drTemp["BoardLot"];
                        row["MarketCode"] = drTemp["MarketCode"];
                        row["PriceUnit"] = drTemp["WtUnit"];
                        row["Currency"] = drTemp["Currency"];
                        row["RelateCode"] = drTemp["RelateCode"];
                        row["ListingDate"] = drTemp["ListingDate"];
                        row["ListingStatus"] = drTemp["ListStatus"];
                        row["Area"] = drTemp["Area"];
                        // A constraint failure on Add is swallowed, and that goods row is then
                        // missing from the table.
                        try
                        {
                            internalGoods.Rows.Add(row);
                        }
                        catch (System.Exception)
                        {
                        }
                        row = null;
                    }
                }
                #endregion
                #region 为名义点构建行情商品
                // 名义牌的行情商品是在本地生成的
                if (CommonControl.Caches.MemoryData.ContainsKey(MemoryCacheType.Goods) && QuoteCategoryManager.HasNominalQuote)
                {
                    DataRow[] rows = CommonControl.Caches.MemoryData[MemoryCacheType.Goods].Select("exchange='" + QuoteCategoryManager.NominalExchangeCode + "'");
                    rows = new DataRow[rows.Length];
                    // Rows of the nominal exchange in the previous goods table are copied by value
                    // into the new table unless a row with the same key is already there.
                    foreach (DataRow item in CommonControl.Caches.MemoryData[MemoryCacheType.Goods].Rows)
                    {
                        if (item["exchange"].ToString().Equals(QuoteCategoryManager.NominalExchangeCode))
                        {
                            // NOTE:索引与table.Rows有偏移，必须每次列出
                            string exchange = item["exchange"].ToString();
                            string seccode = item["seccode"].ToString();
                            row = internalGoods.Rows.Find(new string[] { exchange, seccode });
                            if (row == null)
                            {
                                internalGoods.Rows.Add(item.ItemArray);
                            }
                        }
                    }
                }
                #endregion
                // Registers the new goods table; Warrant, Financial and StaticIndex, which Hang
                // runs next, read it through MemoryData.
                CommonControl.Caches.Add(MemoryCacheType.Goods, internalGoods);
            }
        }

        #endregion
    }
}
