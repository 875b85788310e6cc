/*
 * Holds one news request and its answer. Both constructors start List empty, and only the second
 * records how many lines were asked for.
 */
using System;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>一个商品的一类资讯: the request (goods, kind, length) and the headlines answered for it.</summary>
    public class QuoteNews
    {
        public QuoteNews(Goods goods)
        {
            Goods = goods;
            List = new Collection<QuoteNewsLine>();
        }

        public QuoteNews(QuoteGoods goods, int requestLength)
            : this(goods)
        {
            // With the first constructor, RequestLength stays 0.
            RequestLength = requestLength;
        }

        public Goods Goods { get; private set; }
        public NewsKind Kind { get; set; }
        public int RequestLength { get; private set; }
        public Collection<QuoteNewsLine> List { get; set; }
        public DateTime LocalTime { get; set; }
    }
}
