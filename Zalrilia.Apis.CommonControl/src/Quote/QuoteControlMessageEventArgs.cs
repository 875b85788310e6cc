/*
 * Event data that adds a QuoteControlMessage to the quote item held by the QuoteGoodsEventArgs
 * base; the message is set once and read through Message.
 */
namespace Zalrilia.Apis.CommonControl.Quote
{
    public class QuoteControlMessageEventArgs : Zalrilia.Apis.Data.QuoteGoodsEventArgs
    {
        private QuoteControlMessage m_QuoteMessage;

        public QuoteControlMessage Message
        {
            get { return m_QuoteMessage; }
        }

        public QuoteControlMessageEventArgs(Zalrilia.Apis.Data.QuoteGoods goods, QuoteControlMessage message)
            : base(goods)
        {
            m_QuoteMessage = message;
        }
    }
}
