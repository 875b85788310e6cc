/*
 * Fixes an item's identity as an exchange code and a goods code, both read-only after
 * construction. Id joins them with a space, and equality, hashing and ToString all go through Id,
 * so two instances with the same codes match even when they are different subclasses.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public abstract class GoodsBase: IEquatable<GoodsBase>
    {
        private string m_ExchangeCode;
        private string m_GoodsCode;

        protected GoodsBase(string exchangeCode, string goodsCode)
        {
            if (string.IsNullOrEmpty(exchangeCode))
            {
                throw new ArgumentNullException("exchangeCode");
            }
            if (string.IsNullOrEmpty(goodsCode))
            {
                throw new ArgumentNullException("goodsCode");
            }

            m_ExchangeCode = exchangeCode;
            m_GoodsCode = goodsCode;
        }

        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get
            {
                // Exchange code "X" and goods code "01" give the Id "X 01", and ToString gives "[X
                // 01]".
                return m_ExchangeCode + ' ' + m_GoodsCode;
            }
        }

        /// <summary>
        /// 交易所代码
        /// </summary>
        public string ExchangeCode
        {
            get { return m_ExchangeCode; }
        }

        /// <summary>
        /// 品种代码
        /// </summary>
        public string GoodsCode
        {
            get { return m_GoodsCode; }
        }

        public override bool Equals(object obj)
        {
            // Null and any object that is not a GoodsBase are unequal; everything else goes to the
            // typed overload.
            if (obj != null)
            {
                GoodsBase test = obj as GoodsBase;
                if (test != null)
                {
                    return this.Equals(test);
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        public override string ToString()
        {
            return '[' + this.Id + ']';
        }

        #region IEquatable<GoodsBase> 成员

        /// <summary>
        /// Id is compared ordinally and case-sensitively, so "x 01" and "X 01" are not equal.
        /// </summary>
        public bool Equals(GoodsBase other)
        {
            if (other == null)
            {
                return false;
            }
            return this.Id.Equals(other.Id);
        }
        #endregion

    }
}
