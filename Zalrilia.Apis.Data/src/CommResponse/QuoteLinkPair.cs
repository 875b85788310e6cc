/*
 * Ties an exchange code and goods type to a server type. The InFirstPage and RealTime flags can be
 * changed by callers after construction.
 */
namespace Zalrilia.Apis.Data.CommResponse
{
    public class QuoteLinkPair
    {
        string m_ExchangeCode;
        int m_GoodsType;
        ServerType m_ServerType;
        bool inFirstPage;
        /// <summary>
        /// RealTime starts true while InFirstPage starts false. The constructor sets neither, so a
        /// new pair is real-time and not on the first page until changed.
        /// </summary>
        bool realTime = true;

        public QuoteLinkPair(string exchangeCode, int goodsType, ServerType serverType)
        {
            m_ExchangeCode = exchangeCode;
            m_GoodsType = goodsType;
            m_ServerType = serverType;
        }

        public string ExchangeCode
        {
            get { return m_ExchangeCode; }
        }

        public int GoodsType
        {
            get { return m_GoodsType; }
        }
        public ServerType ServerType
        {
            get { return m_ServerType; }
        }
        public bool InFirstPage
        {
            get { return inFirstPage; }
            set { inFirstPage = value; }
        }
        public bool RealTime
        {
            get { return realTime; }
            set { realTime = value; }
        }
    }
}
