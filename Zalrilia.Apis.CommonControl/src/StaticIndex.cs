/*
 * An exchange-and-goods code pair for a status-bar index. Equality and hashing both use Id, so
 * collections treat two instances with the same codes as one, whatever their Name.
 */
using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 状态栏显示的指数（交易所代码 + 商品代码），按 Id 比较
    /// </summary>
    public class StaticIndex : IEquatable<StaticIndex>
    {
        public StaticIndex(string exchangeCode, string goodsCode)
        {
            ExchangeCode = exchangeCode;
            GoodsCode = goodsCode;
        }

        public string ExchangeCode { get; private set; }

        public string GoodsCode { get; private set; }

        public string Name { get; set; }

        public string Id
        {
            // Example: "81" and "00001" give "81 00001"; a null code contributes empty text.
            get { return ExchangeCode + ' ' + GoodsCode; }
        }

        public bool Equals(StaticIndex other)
        {
            return other != null && Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StaticIndex);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
