/*
 * Holds one price level with its traded volume and two percentages. The price is fixed, and the
 * percentages can only be set inside this assembly.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 价量比详细信息
    /// </summary>
    public sealed class PriceVolumeRateDetail
    {
        decimal m_Price;

        public decimal Price
        {
            get { return m_Price; }
        }

        int m_Volume;

        public int Volume
        {
            get { return m_Volume; }
            // Non-positive values are ignored and the previous volume is kept, for example setting
            // 0 leaves 5 as 5.
            internal set
            {
                if (value > 0)
                    m_Volume = value;
            }
        }
        /// <summary>
        /// 成交百分比
        /// </summary>
        decimal m_Percent;

        public decimal Percent
        {
            get { return m_Percent; }
            // Starts at 0 until code in this assembly fills it in.
            internal set { m_Percent = value; }
        }
        /// <summary>
        /// 占总成交量百分比
        /// </summary>
        decimal m_VolumePerTotal;

        public decimal VolumePerTotal
        {
            get { return m_VolumePerTotal; }
            internal set { m_VolumePerTotal = value; }
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="price">成交价</param>
        /// <param name="volume">成交量</param>
        public PriceVolumeRateDetail(decimal price, int volume)
        {
            m_Price = price;
            m_Volume = volume;
        }
    }
}
