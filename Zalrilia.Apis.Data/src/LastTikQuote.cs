/*
 * A mutable quote snapshot for one goods. Prices and turnover are decimal, counts are int or long,
 * and ask and bid depth are kept in two lists. Fields nobody sets keep their defaults: zero for
 * numbers and DateTime.MinValue for times.
 */
using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>最新行情快照: the full quote of one goods, with its depth lists.</summary>
    public class LastTikQuote
    {
        public LastTikQuote(QuoteGoods goods)
        {
            Goods = goods;
            // Both depth lists start empty, never null, so they can be used right after
            // construction. The public setters may still replace them.
            AskList = new CommissionedList();
            BidList = new CommissionedList();
        }

        public QuoteGoods Goods { get; set; }
        public DateTime Time { get; set; }
        public DateTime LocalTime { get; set; }
        public DateTime OpenTime { get; set; }
        public decimal Last { get; set; }
        public decimal Open { get; set; }
        public decimal High { get; set; }
        public decimal Low { get; set; }
        public decimal Preclose { get; set; }
        public decimal Average { get; set; }
        public decimal Nominal { get; set; }
        public decimal Iep { get; set; }
        public int Iev { get; set; }
        /// <summary>
        /// Volume and the inside and outside volumes are int, while TotalVolume and the
        /// open-interest totals are long.
        /// </summary>
        public int Volume { get; set; }
        public long TotalVolume { get; set; }
        public decimal TotalTurnover { get; set; }
        public int InsideVolume { get; set; }
        public int OutsideVolume { get; set; }
        public long OpenInterest { get; set; }
        public long PreOpenInterest { get; set; }
        public int OpenInterestIncremental { get; set; }
        public decimal Settel { get; set; }
        public decimal Presettel { get; set; }
        public CommissionedList AskList { get; set; }
        public CommissionedList BidList { get; set; }
    }
}
