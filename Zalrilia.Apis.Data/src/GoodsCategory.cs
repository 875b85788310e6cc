/*
 * Serializable settings for one exchange and sort pair; ToString joins the two, so exchange 17 and
 * sort 3 give 173.
 */
using System;

namespace Zalrilia.Apis.Data
{
    [Serializable]
    public class GoodsCategory
    {
        public string ExchangeCode { get; set; }

        public int Sort { get; set; }

        public int Category { get; set; }

        public bool HasVolume{ get; set; }
        public override string ToString()
        {
            return ExchangeCode + Sort;
        }
    }
}
