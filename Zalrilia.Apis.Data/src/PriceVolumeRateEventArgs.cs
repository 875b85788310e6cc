/*
 * Event data pairing a goods with its price-volume table. Both are given to the constructor and
 * cannot be set by handlers.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class PriceVolumeRateEventArgs : EventArgs
    {
        public PriceVolumeRateEventArgs(QuoteGoods goods, PriceVolumeRate rate)
        {
            Goods = goods;
            Rate = rate;
        }

        public QuoteGoods Goods { get; private set; }
        public PriceVolumeRate Rate { get; private set; }
    }
}
