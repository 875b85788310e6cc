using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>分价表: the volume traded at each price of one goods.</summary>
    public class PriceVolumeRate : Collection<PriceVolumeRateDetail>
    {
        public PriceVolumeRate(QuoteGoods goods)
        {
            Goods = goods;
        }

        public QuoteGoods Goods { get; private set; }

        /// <summary>
        /// Gives each price its share of the total volume (VolumePerTotal) and its volume as a percentage of the
        /// largest price volume (Percent, the length of its bar).
        /// </summary>
        public void CalculateVolumeRate()
        {
            long total = 0;
            int max = 0;
            foreach (PriceVolumeRateDetail d in this)
            {
                total += d.Volume;
                if (d.Volume > max) max = d.Volume;
            }
            foreach (PriceVolumeRateDetail d in this)
            {
                d.VolumePerTotal = total > 0 ? (decimal)d.Volume / total : 0;
                d.Percent = max > 0 ? (decimal)d.Volume * 100 / max : 0;
            }
        }
    }
}
