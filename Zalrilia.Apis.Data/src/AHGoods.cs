/*
 * Pairs the A-share and H-share quote of one company and exposes each side's name, code, last
 * price, change rate, turnover rate and total turnover through getters that return an empty string
 * or 0 when that side is null. Two derived figures, the premium rate and the A/H price ratio, are
 * not computed on read. They are cached by InitPremiumRateAndAHLastRate, which has to be called
 * again whenever either quote's Last or the exchange rate changes.
 */
namespace Zalrilia.Apis.Data
{
    public class AHGoods
    {
        #region  fields

        private int m_Id;
        /// <summary>
        /// Cached results of SetYJ and SetJB; both stay 0 until InitPremiumRateAndAHLastRate runs.
        /// </summary>
        private decimal m_premiumRate;
        private decimal m_AHLastRate;

        #endregion

        #region properties

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Set only by the constructor and may be null; every A-prefixed getter below falls back to
        /// an empty string or 0 in that case.
        /// </summary>
        public QuoteGoods AGoods { get; private set; }

        public QuoteGoods HGoods { get; private set; }

        public string AName
        {
            get
            {
                if (AGoods != null)
                {
                    return AGoods.Name;
                }

                return string.Empty;
            }
        }

        public string ACode
        {
            get
            {
                if (AGoods != null)
                {
                    return AGoods.GoodsCode;
                }

                return string.Empty;
            }
        }

        public string HCode
        {
            get
            {
                if (HGoods != null)
                {
                    return HGoods.GoodsCode;
                }

                return string.Empty;
            }
        }

        public string HName
        {
            get
            {
                if (HGoods != null)
                {
                    return HGoods.Name;
                }

                return string.Empty;
            }
        }

        public decimal HLast
        {
            get
            {
                if (HGoods != null)
                {
                    return HGoods.Last;
                }

                return 0;
            }
        }

        public decimal ALast
        {
            get
            {
                if (AGoods != null)
                {
                    return AGoods.Last;
                }

                return 0;
            }
        }

        public decimal AChangeRate
        {
            get
            {
                if (AGoods != null)
                {
                    return AGoods.ChangeRate;
                }

                return 0;
            }
        }

        public decimal HChangeRate
        {
            get
            {
                if (HGoods != null)
                {
                    return HGoods.ChangeRate;
                }

                return 0;
            }
        }

        public decimal AEntitlementRatio
        {
            get
            {
                if (AGoods != null)
                {
                    // Returns the quote's TurnoverRate, not a separate ratio field; the H-side
                    // property below does the same.
                    return AGoods.TurnoverRate;
                }

                return 0;
            }
        }

        public decimal HEntitlementRation
        {
            get
            {
                if (HGoods != null)
                {
                    return HGoods.TurnoverRate;
                }

                return 0;
            }
        }

        public decimal ATotalTurnover
        {
            get
            {
                if (AGoods != null)
                {
                    return AGoods.TotalTurnover;
                }
                return 0;
            }
        }

        public decimal HTotalTurnover
        {
            get
            {
                if (HGoods != null)
                {
                    return HGoods.TotalTurnover;
                }
                return 0;
            }
        }

        public decimal PremiumRate
        {
            get { return m_premiumRate; }
        }

        public decimal AHLastRate
        {
            get { return m_AHLastRate; }
        }
        #endregion

        /// <summary>
        /// Recomputes both cached figures from the current A and H last prices; if either quote is
        /// null, both are reset to 0. RmbExchangeRate multiplies the H price, so it must be nonzero
        /// when both prices are nonzero, or SetJB throws DivideByZeroException.
        /// </summary>
        public void InitPremiumRateAndAHLastRate(decimal RmbExchangeRate)
        {
            if (AGoods != null && HGoods != null)
            {
                m_premiumRate = SetYJ(AGoods.Last, HGoods.Last, RmbExchangeRate);
                m_AHLastRate = SetJB(AGoods.Last, HGoods.Last, RmbExchangeRate);
            }
            else
            {
                m_AHLastRate = 0;
                m_premiumRate = 0;
            }
        }

        private decimal SetYJ(decimal ALast, decimal HLast, decimal RMBHKD)
        {
            // A zero price on either side yields 0 instead of dividing by a zero A price.
            if (ALast == 0 || HLast == 0)
            {
                return 0;
            }

            // Premium of A over the converted H price as a percentage, rounded to two places with
            // decimal.Round's default banker's rounding. For A 10, H 8 and rate 0.9: (10 - 7.2) /
            // 10 * 100 = 28.00. A negative result means the converted H price is higher.
            return decimal.Round(((ALast - (HLast * RMBHKD)) / ALast) * 100, 2);

        }

        private decimal SetJB(decimal ALast, decimal HLast, decimal RMBHKD)
        {
            if (ALast == 0 || HLast == 0)
            {
                return 0;
            }

            // A price as a percentage of the converted H price; with A 10, H 8 and rate 0.9 this
            // is 10 / 7.2 * 100 = 138.888..., rounded to 138.89.
            return decimal.Round((ALast / (HLast * RMBHKD)) * 100, 2);
        }

        public AHGoods(QuoteGoods a, QuoteGoods h)
        {
            this.AGoods = a;
            this.HGoods = h;
        }
    }
}
