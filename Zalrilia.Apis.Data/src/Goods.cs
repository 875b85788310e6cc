/*
 * Describes a tradable goods item, adding listing and pricing details on top of the exchange and
 * goods codes that GoodsBase fixes at construction. Those two codes alone decide equality and
 * hashing, so changing any property declared here never changes whether two instances are equal.
 * The constructor only forwards the codes, and ToString shows the name instead of the bracketed
 * Id.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class Goods: GoodsBase
    {

        private string m_Name;
        /// <summary>
        /// 品种名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private string m_CompanyCode;
        /// <summary>
        /// 交易公司代码
        /// </summary>
        public string CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }

        private string m_RelevanceCode;
        /// <summary>
        /// 关联代码
        /// </summary>
        public string RelevanceCode
        {
            get { return m_RelevanceCode; }
            set { m_RelevanceCode = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until assigned; the constructor sets none of the properties
        /// declared here, so callers fill them in afterwards.
        /// </summary>
        private DateTime m_ListingDate;
        /// <summary>
        /// 上市日期
        /// </summary>
        public DateTime ListingDate
        {
            get { return m_ListingDate; }
            set { m_ListingDate = value; }
        }

        private string m_ListingStatus;
        /// <summary>
        /// 上市状态
        /// </summary>
        public string ListingStatus
        {
            get { return m_ListingStatus; }
            set { m_ListingStatus = value; }
        }

        private int m_LotSize;
        /// <summary>
        /// 每手合约
        /// </summary>
        public int LotSize
        {
            get { return m_LotSize; }
            set { m_LotSize = value; }
        }

        private string m_Currency;
        /// <summary>
        /// 币种
        /// </summary>
        public string PriceCurrency
        {
            get { return m_Currency; }
            set { m_Currency = value; }
        }

        private string m_PriceUnit;
        /// <summary>
        /// 交易单位
        /// </summary>
        public string PriceUnit
        {
            get { return m_PriceUnit; }
            set { m_PriceUnit = value; }
        }

        private GoodsType m_Sort;
        /// <summary>
        /// 交易分类
        /// </summary>
        public GoodsType Sort
        {
            get { return m_Sort; }
            set { m_Sort = value; }
        }

        private int m_SubType;
        /// <summary>
        /// 交易分类
        /// </summary>
        public int Sort2
        {
            get { return m_SubType; }
            // Sort2 is backed by m_SubType; the setter writes only when the new value differs,
            // which leaves the same stored value as a plain assignment.
            set
            {
                if (!value.Equals(m_SubType))
                {
                    m_SubType = value;
                }
            }
        }
        
        private decimal m_MinimumFluctuation;
        /// <summary>
        /// 最小波动点
        /// </summary>
        public decimal MinimumFluctuation
        {
            get { return m_MinimumFluctuation; }
            set { m_MinimumFluctuation = value; }
        }


        private string m_SectorCode;
        /// <summary>
        /// 所属板块
        /// </summary>
        public string SectorCode
        {
            get { return m_SectorCode; }
            set { m_SectorCode = value; }
        }

        /// <summary>
        /// 板块信息
        /// </summary>
        public string OfficialSector { get; set; }

        private int m_DecimalPlaces;
        /// <summary>
        /// 小数点后面的位数，相除后留几位小数显示
        /// </summary>
        public int DecimalPlaces
        {
            get { return m_DecimalPlaces; }
            set { m_DecimalPlaces = value; }
        }

        /// <summary>
        /// GoodsBase throws ArgumentNullException when either code is null or empty, so every Goods
        /// has both codes in its Id.
        /// </summary>
        public Goods(string exchangeCode, string goodscode)
            : base(exchangeCode, goodscode)
        {
        }



        /// <summary>
        /// 返回品种名称
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null until Name is set, unlike GoodsBase.ToString, which returns the Id in
            // brackets.
            return m_Name;
        }
    }
}
