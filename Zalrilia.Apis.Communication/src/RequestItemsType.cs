/*
 * Static, lazily built tables that map each request layout's field names to a FieldValueType, one
 * table per layout. Each public property checks its own private backing field. On the first read
 * it fills a new Dictionary, and on every later read it returns that same instance, so all callers
 * share one table per layout. No property reads another, and nothing is built until its property
 * is first used. Most layouts begin with a Char FuncCode entry. The HisQuote layouts have none and
 * carry ExchangeId, a goods key and a Short Type instead.
 */
namespace Zalrilia.Apis.Communication
{
    using Zalrilia.Messages;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Being static, the tables last for the lifetime of the application domain, and there is no
    /// instance to create or dispose.
    /// </summary>
    public static class RequestItemsType
    {
        /// <summary>
        /// Each backing field stays null until its property is first read. The getters use null as
        /// their only signal to build, so setting a field back to null makes the next read build a
        /// fresh table.
        /// </summary>
        private static Dictionary<string, FieldValueType> dicRequestByExchangeSecCode;
        private static Dictionary<string, FieldValueType> dicRequestByExchangeWrtCode;
        private static Dictionary<string, FieldValueType> dicRequestCacheData;
        private static Dictionary<string, FieldValueType> dicRequestEconomyIndex;
        private static Dictionary<string, FieldValueType> dicRequestFinanceData;
        private static Dictionary<string, FieldValueType> dicRequestHisQuoteMultiLine;
        private static Dictionary<string, FieldValueType> dicRequestHisQuoteSortGoodsCode;
        private static Dictionary<string, FieldValueType> dicRequestHisQuoteSortGoodsGroup;
        private static Dictionary<string, FieldValueType> dicRequestHisQuoteSortGoodsGroupMultiCol;
        private static Dictionary<string, FieldValueType> dicRequestHisQuoteTick;
        private static Dictionary<string, FieldValueType> dicRequestLogOnItems;
        private static Dictionary<string, FieldValueType> dicRequestModifyPassword;
        private static Dictionary<string, FieldValueType> dicRequestNews;
        private static Dictionary<string, FieldValueType> dicRequestOnlyFunCode;
        private static Dictionary<string, FieldValueType> dicRequestXxdl;

        public static Dictionary<string, FieldValueType> RequestLogOnItems
        {
            get
            {
                // This null test makes the build run once. After the first read the field is
                // non-null and the Adds are skipped, which also keeps Dictionary.Add from throwing
                // ArgumentException for a duplicate key.
                if (dicRequestLogOnItems == null)
                {
                    dicRequestLogOnItems = new Dictionary<string, FieldValueType>();
                    // Keys use the default string comparer, which is ordinal and case-sensitive. A
                    // lookup of "funccode" therefore finds nothing.
                    dicRequestLogOnItems.Add("FuncCode", FieldValueType.Char);
                    dicRequestLogOnItems.Add("UID", FieldValueType.String);
                    dicRequestLogOnItems.Add("PWD", FieldValueType.String);
                    dicRequestLogOnItems.Add("Version", FieldValueType.String);
                    dicRequestLogOnItems.Add("RemoteIp", FieldValueType.String);
                    // RemotePort is typed String like RemoteIp, not as a number, so the port is
                    // supplied as text.
                    dicRequestLogOnItems.Add("RemotePort", FieldValueType.String);
                    dicRequestLogOnItems.Add("Relogin", FieldValueType.Char);
                }
                return dicRequestLogOnItems;
            }
        }

        /// <summary>
        /// The smallest layout, whose single Char entry is FuncCode.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestOnlyFunCode
        {
            get
            {
                if (dicRequestOnlyFunCode == null)
                {
                    dicRequestOnlyFunCode = new Dictionary<string, FieldValueType>();
                    dicRequestOnlyFunCode.Add("FuncCode", FieldValueType.Char);
                }
                return dicRequestOnlyFunCode;
            }
        }

        /// <summary>
        /// MDATE is typed String, so this table implies no numeric or date conversion for it.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestCacheData
        {
            get
            {
                if (dicRequestCacheData == null)
                {
                    dicRequestCacheData = new Dictionary<string, FieldValueType>();
                    dicRequestCacheData.Add("FuncCode", FieldValueType.Char);
                    dicRequestCacheData.Add("MDATE", FieldValueType.String);
                }
                return dicRequestCacheData;
            }
        }

