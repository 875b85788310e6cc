/*
 * Sorts quote rows for a grid, either locally or through a server request. When the sort field is
 * a column of the goods memory cache, Manage builds QuoteSequence entries straight from the given
 * rows and hands them to QuoteSortInfo.Sort. Otherwise it starts a timeout timer, subscribes
 * LinkerManager_HisResponse, keeps the request in current and sets waitOnce from the value
 * RequestQuoteSort returns. Each SortContrast response is parsed by one of the byte converters
 * into collectionSequence and lowers waitOnce by one. At zero, the collected entries are sorted
 * and current is released; the timer clears this shared state if that point is not reached in
 * time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Timers;

using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.Management
{
    /// <summary>
    /// Everything is static, so all sorts share current, collectionSequence and waitOnce; a new
    /// Manage call replaces current and clears the collected entries.
    /// </summary>
    public static class SortManager
    {
        /// <summary>
        /// Created on the first server-side sort and reused afterwards; System.Timers.Timer raises
        /// Elapsed on a thread-pool thread.
        /// </summary>
        private static Timer m_timerOut;

        /// <summary>
        /// The server-side request waiting for responses, or null when none is pending; the
        /// response handler ignores data while it is null.
        /// </summary>
        private static QuoteSortInfo current;

        /// <summary>
        /// Entries gathered for the sort in progress; the list is reused across calls, and server
        /// responses append to it.
        /// </summary>
        private static List<QuoteSequence> collectionSequence;

        #region 行情排序

        #region 排序方法
        /// <summary>
        /// 行情排序方法
        /// </summary>
        /// <param name="quoteSortInfo">行情排序信息</param>
        public static void Manage(QuoteSortInfo quoteSortInfo)
        {
            if (collectionSequence == null)
                collectionSequence = new List<QuoteSequence>();
            // Clearing here drops entries of any earlier request, including a server-side one
            // still waiting for responses.
            collectionSequence.Clear();
            DataTable dtMemory = Caches.MemoryData[MemoryCacheType.Goods];
            // The local path needs the sort field to exist as a column of the cached goods table;
            // any other field goes to the server.
            if (dtMemory.Columns.Contains(quoteSortInfo.Column.FieldName))
            {
                QuoteSequence sequence;
                foreach (DataRow dr in quoteSortInfo.Rows)
                {
                    if (dr == null)
                        continue;
                    sequence = new QuoteSequence();
                    // Concatenating with an empty string turns null or DBNull cells into an empty
                    // code instead of throwing.
                    sequence.ExchangeCode = "" + dr["exchange"];
                    sequence.GoodsCode = "" + dr["seccode"];
                    // The raw cell value is the sort key; BasisCode is fixed to 1 here, while the
                    // byte converters set it to the computed key.
                    sequence.Basis = dr[quoteSortInfo.Column.FieldName];
                    sequence.BasisCode = 1;
                    collectionSequence.Add(sequence);
                }
                // With no non-null rows, Sort is skipped, but Sorting is still cleared so the
                // caller sees the sort as finished.
                if (collectionSequence.Count <= 0)
                {
                    quoteSortInfo.Sorting = false;
                    return;
                }
                quoteSortInfo.Sort(collectionSequence, dtMemory);
                quoteSortInfo.Sorting = false;
            }
            else
            {
                // Interval is in milliseconds, so 50000 gives a 50-second timeout; the Elapsed
                // handler is attached only when the timer is created, so it is never attached
                // twice.
                if (m_timerOut == null)
                {
                    m_timerOut = new Timer();
                    m_timerOut.Interval = 50000;
                    m_timerOut.Elapsed += new ElapsedEventHandler(m_timerOut_Elapsed);
                }
                m_timerOut.Start();
                List<GoodsSortInfo> goodsList = new List<GoodsSortInfo>();
                GoodsSortInfo goodsSort = null;

                // Adding string.Empty turns a null Filter into "" before ToLowerInvariant, and
                // lowercasing makes the Contains checks case-insensitive.
                string filter = (string.Empty + quoteSortInfo.Filter).ToLowerInvariant();
                // A goods-sort entry is built only for a non-empty filter that mentions none of
                // sectorcode, the nominal exchange, goodscode or comcode; otherwise
                // RequestQuoteSort gets an empty list.
                if (!string.IsNullOrEmpty(quoteSortInfo.Filter)
                    && !filter.Contains("sectorcode")
                    && !filter.Contains("exchange='"+QuoteCategoryManager.NominalExchangeCode+"'")
                    && !filter.Contains("goodscode")
                    && !filter.Contains("comcode"))
                {
                    goodsSort = new GoodsSortInfo();
                    // Key values are read from the original-case filter, not the lowercased copy.
                    goodsSort.ExchangeCode = QuoteCategoryManager.GetKeyValues("Exchange", quoteSortInfo.Filter);
                    goodsSort.GoodsSort = QuoteCategoryManager.GetKeyValues("Sort", quoteSortInfo.Filter);
                    goodsSort.SortType = '7';
                    goodsSort.NeedDataColumn = GetRequestColumn(quoteSortInfo.Column.FieldName);
                    // A null result means the field is not a QuoteSortColumn name, so the sort is
                    // cancelled: order reset to None, flag cleared, timer stopped, and no request
                    // sent.
                    if (string.IsNullOrEmpty(goodsSort.NeedDataColumn))
                    {
                        quoteSortInfo.Order = DevExpress.Data.ColumnSortOrder.None;
                        quoteSortInfo.Sorting = false;
                        m_timerOut.Stop();
                        return;
                    }
                    // Enum.Parse is safe here because GetRequestColumn has just confirmed the name
                    // is defined.
                    goodsSort.FieldName = GetSortColumn(quoteSortInfo.Column.FieldName);
                    goodsList.Add(goodsSort);
                }

                // Removing before adding keeps exactly one subscription across repeated calls;
                // removing a handler that was never added has no effect.
                LinkerManager.HisResponse -= new EventHandler<ResponseEventArgs>(LinkerManager_HisResponse);
                LinkerManager.HisResponse += new EventHandler<ResponseEventArgs>(LinkerManager_HisResponse);
                // current must be set before the request goes out so that responses arriving on
                // another thread find it.
                current = quoteSortInfo;
                // The handler decrements waitOnce once per accepted response and finishes the sort
                // when it reaches zero.
                waitOnce = LinkerManager.RequestQuoteSort(goodsList);
            }
        }

        /// <summary>
        /// Timeout path: resets the counter, clears Sorting on the pending request and drops it,
        /// and empties the collected entries, so later responses find current null and are ignored.
        /// </summary>
        static void m_timerOut_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (m_timerOut != null && m_timerOut.Enabled)
            {
                m_timerOut.Stop();
            }
            waitOnce = 0;
            if (current != null)
            {
                current.Sorting = false;
                current = null;
            }
            if (collectionSequence != null && collectionSequence.Count != 0)
            {
                collectionSequence.Clear();
            }
        }

        /// <summary>
        /// 获取排序的列
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private static string GetSortColumn(string fieldName)
        {
            // Returns the member's numeric value as text, for example "5" for a member valued 5;
            // Enum.Parse throws ArgumentException for names outside QuoteSortColumn.
            QuoteSortColumn quoteSortColumn = (QuoteSortColumn)Enum.Parse(typeof(QuoteSortColumn), fieldName);
            return string.Empty+(int) quoteSortColumn;
        }
        
        /// <summary>
        /// 获取请求排序的列
        /// </summary>
        /// <param name="fieldName">列名</param>
        /// <returns></returns>
        private static string GetRequestColumn(string fieldName)
        {
            // IsDefined matches names case-sensitively; any other name returns null, which Manage
            // treats as a cancelled sort.
            if (Enum.IsDefined(typeof(QuoteSortColumn), fieldName))
            {
                QuoteSortColumn quoteSortColumn = (QuoteSortColumn)Enum.Parse(typeof(QuoteSortColumn), fieldName);
                string str = string.Empty;

                switch (quoteSortColumn)
                {
                    case QuoteSortColumn.ChangeRate://涨幅:最新，昨收
                    case QuoteSortColumn.Change://涨跌:最新，昨收
                        // Builds a comma-separated list of numeric column values; for example,
                        // Last = 3 and Preclose = 4 would give "3,4". The response handler checks
                        // the echoed column bytes in this same order.
                        str += ((int)QuoteSortColumn.Last).ToString() + ',' + ((int)QuoteSortColumn.Preclose).ToString();
                        break;
                    case QuoteSortColumn.VolumePre://量比:量，量比，昨收
                        str += ((int)QuoteSortColumn.Volume).ToString()
                            + ',' + ((int)QuoteSortColumn.VolumeRatio).ToString()
                            + ',' + ((int)QuoteSortColumn.Preclose).ToString();
                        break;
                    default:// 其他默认取列
                        // Any other defined column requests just its own numeric value.
                        str += ((int)quoteSortColumn).ToString();
                        break;
                }
                return str;
            }
            return null;
        }
        #endregion

        private static void LinkerManager_HisResponse(object sender, ResponseEventArgs e)
        {
            // Only SortContrast responses are handled; every other function code falls through to
            // the empty default.
            QuoteHistoryRequestType qHRequestType = (QuoteHistoryRequestType)e.FunCode;
            switch (qHRequestType)
            {
                case QuoteHistoryRequestType.SortContrast://ami3子类型,竞赛榜
                    #region 行情排序
                    byte[] bytes = (byte[])e.Data;
                    // Payloads of 10 bytes or fewer return before waitOnce is touched, so they do
                    // not count toward completion.
                    if (bytes == null || bytes.Length <= 10)
                        return;
                    // With no pending request, because it completed or timed out, the data is
                    // dropped.
                    if (current != null)
                    {
                        // The counter drops for every response past the length check, even if the
                        // column bytes below do not match and nothing is added.
                        waitOnce--;
                        // Enum.Parse throws if the column name is not a QuoteSortColumn member.
                        QuoteSortColumn currentSortColumn = (QuoteSortColumn)Enum.Parse(typeof(QuoteSortColumn), current.Column.FieldName);
                        switch (currentSortColumn)
                        {
                            case QuoteSortColumn.ChangeRate://涨幅:最新，昨收
                            case QuoteSortColumn.Change://涨跌:最新，昨收
                                {
                                    // Bytes 1 and 2 must echo Last then Preclose, the order
                                    // GetRequestColumn used; on a mismatch nothing is added and
                                    // the switch breaks.
                                    QuoteSortColumn quoteSortColumn1 = (QuoteSortColumn)bytes[1];
                                    QuoteSortColumn quoteSortColumn2 = (QuoteSortColumn)bytes[2];
                                    if (quoteSortColumn1 == QuoteSortColumn.Last
                                        && quoteSortColumn2 == QuoteSortColumn.Preclose)//最新价,昨收
                                    {
                                        collectionSequence.AddRange(BytesToCollectionUpDown(bytes, currentSortColumn));
                                        // Only the response that brings the counter to zero stops
                                        // the timer, sorts against the cached goods table and
                                        // releases current.
                                        if (waitOnce == 0)
                                        {
                                            m_timerOut.Stop();
                                            current.Sort(collectionSequence, Caches.MemoryData[MemoryCacheType.Goods]);
                                            current.Sorting = false;
                                            current = null;
                                        }
                                        return;
                                    }
                                }
                                break;
                            case QuoteSortColumn.VolumePre://量比:量，量比，昨收
                                {
                                    // Bytes 1 to 3 must echo Volume, VolumeRatio and Preclose,
                                    // matching the request built for VolumePre.
                                    QuoteSortColumn quoteSortColumn1 = (QuoteSortColumn)bytes[1];
                                    QuoteSortColumn quoteSortColumn2 = (QuoteSortColumn)bytes[2];
                                    QuoteSortColumn quoteSortColumn3 = (QuoteSortColumn)bytes[3];
                                    if (quoteSortColumn1 == QuoteSortColumn.Volume
                                        && quoteSortColumn2 == QuoteSortColumn.VolumeRatio
                                        && quoteSortColumn3 == QuoteSortColumn.Preclose)//量，量比,昨收
                                    {
                                        collectionSequence.AddRange(BytesToCollection(bytes));
                                        if (waitOnce == 0)
                                        {
                                            m_timerOut.Stop();
                                            current.Sort(collectionSequence, Caches.MemoryData[MemoryCacheType.Goods]);
                                            current.Sorting = false;
                                            current = null;
                                        }
                                        return;
                                    }
                                }
                                break;
                            default:
                                // Enum.Parse also accepts numeric strings that map to no member;
                                // this check skips those.
                                if (Enum.IsDefined(typeof(QuoteSortColumn), currentSortColumn))
                                {
                                    collectionSequence.AddRange(BytesToCollection(bytes, currentSortColumn));
                                    if (waitOnce == 0)
                                    {
                                        m_timerOut.Stop();
                                        current.Sort(collectionSequence, Caches.MemoryData[MemoryCacheType.Goods]);
                                        current.Sorting = false;
                                        current = null;
                                    }
                                }
                                break;
                        }
                    }
                    #endregion
                    break;
                default://其他不处理
                    break;
            }
        }
        /// <summary>
        /// Responses still expected for the pending request; it is set from RequestQuoteSort and
        /// reset to 0 on timeout.
        /// </summary>
        private static int waitOnce = 0;
        #region 相关方法

        /// <summary>
        /// 转换量比
        /// </summary>
        /// <param name="bytes">返回字节流</param>
        /// <returns></returns>
        private static List<QuoteSequence> BytesToCollection(byte[] bytes)
        {
            // Records start at offset 1 and are 25 bytes long: a 13-byte head and three floats.
            // For a record at i = 1, the exchange byte is at 6, the code spans 7–13, the floats
            // sit at 14, 18 and 22, and the next record starts at 26.
            List<QuoteSequence> traList = new List<QuoteSequence>();
            
            int lenghtVolume = sizeof(float);
            int lenghtVolumeRatio = sizeof(float);
            int lenghtPreSettle = sizeof(float);
            int tailLenght = 13;
            int traLenght = lenghtVolume + lenghtVolumeRatio + lenghtPreSettle + tailLenght;

            float volume = 0;
            float volumeRatio = 0;
            float preSettle = 0;
            string exchange = "";
            string goods = "";

            for (int i = 1; i < bytes.Length; i = i + traLenght)
            {
                if (bytes.Length < i + 1 + 2 + 2)
                    break;
                // The exchange is a single byte written as its decimal number, and the code is 7
                // ASCII bytes with NUL padding removed.
                exchange = bytes[i + 5].ToString();
                goods = System.Text.Encoding.ASCII.GetString(bytes, i + 6, 7).Replace("\0", "");
                QuoteSequence sequence = new QuoteSequence();
                sequence.ExchangeCode = exchange;
                sequence.GoodsCode = goods;
                volume = BitConverter.ToSingle(bytes, (i + tailLenght));
                volumeRatio = BitConverter.ToSingle(bytes, (i + tailLenght + lenghtVolume));
                preSettle = BitConverter.ToSingle(bytes, (i + tailLenght + lenghtVolume + lenghtVolumeRatio));
                // The key is (volume − volumeRatio) / preSettle, rounded through float; for
                // example, 300, 100 and 50 give 4. When preSettle is not positive, the entry is
                // still added without a key. This converter does no cache lookup, so every record
                // is kept.
                if (preSettle > 0)
                {
                    decimal basis = (decimal)(float)((volume - volumeRatio) / preSettle);
                    sequence.Basis = basis;
                    sequence.BasisCode = basis;
                }
                traList.Add(sequence);
            }
            return traList;
        }
        /// <summary>
        /// 转换涨跌、涨幅
        /// </summary>
        /// <param name="bytes">返回字节流</param>
        /// <param name="currentSortColumn">排序列</param>
        /// <returns></returns>
        private static List<QuoteSequence> BytesToCollectionUpDown(byte[] bytes, QuoteSortColumn currentSortColumn)
        {
            // Records are 21 bytes long: a 13-byte head, then last and previous settle as floats
            // at i+13 and i+17.
            List<QuoteSequence> traList = new List<QuoteSequence>();

            int lenghtPreSettle = sizeof(float);
            int lenghtLast = sizeof(float);
            int lenghtFZFM = 13;


            int lenghtTotal = bytes.Length;

            string market = "";
            string code = "";
            float last = 0;
            float preSettle = 0;

            int i = 1;
            while (i < lenghtTotal)
            {
                if (bytes.Length < i + 1 + 2 + 2)
                    break;
                market = bytes[i + 5].ToString();
                // Stops when even the 13-byte head no longer fits in the payload.
                if ((i + 13) > lenghtTotal)
                    break;
                code = System.Text.Encoding.ASCII.GetString(bytes, i + 6, 7).Replace("\0", "");
                // Only goods present in the goods cache produce entries; others are skipped, but
                // the offset still advances below.
                DataRow dr = Caches.Find(MemoryCacheType.Goods, market, code);
                if (dr != null)
                {
                    QuoteSequence sequence = new QuoteSequence();
                    sequence.ExchangeCode = market;
                    sequence.GoodsCode = code;
                    last = BitConverter.ToSingle(bytes, (i + lenghtFZFM));
                    preSettle = BitConverter.ToSingle(bytes, (i + lenghtFZFM + lenghtLast));

                    // Change is last − preSettle; for ChangeRate it is then divided by preSettle.
                    // For example, last 10.5 and preSettle 10 give 0.5, or 0.05 as a rate. A key
                    // is set only when both prices are positive.
                    if (last > 0 && preSettle > 0)
                    {
                        decimal basis = (decimal)(float)(last - preSettle);
                        if (currentSortColumn == QuoteSortColumn.ChangeRate)
                            basis /= (decimal)preSettle;
                        sequence.Basis = basis;
                        sequence.BasisCode = basis;
                    }
                    traList.Add(sequence);
                }
                i = i + lenghtFZFM + lenghtLast + lenghtPreSettle;
            }
            return traList;
        }
        /// <summary>
        /// 转换交易手数
        /// </summary>
        /// <param name="bytes">返回字节流</param>
        /// <returns></returns>
        private static List<QuoteSequence> BytesToCollection(byte[] bytes, QuoteSortColumn currentSortColumn)
        {
            // Records are a 13-byte head followed by one value: 4 bytes normally, or 8 for
            // PositionQty, which is read as a double. That gives strides of 17 or 21 bytes.
            List<QuoteSequence> traList = new List<QuoteSequence>();

            int lenghtItem = 4;
            int tailLenght = 13;

            if (currentSortColumn == QuoteSortColumn.PositionQty)
                lenghtItem = 8;
            int traLenght = lenghtItem + tailLenght;
            string market = string.Empty;
            string code = string.Empty;
            decimal qty = 0;

            int lenghtTotal = bytes.Length;
            int i = 1;
            while (i < lenghtTotal)
            {
                if (bytes.Length < i + 1 + 2 + 2)
                    break;
                market = bytes[i + 5].ToString();
                if ((i + 13) > lenghtTotal)
                    break;
                code = System.Text.Encoding.ASCII.GetString(bytes, i + 6, 7).Replace("\0", "");
                DataRow dr = Caches.Find(MemoryCacheType.Goods, market, code);
                if (dr != null)
                {
                    QuoteSequence sequence = new QuoteSequence();
                    sequence.ExchangeCode = market;
                    sequence.GoodsCode = code;
                    switch (currentSortColumn)
                    {
                        case QuoteSortColumn.PositionQty:
                            qty = (decimal)BitConverter.ToDouble(bytes, (i + tailLenght));
                            break;
                        // Bid and offer quantities arrive as 32-bit integers; every other column
                        // is read as a float.
                        case QuoteSortColumn.BidQty:
                        case QuoteSortColumn.OfferQty:
                            qty = BitConverter.ToInt32(bytes, (i + tailLenght));
                            break;
                        default:
                            qty = (decimal)BitConverter.ToSingle(bytes, (i + tailLenght));// 默认float
                            break;
                    }
                    // Zero or negative quantities leave the entry without a key, but it is still
                    // added.
                    if (qty > 0)
                    {
                        sequence.Basis = qty;
                        sequence.BasisCode = qty;
                    }
                    traList.Add(sequence);
                }
                // The offset advances by the full stride whether or not the goods was found in the
                // cache.
                i = i + traLenght;
            }
            return traList;
        }

        #endregion 相关方法
        

        #endregion 行情排序
    }

}
