/*
 * One order rank holding a price, the volume at that price and an order count, all mutable.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 表示 一个委托档位
    /// </summary>
    public class CommissionedRank
    {
        decimal m_Price;
        int m_Volume;
        /// <summary>
        /// Left at 0 by the two-argument constructor.
        /// </summary>
        int m_Order;

        /// <summary>
        /// 获取或设置委托价格
        /// </summary>
        public decimal Price
        {
            get { return m_Price; }
            set { m_Price = value; }
        }
        /// <summary>
        /// 获取或设置委托数量
        /// </summary>
        public int Volume
        {
            get { return m_Volume; }
            set { m_Volume = value; }
        }

        /// <summary>
        /// 获取或设置委托的数量
        /// </summary>
        public int Order
        {
            get { return m_Order; }
            set { m_Order = value; }
        }
        /// <summary>
        /// 初始化一个无委托数量委托档位
        /// </summary>
        /// <param name="price">价格</param>
        /// <param name="volume">委托数量</param>
        public CommissionedRank(decimal price, int volume)
        {
            this.m_Price = price;
            this.m_Volume = volume;
        }
        /// <summary>
        /// 初始化一个完整的档位
        /// </summary>
        /// <param name="price">价格</param>
        /// <param name="volume">档位数量</param>
        /// <param name="order">委托数量</param>
        public CommissionedRank(decimal price,int volume,int order)
        {
            this.m_Price=price;
            this.m_Volume=volume;
            this.m_Order=order;
        }
        /// <summary>
        /// 重载Object.ToString()方法
        /// </summary>
        /// <returns>以字符方式表示</returns>
        public override string ToString()
        {
            // Formats as bracketed, bar-separated fields in the sequence price, volume, order;
            // price 10.5, volume 200 and order 3 give [10.5|200|3]. The price text follows the
            // current culture's decimal format.
            return "[" + m_Price + "|" + m_Volume + "|" + m_Order + "]";
        }

        /// <summary>
        /// Resets all three fields to 0. CommissionedList.Clear calls this on every rank instead of
        /// removing them, and this method does not touch any list total.
        /// </summary>
        internal void Clear()
        {
            m_Price = 0;
            m_Volume = 0;
            m_Order = 0;
        }
    }
}