        /// <summary>
        /// Same keys as RequestCacheData plus MDATE1. The two tables are separate instances, so
        /// changing one leaves the other alone.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestFinanceData
        {
            get
            {
                if (dicRequestFinanceData == null)
                {
                    dicRequestFinanceData = new Dictionary<string, FieldValueType>();
                    dicRequestFinanceData.Add("FuncCode", FieldValueType.Char);
                    dicRequestFinanceData.Add("MDATE", FieldValueType.String);
                    dicRequestFinanceData.Add("MDATE1", FieldValueType.String);
                }
                return dicRequestFinanceData;
            }
        }

        /// <summary>
        /// After the Char FuncCode come Exchange, SecCode, Start and End, all four String. Start
        /// and End are therefore typed like the codes, not as numbers.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestXxdl
        {
            get
            {
                if (dicRequestXxdl == null)
                {
                    dicRequestXxdl = new Dictionary<string, FieldValueType>();
                    dicRequestXxdl.Add("FuncCode", FieldValueType.Char);
                    dicRequestXxdl.Add("Exchange", FieldValueType.String);
                    dicRequestXxdl.Add("SecCode", FieldValueType.String);
                    dicRequestXxdl.Add("Start", FieldValueType.String);
                    dicRequestXxdl.Add("End", FieldValueType.String);
                }
                return dicRequestXxdl;
            }
        }

        public static Dictionary<string, FieldValueType> RequestEconomyIndex
        {
            get
            {
                if (dicRequestEconomyIndex == null)
                {
                    dicRequestEconomyIndex = new Dictionary<string, FieldValueType>();
                    dicRequestEconomyIndex.Add("FuncCode", FieldValueType.Char);
                    // LastTime is String here, while the HisQuote layouts type StartTime and
                    // EndTime as Char.
                    dicRequestEconomyIndex.Add("LastTime", FieldValueType.String);
                }
                return dicRequestEconomyIndex;
            }
        }

        public static Dictionary<string, FieldValueType> RequestNews
        {
            get
            {
                if (dicRequestNews == null)
                {
                    dicRequestNews = new Dictionary<string, FieldValueType>();
                    dicRequestNews.Add("FuncCode", FieldValueType.Char);
                    dicRequestNews.Add("Exchange", FieldValueType.String);
                    dicRequestNews.Add("SecCode", FieldValueType.String);
                    // DataLen is Char, like FuncCode, rather than String like Exchange and
                    // SecCode.
                    dicRequestNews.Add("DataLen", FieldValueType.Char);
                }
                return dicRequestNews;
            }
        }

        /// <summary>
        /// The plain Exchange plus SecCode layout. RequestXxdl and RequestNews repeat these three
        /// entries in their own instances and add more.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestByExchangeSecCode
        {
            get
            {
                if (dicRequestByExchangeSecCode == null)
                {
                    dicRequestByExchangeSecCode = new Dictionary<string, FieldValueType>();
                    dicRequestByExchangeSecCode.Add("FuncCode", FieldValueType.Char);
                    dicRequestByExchangeSecCode.Add("Exchange", FieldValueType.String);
                    dicRequestByExchangeSecCode.Add("SecCode", FieldValueType.String);
                }
                return dicRequestByExchangeSecCode;
            }
        }

        /// <summary>
        /// Reads and fills dicRequestByExchangeWrtCode, the singular-named field, although the
        /// property name ends in Codes. WrtCodes is a single String entry.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestByExchangeWrtCodes
        {
            get
            {
                if (dicRequestByExchangeWrtCode == null)
                {
                    dicRequestByExchangeWrtCode = new Dictionary<string, FieldValueType>();
                    dicRequestByExchangeWrtCode.Add("FuncCode", FieldValueType.Char);
                    dicRequestByExchangeWrtCode.Add("Exchange", FieldValueType.String);
                    dicRequestByExchangeWrtCode.Add("WrtCodes", FieldValueType.String);
                }
                return dicRequestByExchangeWrtCode;
            }
        }

        public static Dictionary<string, FieldValueType> RequestModifyPassword
        {
            get
            {
                if (dicRequestModifyPassword == null)
                {
                    dicRequestModifyPassword = new Dictionary<string, FieldValueType>();
                    dicRequestModifyPassword.Add("FuncCode", FieldValueType.Char);
                    dicRequestModifyPassword.Add("UID", FieldValueType.String);
                    // The password keys are OLDPWD and NEWPWD, not the PWD key of
                    // RequestLogOnItems, so a lookup by PWD finds nothing in this table.
                    dicRequestModifyPassword.Add("OLDPWD", FieldValueType.String);
                    dicRequestModifyPassword.Add("NEWPWD", FieldValueType.String);
                }
                return dicRequestModifyPassword;
            }
        }

