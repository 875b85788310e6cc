using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// Builds the relations a goods offers: its category (same exchange and sort), its index
    /// components when it is an index, and the custom plates that hold it. The first entry always
    /// exists, since callers select index 0.
    /// </summary>
    public static class QuoteRelevanceExpress
    {
        public static Collection<RelevanceExpress> GetRelevanceExpress(QuoteGoods goods)
        {
            Collection<RelevanceExpress> list = new Collection<RelevanceExpress>();
            if (goods == null)
            {
                return list;
            }
            list.Add(new RelevanceExpress("Category", "同类品种", RelevanceExpressType.Category,
                string.Format("Exchange='{0}' and Sort={1}", goods.ExchangeCode.Replace("'", "''"), (int)goods.Sort)));
            if (goods.Category == QuoteCategory.Index)
            {
                list.Add(new RelevanceExpress("Plate", "成份股", RelevanceExpressType.Plate, goods.GoodsCode));
            }
            if (QuoteCategoryManager.CustomPlate != null)
            {
                foreach (Plate plate in (ICollection<Plate>)QuoteCategoryManager.CustomPlate)
                {
                    if (plate.GoodsList != null && plate.GoodsList.Exists(g => goods.Equals(g)))
                    {
                        list.Add(new RelevanceExpress(plate.Code, plate.Name, RelevanceExpressType.CustomPlate, plate.Code));
                    }
                }
            }
            return list;
        }
    }
}
