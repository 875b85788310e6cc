/*
 * Keys are numbered from 0 in declaration order, so inserting a member shifts every later value.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>分笔行情字段: the keys of TikQuote.TikValue.</summary>
    public enum QuoteTikPart
    {
        Last, Open, High, Low, Preclose, Average, Volume, TotalVolume, Amount, TotalTurnover, OpenInterest, Iep, Iev, Floor, MaxFloor,
        NegativeClosingPrice, NegativeClosingShares, LimitMonthVola, Volatility, TradingDirection,
        /// <summary>
        /// Level one is plain Ask and Bid, while the Volume and Dsity keys number it 1.
        /// </summary>
        Ask, Ask2, Ask3, Ask4, Ask5, Bid, Bid2, Bid3, Bid4, Bid5,
        Ask1Volume, Ask2Volume, Ask3Volume, Ask4Volume, Ask5Volume, Bid1Volume, Bid2Volume, Bid3Volume, Bid4Volume, Bid5Volume,
        Ask1Dsity, Ask2Dsity, Ask3Dsity, Ask4Dsity, Ask5Dsity, Bid1Dsity, Bid2Dsity, Bid3Dsity, Bid4Dsity, Bid5Dsity,
        AskOrderQueue, BidOrderQueue
    }
}