        /// <summary>
        /// First of the HisQuote layouts, none of which has FuncCode. Here ExchangeId is String,
        /// while the other four HisQuote tables type it Short, so the same key expects a different
        /// FieldValueType depending on the table.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestHisQuoteTick
        {
            get
            {
                if (dicRequestHisQuoteTick == null)
                {
                    dicRequestHisQuoteTick = new Dictionary<string, FieldValueType>();
                    dicRequestHisQuoteTick.Add("ExchangeId", FieldValueType.String);
                    dicRequestHisQuoteTick.Add("GoodsCode", FieldValueType.String);
                    dicRequestHisQuoteTick.Add("Type", FieldValueType.Short);
                }
                return dicRequestHisQuoteTick;
            }
        }

        /// <summary>
        /// Six entries: ExchangeId and Type as Short, GoodsCode as String, and DataLen, StartTime
        /// and EndTime all as Char.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestHisQuoteMultiLine
        {
            get
            {
                if (dicRequestHisQuoteMultiLine == null)
                {
                    dicRequestHisQuoteMultiLine = new Dictionary<string, FieldValueType>();
                    dicRequestHisQuoteMultiLine.Add("ExchangeId", FieldValueType.Short);
                    dicRequestHisQuoteMultiLine.Add("GoodsCode", FieldValueType.String);
                    dicRequestHisQuoteMultiLine.Add("Type", FieldValueType.Short);
                    dicRequestHisQuoteMultiLine.Add("DataLen", FieldValueType.Char);
                    dicRequestHisQuoteMultiLine.Add("StartTime", FieldValueType.Char);
                    dicRequestHisQuoteMultiLine.Add("EndTime", FieldValueType.Char);
                }
                return dicRequestHisQuoteMultiLine;
            }
        }

        /// <summary>
        /// Keyed by one goods code. ExchangeId and Type are Short and GoodsCode is String, followed
        /// by three Char column entries, Column1 to Column3.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestHisQuoteSortGoodsCode
        {
            get
            {
                if (dicRequestHisQuoteSortGoodsCode == null)
                {
                    dicRequestHisQuoteSortGoodsCode = new Dictionary<string, FieldValueType>();
                    dicRequestHisQuoteSortGoodsCode.Add("ExchangeId", FieldValueType.Short);
                    dicRequestHisQuoteSortGoodsCode.Add("GoodsCode", FieldValueType.String);
                    dicRequestHisQuoteSortGoodsCode.Add("Type", FieldValueType.Short);
                    dicRequestHisQuoteSortGoodsCode.Add("Column1", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsCode.Add("Column2", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsCode.Add("Column3", FieldValueType.Char);
                }
                return dicRequestHisQuoteSortGoodsCode;
            }
        }

        /// <summary>
        /// Same as RequestHisQuoteSortGoodsCode except that the String GoodsCode is replaced by a
        /// Short GoodsGroupId.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestHisQuoteSortGoodsGroup
        {
            get
            {
                if (dicRequestHisQuoteSortGoodsGroup == null)
                {
                    dicRequestHisQuoteSortGoodsGroup = new Dictionary<string, FieldValueType>();
                    dicRequestHisQuoteSortGoodsGroup.Add("ExchangeId", FieldValueType.Short);
                    dicRequestHisQuoteSortGoodsGroup.Add("GoodsGroupId", FieldValueType.Short);
                    dicRequestHisQuoteSortGoodsGroup.Add("Type", FieldValueType.Short);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column1", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column2", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column3", FieldValueType.Char);
                }
                return dicRequestHisQuoteSortGoodsGroup;
            }
        }

        /// <summary>
        /// Extends RequestHisQuoteSortGoodsGroup from three column entries to ten, Column1 through
        /// Column10, each Char. With the three leading fields that makes thirteen entries.
        /// </summary>
        public static Dictionary<string, FieldValueType> RequestHisQuoteSortGoodsGroupMultiCol
        {
            get
            {
                if (dicRequestHisQuoteSortGoodsGroupMultiCol == null)
                {
                    dicRequestHisQuoteSortGoodsGroupMultiCol = new Dictionary<string, FieldValueType>();
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("ExchangeId", FieldValueType.Short);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("GoodsGroupId", FieldValueType.Short);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Type", FieldValueType.Short);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column1", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column2", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column3", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column4", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column5", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column6", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column7", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column8", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column9", FieldValueType.Char);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column10", FieldValueType.Char);
                }
                // Like every getter here, this returns the cached instance rather than a copy.
                // Removing a Column key from it changes the table for every later caller.
                return dicRequestHisQuoteSortGoodsGroupMultiCol;
            }
        }
    }
}
