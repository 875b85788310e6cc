/*
 * Holds one instrument's live quote and keeps the derived figures in step as raw values arrive.
 * UpdateTikQuote applies partial ticks keyed by QuoteTikPart, UpdateLastTik applies a full
 * snapshot, and QuoteClear resets the object for a new session. All three write private fields
 * directly and also go through the setters of Last, High, Low, Preclose and OpenInterest, whose
 * change checks trigger recalculation of change, change rate, amplitude and open-interest
 * increment. A new Last also refreshes valuation ratios for some exchange codes, and warrant
 * figures derived from the underlying quote held in Tar. The depth lists come by reference from a
 * snapshot and later ticks patch them in place, so a tick can only update levels that a snapshot
 * has already created.
 */
using System;
using System.Collections.Generic;


namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 实时行情 - 基本行情品名的基础数据
    /// </summary>
    public class QuoteGoods : Goods
    {
        #region 成员变量
        /// <summary>
        /// Exchange time of the last applied quote. UpdateLastTik compares a snapshot's time
        /// against it to choose between overwriting and gap-filling, and QuoteClear sets it to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime m_Time;
        /// <summary>
        /// Local receive time of the last applied quote. It is written alongside m_Time and cleared
        /// with it.
        /// </summary>
        private DateTime m_LocalTime;
        public bool IsTikQuote;
        /// <summary>
        /// Best bid. The tick handlers write it directly, rounded to DecimalPlaces, so the plain
        /// Bid setter is not on that path.
        /// </summary>
        private decimal m_Bid;
        private decimal m_Ask;
        private decimal m_LimitHigh;
        private decimal m_LimitLow;
        /// <summary>
        /// Last traded price. Only the Last setter, and the direct clear in QuoteClear, change it.
        /// The setter calls OnLastChanged when the value differs.
        /// </summary>
        private decimal m_Last;
        /// <summary>
        /// Last minus Preclose, written only by CalcChange. It is zero while either price is not
        /// positive.
        /// </summary>
        private decimal m_Change;
        /// <summary>
        /// Change as a percentage of Preclose, exposed as ChangeRate. It is recomputed only through
        /// CalcChange, so it never lags m_Change.
        /// </summary>
        private decimal m_Percent;
        private decimal m_Open;
        private decimal m_High;
        private decimal m_Low;
        private decimal m_Preclose;
        private decimal m_Average;
        /// <summary>
        /// (High − Low) / Preclose × 100. The High, Low and Preclose setters refresh it; direct
        /// writes to m_High or m_Low do not.
        /// </summary>
        private decimal m_Amplitude;
        private decimal m_YearHigh;
        private decimal m_YearLow;
        /// <summary>
        /// Set only by SetGoodsGroupInfo. When false, UpdateTikQuote skips the volume, depth and
        /// order-imbalance handling entirely.
        /// </summary>
        private bool hasVolume;
        /// <summary>
        /// Bid depth levels, index 0 being the best bid. The list is assigned by reference from a
        /// snapshot; tick handling only patches entries that already exist and never adds levels.
        /// </summary>
        private CommissionedList m_BidList;
        /// <summary>
        /// Ask depth levels, handled the same way as m_BidList.
        /// </summary>
        private CommissionedList m_AskList;
        private int m_BidVolume;
        private int m_AskVolume;
        /// <summary>
        /// Order imbalance as a percentage of combined bid and ask depth, written only by
        /// CalcCommissionedRatio.
        /// </summary>
        private decimal m_CommissionedRatio;
        /// <summary>
        /// Bid depth total minus ask depth total, written only by CalcCommissionedPoor.
        /// </summary>
        private int m_CommissionedPoor;
        private int m_InsideVolume;
        private int m_OutsideVolume;
        private int m_Volume;
        /// <summary>
        /// Cumulative traded volume for the session. UpdateHasVolumeTikQuote uses the jump in this
        /// value to derive Volume when a tick carries none.
        /// </summary>
        private Int64 m_TotalVolume;
        private string m_Unit;
        private decimal m_Turnover;
        private decimal m_TotalTurnover;
        private decimal m_AvpmFor5Day;
        private decimal m_VolumeRatio;
        private string m_MarketCode;
        /// <summary>
        /// Current open interest. The setter ignores non-positive and unchanged values, while
        /// UpdateLastTik and QuoteClear write the field directly.
        /// </summary>
        private Int64 m_OpenInterest;
        /// <summary>
        /// Previous session's open interest. It is the baseline for m_IncrementalOfDay and the
        /// fallback for NegotiableShares on codes of 156 or above.
        /// </summary>
        private Int64 m_PreOpenInterest;
        /// <summary>
        /// Changed only through its setter, which drops non-positive and unchanged values. Nothing
        /// else here derives from it.
        /// </summary>
        private Int64 m_OpenInterestPrev;
        /// <summary>
        /// OpenInterest minus PreOpenInterest, narrowed to int. It is zero unless both are
        /// positive.
        /// </summary>
        private int m_IncrementalOfDay;
        private decimal m_Presettle;
        private decimal m_Settle;
        private decimal m_UnitValue;
        private BrokerOrderRank m_AskOrderRank;
        private BrokerOrderRank m_BidOrderRank;

        // 权益
        private decimal m_TurnoverRate;
        /// <summary>
        /// Last / YearEps, computed in OnLastChanged. A zero YearEps leaves the previous value.
        /// </summary>
        private decimal m_PE;
        /// <summary>
        /// Last / Naps, computed in OnLastChanged. A zero Naps leaves the previous value.
        /// </summary>
        private decimal m_PB;
        private Int64 m_NegotiableShares;
        private decimal m_NegotiableMarketValue;
        /// <summary>
        /// Backing store shared by TotalShares, TotalQuantity and TotalAmount, so writing any of
        /// the first two changes all three.
        /// </summary>
        private Int64 m_TotalShares;
        private decimal m_Eps;
        private decimal m_YearEps;
        private decimal m_Naps;
        private decimal m_TotalMarketValue;
        private decimal m_MarketValue;
        private decimal m_Roe;
        private decimal m_DividendPerShare;
        private decimal m_DividendPerShare1;
        private decimal m_NetAssets;
        private string m_FinancialTitle;
        private FinancialState m_FinancialState;
        private decimal m_NetProfit;
        private decimal m_NetProfitRate;
        private decimal m_NetProfitGrowthRate;
        private decimal m_CashFlowPerShare;
        private decimal m_DividendYield;
        private decimal m_OperatingRevenue;
        private decimal m_NetOperatingProfit;
        private decimal m_OperatingProfitRatio;
        private decimal m_AssetsLiabilityRatio;
        private decimal m_CapitalAdequacyRatio;
        private string m_ReportCurrency;

        // 金融衍生品字段
        private QuoteGoods m_Tar;
        private decimal m_LeverageRate;
        private decimal m_RealLeverageRate;
        private decimal m_Delta;
        private decimal m_EntitlementRatio;
        private decimal m_CallPrice;
        private decimal m_ToCallPrice;
        private decimal m_BreakevenPoint;
        private decimal m_EquivalenceRatio;
        private decimal m_PremiumRate;

        private decimal m_ImpliedVolatility;
        private decimal m_ExercisePrice;
        private ExerciseWay m_ExerciseWay;
        private int m_OutstandingQuantity;
        private Int64 m_TotalQuantity;
        private decimal m_OutRate;
        private string m_Issuer;
        private WarrantsType m_Type;
        private WarrantsDirection m_Direction;
        private CbbcType m_CbbcType;
        private WarrantsNature m_Nature;
        private int m_OutBidVolume;
        private int m_OutAskVolume;
        private decimal m_OutBidAverage;
        private decimal m_OutAskAverage;
        private DateTime m_MaturityDate;
        private int m_MaturityDays;
        private DateTime m_LastTradeDate;
        #endregion

        #region 属性

        /// <summary>
        /// 最后更新日期时间
        /// </summary>
        public DateTime Time
        {
            // Set by the tick handlers from the tick's own time, not from the local clock.
            get { return m_Time; }
            set
            {
                m_Time = value;
            }
        }

        /// <summary>
        /// 本地时间
        /// </summary>
        public DateTime LocalTime
        {
            get { return m_LocalTime; }
            set { m_LocalTime = value; }
        }

        #region 买卖盘行情

        /// <summary>
        /// 上一个买入价
        /// </summary>
        public decimal OldBid { get; set; }
        /// <summary>
        /// 旧最优买入价时间
        /// </summary>
        public DateTime OldBidTime { get; set; }
        /// <summary>
        /// 买入价需要边框提示
        /// </summary>
        public bool IsNeedBorderBid { get; set; }
        /// <summary>
        /// 卖出价需要边框提示
        /// </summary>
        public bool IsNeedBorderAsk { get; set; }
        /// <summary>
        /// 最新价需要边框提示
        /// </summary>
        public bool IsNeedBorderLast { get; set; }
        /// <summary>
        /// 卖出价需要颜色提示
        /// </summary>
        public bool IsNeedQuoteSkipColorAsk { get; set; }
        /// <summary>
        /// 买入价需要颜色提示
        /// </summary>
        public bool IsNeedQuoteSkipColorBid { get; set; }
        /// <summary>
        /// 最新价需要颜色提示
        /// </summary>
        public bool IsNeedQuoteSkipColorLast { get; set; }
        /// <summary>
        /// 最优买入价
        /// </summary>
        public decimal Bid
        {
            // The setter stores the value as given. The rounding and the UI flags are applied only
            // on the tick path.
            get { return m_Bid; }
            set
            {
                m_Bid = value;
            }
        }
        /// <summary>
        /// 最优买入价改变时最后一次更新时间
        /// </summary>
        public DateTime OldQuoteSkipBidTime
        {
            get;
            set;
        }

        /// <summary>
        /// 上一个卖出价
        /// </summary>
        public decimal OldAsk { get; set; }
        /// <summary>
        /// 旧最优卖出价时间
        /// </summary>
        public DateTime OldAskTime { get; set; }
        /// <summary>
        /// 最优卖出价
        /// </summary>
        public decimal Ask
        {
            // The setter stores the value as given; ticks write m_Ask directly after rounding.
            get { return m_Ask; }
            set
            {
                m_Ask = value;
            }
        }
        /// <summary>
        /// 上涨幅限价
        /// </summary>
        public decimal LimitHigh { get { return m_LimitHigh; } set { m_LimitHigh = value; } }
        /// <summary>
        /// 下跌幅限价
        /// </summary>
        public decimal LimitLow { get { return m_LimitLow; } set { m_LimitLow = value; } }
        /// <summary>
        /// 最优卖出价改变时最后一次更新时间
        /// </summary>
        public DateTime OldQuoteSkipAskTime
        {
            get;
            set;
        }
        /// <summary>
        /// 上一手成交价
        /// </summary>
        public decimal OldLast { get; set; }
        /// <summary>
        /// 上一个成交价时间
        /// </summary>
        public DateTime OldLastTime { get; set; }
        /// <summary>
        /// 最新成交价
        /// </summary>
        public decimal Last
        {
            // Reads the stored price; the zero-price fallbacks to Preclose live in the consumers,
            // not here.
            get { return m_Last; }
            set
            {
                // An equal value skips OnLastChanged, so repeated trades at one price leave
                // derived values alone. Setting 0 stores it, but OnLastChanged then returns early,
                // so Change and the ratios keep their previous values.
                if (value != m_Last)
                {
                    m_Last = value;
                    OnLastChanged();
                }
            }
        }
        /// <summary>
        /// 最新价改变时最后一次更新时间
        /// </summary>
        public DateTime OldQuoteSkipLastTime
        {
            get;
            set;
        }
        /// <summary>
        /// 最新成交价改变
        /// </summary>
        private void OnLastChanged()
        {
            // A non-positive price never updates Open, High, Low or any ratio. This keeps a zero
            // placeholder from collapsing the Low to 0.
            if (m_Last <= 0)
                return;

            // This runs first so that Change and ChangeRate reflect the new price before
            // CalcWarrantQuote reads Change to derive Delta.
            CalcChange();

            // Open is taken from the first positive trade when no open price has arrived yet.
            if (Open <= 0)
            {
                Open = m_Last;
            }
            // Zero counts as "no high yet". For example, with High and Low both 0, a Last of 10.5
            // sets both to 10.5, and a later Last of 10.2 lowers only Low. Each setter call
            // recomputes Amplitude.
            if (High < m_Last || High == 0)
            {
                High = m_Last;
            }

            if (Low > m_Last || Low == 0)
            {
                Low = m_Last;
            }
            // The three literal codes match by string. Convert.ToInt32 is reached only for other
            // codes and throws FormatException if ExchangeCode is not numeric.
            if (ExchangeCode == "17"
                || ExchangeCode == "18"
                || ExchangeCode == "81"
                || Convert.ToInt32(ExchangeCode) >= 156
                )
            {
                // For example, Last 20 with YearEps 2.5 gives a PE of 8. A zero divisor skips the
                // update rather than dividing.
                if (m_YearEps != 0)
                    m_PE = (m_Last / m_YearEps);
                if (m_Naps != 0)
                    m_PB = (m_Last / m_Naps);
                if (NegotiableShares != 0)
                {
                    // The cast to decimal before dividing avoids integer division. For example,
                    // 1,500,000 traded over 100,000,000 negotiable shares gives 1.5.
                    // NegotiableShares may fall back to PreOpenInterest through its getter.
                    m_TurnoverRate = ((decimal)TotalVolume / NegotiableShares * 100);
                    // This overwrites the cached value, which the NegotiableMarketValue getter
                    // would otherwise compute only once.
                    m_NegotiableMarketValue = m_Last * NegotiableShares;
                }
                // The dividend yield follows the new price; it divides DividendPerShare1 by Last.
                CalcDividendYield();
                // Uses m_TotalShares directly. With zero shares the result is 0, and the
                // TotalMarketValue getter then returns 0 as well.
                m_TotalMarketValue = m_Last * m_TotalShares;

                // Only these warrant-like sorts refresh their derived warrant figures on each
                // price change. Other sorts keep whatever CalcWarrantQuote last produced, for
                // example from a Tar assignment.
                switch (Sort)
                {
                    case GoodsType.HongKongDerivativeWarrants:
                    case GoodsType.CattleCard:
                    case GoodsType.BearCard:
                    case GoodsType.EquityWarrants:
                    case GoodsType.DomesticWarrants:
                        CalcWarrantQuote();
                        break;
                }
            }
        }

        /// <summary>
        /// 计算窝轮的杠杆比率，现货的最新价变化，窝轮价格变化，正股价格变化
        /// </summary>
        public void CalcWarrantQuote()
        {
            // Category is fixed at construction. HKCbbc, and any category not listed, leave every
            // warrant field untouched.
            switch (Category)
            {
                case QuoteCategory.StockWarrants:
                case QuoteCategory.HKDerivativeWarrants:
                case QuoteCategory.DomesticWarrants:
                case QuoteCategory.Warrants:
                    if (Tar != null)
                    {
                        // The underlying falls back to its previous close when it has not traded,
                        // so the figures can be shown before the open.
                        decimal tariprice = Tar.Last;
                        if (tariprice == 0)
                        {
                            tariprice = Tar.Preclose;
                        }

                        // The same fallback applies to this warrant's own price. Both prices fall
                        // back independently.
                        decimal selfprice = Last;
                        if (selfprice == 0)
                        {
                            selfprice = Preclose;
                        }
                        // The guard prevents dividing by the underlying price. With a zero
                        // EntitlementRatio or no underlying price, PremiumRate, BreakevenPoint,
                        // EquivalenceRatio, LeverageRate and ToCallPrice keep their previous
                        // values.
                        if (EntitlementRatio != 0 && tariprice != 0)
                        {
                            switch (Direction)
                            {
                                case WarrantsDirection.Bull:
                                case WarrantsDirection.Call:
                                    #region 牛证
                                    // Worked example: strike 100, warrant 0.5, ratio 10 and
                                    // underlying 98 give a premium of (100 + 5 − 98) / 98 × 100 ≈
                                    // 7.14, a breakeven of 105 and an equivalence ratio of (98 −
                                    // 100) / 98 × 100 ≈ −2.04.
                                    PremiumRate = (ExercisePrice + selfprice * EntitlementRatio - tariprice) / tariprice * 100;    //溢价比率
                                    BreakevenPoint = selfprice * EntitlementRatio + ExercisePrice;
                                    EquivalenceRatio = (tariprice - ExercisePrice) / tariprice * 100;

                                    #endregion
                                    break;
                                case WarrantsDirection.Bear:
                                case WarrantsDirection.Put:
                                // Any direction other than Bull or Call, including values outside
                                // the enum, is priced with the bear/put formulas.
                                default:
                                    #region 熊证
                                    // Worked example with the same inputs: the premium is (5 + 98
                                    // − 100) / 98 × 100 ≈ 3.06, the breakeven is 100 − 5 = 95, and
                                    // the equivalence ratio is (100 − 98) / 98 × 100 ≈ 2.04.
                                    PremiumRate = (selfprice * EntitlementRatio + tariprice - ExercisePrice) / tariprice * 100;    //溢价比率
                                    BreakevenPoint = ExercisePrice - selfprice * EntitlementRatio;
                                    EquivalenceRatio = (ExercisePrice - tariprice) / tariprice * 100;
                                    #endregion
                                    break;
                            }
                            // Leverage is the underlying price over the warrant's cost per unit of
                            // underlying. For example, 98 / (0.5 × 10) = 19.6. A zero selfprice,
                            // possible only when both Last and Preclose are 0, yields 0.
                            LeverageRate = selfprice == 0 ? 0 : tariprice / (selfprice * EntitlementRatio);
                            // The distance from the underlying price to the call price, in price
                            // units and not a percentage.
                            ToCallPrice = tariprice - CallPrice;
                        }
                        // Delta is the warrant's change relative to the underlying's, in percent.
                        // For example, a warrant change of 0.05 against an underlying change of
                        // 1.00 gives 5. While the underlying is unchanged, Delta keeps its
                        // previous value.
                        if (Tar.Change != 0)
                            Delta = Change / Tar.Change * 100;
                        // Delta is on a percent scale, so leverage 20.4 with Delta 50 gives 1,020: the
                        // effective leverage in percent, as the 实际杠杆(%) boxes of 衍生证查询 take it.
                        RealLeverageRate = LeverageRate * Delta;
                        // The arrow compares the underlying's price against the strike.
                        PriceArrow = CalcWarrantPriceArrow(Direction, tariprice, ExercisePrice);
                    }                
                    break;
                case QuoteCategory.HKCbbc:
                    // The case is listed explicitly but performs no calculation.
                    break;
            }
        }
        /// <summary>
        /// Written only by CalcWarrantQuote. It stays at the enum default until a warrant with a
        /// Tar has been computed.
        /// </summary>
        public WarrantPriceArrow PriceArrow { get; set; }

        /// <summary>
        /// The first price strictly above the second gives Inside for Bull/Call and Outside for
        /// Bear/Put. Equal prices give Outside for Bull/Call and Inside for Bear/Put.
        /// </summary>
        private static WarrantPriceArrow CalcWarrantPriceArrow(WarrantsDirection direction, decimal selfprice, decimal qprice)
        {
            switch (direction)
            {
                case WarrantsDirection.Bull:
                case WarrantsDirection.Call:
                    if (selfprice > qprice)
                    {
                        return WarrantPriceArrow.Inside;
                    }
                    else
                    {
                        return WarrantPriceArrow.Outside;
                    }
                case WarrantsDirection.Bear:
                case WarrantsDirection.Put:
                    if (selfprice > qprice)
                    {
                        return WarrantPriceArrow.Outside;
                    }
                    else
                    {
                        return WarrantPriceArrow.Inside;
                    }
            }
            // Directions other than the four handled ones get None, although CalcWarrantQuote
            // prices them with the bear formulas.
            return WarrantPriceArrow.None;
        }
        /// <summary>
        /// 计算股息率
        /// </summary>
        private void CalcDividendYield()
        {
            // For example, a dividend of 0.8 at a Last of 20 gives 4. With no trade yet, the yield
            // keeps its previous value, and no Preclose fallback is used here.
            if (Last != 0)
            {
                DividendYield = DividendPerShare1 / Last * 100;
            }
        }
        /// <summary>
        /// 涨跌
        /// </summary>
        public decimal Change { get { return m_Change; } }
        /// <summary>
        /// 涨跌幅
        /// </summary>
        public decimal ChangeRate { get { return m_Percent; } }
        /// <summary>
        /// 今开盘
        /// </summary>
        public decimal Open
        {
            get { return m_Open; }
            set { m_Open = value; }
        }
        /// <summary>
        /// 最高成交价
        /// </summary>
        public decimal High
        {
            // The getter returns the stored high, which OnLastChanged raises to each new positive
            // Last.
            get { return m_High; }
            set
            {
                // Only a real change recomputes Amplitude. UpdateTikQuote's rounded High therefore
                // triggers it only when the rounded value differs.
                if (value != m_High)
                {
                    m_High = value;
                    CalcAmplitude();
                }
            }
        }
        /// <summary>
        /// 最低成交价
        /// </summary>
        public decimal Low
        {
            get { return m_Low; }
            set
            {
                // Same change check as High. Amplitude stays 0 until High, Low and Preclose are
                // all non-zero.
                if (value != m_Low)
                {
                    m_Low = value;
                    CalcAmplitude();
                }
            }
        }
        /// <summary>
        /// 昨收盘
        /// </summary>
        public decimal Preclose
        {
            get { return m_Preclose; }
            set
            {
                // Zero and negative values are ignored, so Preclose can never be cleared through
                // this setter. A change recomputes Change, ChangeRate and Amplitude, all of which
                // divide by Preclose.
                if (value > 0 && value != m_Preclose)
                {
                    m_Preclose = value;
                    OnPrecloseChanged();
                }
            }
        }
        /// <summary>
        /// 平均价
        /// </summary>
        public decimal Average
        {
            get { return m_Average; }
            set { m_Average = value; }
        }
        /// <summary>
        /// 振幅
        /// </summary>
        public decimal Amplitude { get { return m_Amplitude; } }
        /// <summary>
        /// 年高价
        /// </summary>
        public decimal YearHigh
        {
            get { return m_YearHigh; }
            set
            {
                // The stored year high is never below today's High. The year low likewise takes
                // the smaller of today's Low and the given value, while there is a Low today.
                if (this.High > value)
                    m_YearHigh = this.High;
                else
                    m_YearHigh = value;
            }
        }
        /// <summary>
        /// 年低价
        /// </summary>
        public decimal YearLow
        {
            get { return m_YearLow; }
            set
            {
                if (this.Low > 0 && this.Low < value)
                    m_YearLow = this.Low;
                else
                    m_YearLow = value;
            }
        }

        /// <summary>
        /// 此品名是否有成交量
        /// </summary>
        public virtual bool HasVolume
        {
            // False until SetGoodsGroupInfo is called. Subclasses may override it, but the tick
            // path reads the hasVolume field, not this property.
            get { return hasVolume; }
        }
        /// <summary>
        /// 经纪买入明细
        /// </summary>
        public CommissionedList BidList { get { return m_BidList; } }
        /// <summary>
        /// 经纪卖出明细
        /// </summary>
        public CommissionedList AskList { get { return m_AskList; } }
        /// <summary>
        /// 买入盘量
        /// </summary>
        public int BidVolume { get { return m_BidVolume; } set { m_BidVolume = value; } }
        /// <summary>
        /// 卖出盘量
        /// </summary>
        public int AskVolume { get { return m_AskVolume; } set { m_AskVolume = value; } }
        /// <summary>
        /// 委差比率（正为卖盘多，负为买盘多）
        /// </summary>
        public decimal CommissionedRatio { get { return m_CommissionedRatio; } }
        /// <summary>
        /// 委差（>0：买盘多，<0：卖盘多）
        /// </summary>
        public int CommissionedPoor { get { return m_CommissionedPoor; } }
        /// <summary>
        /// 内盘成交量
        /// </summary>
        public int InsideVolume { get { return m_InsideVolume; } set { m_InsideVolume = value; } }

        /// <summary>
        /// 外盘成交量
        /// </summary>
        public int OutsideVolume { get { return m_OutsideVolume; } set { m_OutsideVolume = value; } }
        /// <summary>
        /// 现量
        /// </summary>
        public int Volume
        {
            // The setter stores the value without any check. UpdateHasVolumeTikQuote supplies
            // either an explicit volume or the jump in TotalVolume.
            get { return m_Volume; }
            set
            {
                m_Volume = value;
            }
        }

        /// <summary>
        /// 总量
        /// </summary>
        public Int64 TotalVolume { get { return m_TotalVolume; } set { m_TotalVolume = value; } }
        /// <summary>
        /// 成交量单位
        /// </summary>
        public string Unit { get { return m_Unit; } set { m_Unit = value; } }
        /// <summary>
        /// 现额
        /// </summary>
        public decimal Turnover { get { return m_Turnover; } set { m_Turnover = value; } }
        /// <summary>
        /// 总额
        /// </summary>
        public decimal TotalTurnover { get { return m_TotalTurnover; } set { m_TotalTurnover = value; } }
        /// <summary>
        /// 五日均量
        /// </summary>
        public decimal AvpmFor5Day { get { return m_AvpmFor5Day; } set { m_AvpmFor5Day = value; } }
        /// <summary>
        /// 五日量比
        /// </summary>
        public decimal VolumeRatio { get { return m_VolumeRatio; } set { m_VolumeRatio = value; } }
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MarketCode { get { return m_MarketCode; } set { m_MarketCode = value; } }
        /// <summary>
        /// 未平仓合约(现在持仓量)
        /// </summary>
        public Int64 OpenInterest
        {
            get { return m_OpenInterest; }
            set
            {
                // Zero and negative values are ignored. A change recomputes InterestIncremental
                // against PreOpenInterest.
                if (value > 0 && value != m_OpenInterest)
                {
                    m_OpenInterest = value;
                    CalcInterestIncremental();
                }
            }
        }
        /// <summary>
        /// 计算持仓变动
        /// </summary>
        private void CalcInterestIncremental()
        {
            // Worked example: a previous interest of 12,000 and a current one of 12,450 give an
            // increment of 450. If either is not positive, the increment is reset to 0.
            if (m_PreOpenInterest > 0 && m_OpenInterest > 0)
            {
                m_IncrementalOfDay = (int)(m_OpenInterest - m_PreOpenInterest);
            }
            else
            {
                m_IncrementalOfDay = 0;
            }

        }
        /// <summary>
        /// 昨持仓量
        /// </summary>
        public Int64 PreOpenInterest
        {
            get { return m_PreOpenInterest; }
            set
            {
                // Same guard as OpenInterest. A change recomputes the increment against the
                // current open interest.
                if (value > 0 && value != m_PreOpenInterest)
                {
                    m_PreOpenInterest = value;
                    CalcInterestIncremental();
                }
            }
        }
        /// <summary>
        /// 原持仓量
        /// </summary>
        public Int64 OpenInterestPrev
        {
            get { return m_OpenInterestPrev; }
            set
            {
                // The value is stored only; no derived figure depends on it here.
                if (value > 0 && value != m_OpenInterestPrev)
                {
                    m_OpenInterestPrev = value;
                }
            }
        }

        /// <summary>
        /// 当天合约增量
        /// </summary>
        public int InterestIncremental { get { return m_IncrementalOfDay; } }
        /// <summary>
        /// 昨结算
        /// </summary>
        public decimal Presettle { get { return m_Presettle; } set { m_Presettle = value; } }
        /// <summary>
        /// 今结算
        /// </summary>
        public decimal Settle { get { return m_Settle; } set { m_Settle = value; } }
        /// <summary>
        /// 合约单位
        /// </summary>
        public decimal UnitValue { get { return m_UnitValue; } set { m_UnitValue = value; } }
        /// <summary>
        /// Parses a comma-separated broker queue into a BrokerOrderRank and returns null when there
        /// are three or fewer parts. Entries are read as triples starting at index 1: a number at
        /// i+1 and a marker at i+2, while element i itself is never read. An unparsable number
        /// counts as 0.
        /// </summary>
        private static BrokerOrderRank RankParse(string queue, char prefix)
        {
            BrokerOrderRank broker = null;
            if (!string.IsNullOrEmpty(queue))
            {
                // Only commas separate the parts; surrounding spaces stay part of each value.
                string[] bidorderarray = queue.Split(new char[] { ',' });
                if (bidorderarray.Length > 3)
                {
                    broker = new BrokerOrderRank();
                    int bidorder = 0;
                    string key = string.Empty;
                    // The condition i + 2 < Length drops a trailing incomplete triple. For
                    // example, with seven parts, i takes the values 1 and 4, and the last triple
                    // ends at index 6.
                    for (int i = 1; i + 2 < bidorderarray.Length; i += 3)
                    {
                        int.TryParse(bidorderarray[i + 1], out bidorder);
                        // The marker is compared with the one-character string "S". Worked example
                        // with prefix '-': the parts "q,0,10,S,0,1234,B" yield the key "-10s" from
                        // the first triple, and the second triple then registers broker "1234"
                        // under that key.
                        if (i + 2 < bidorderarray.Length && bidorderarray[i + 2] == 'S' + string.Empty)
                        {
                            //10'S, 返回 12587, 简要版队列...
                            if (bidorder > 0)
                            {
                                // The key is built from the side prefix, the number and a trailing
                                // 's'. For example, '+' and 3 give "+3s", and duplicate keys are
                                // added only once.
                                key = string.Empty + prefix + bidorder + 's';
                                if (!broker.Contains(key))
                                {
                                    broker.Add(key);
                                }
                            }
                        }
                        else if (i + 1 < bidorderarray.Length && bidorder > 0)
                        {
                            // Broker codes are left-padded with zeros to four characters, so "56"
                            // becomes "0056" before the lookup.
                            string brokerCode = bidorderarray[i + 1].PadLeft(4, '0');
                            Broker b = null;
                            // BrokerManager.Brokers is shared by every quote, so any code not seen
                            // before is registered there globally during parsing.
                            if (BrokerManager.Brokers.Contains(brokerCode))
                            {
                                b = BrokerManager.Brokers[brokerCode];
                            }
                            else
                            {
                                b = new Broker(brokerCode);
                                BrokerManager.Brokers.Add(b);
                            }
                            if (!broker.Contains(string.Empty))
                            {
                                broker.Add(string.Empty);
                            }
                            // The broker is attached to the key held by key, which is the most
                            // recent one set by a marker triple in this same call.
                            if (broker.Contains(key))
                            {
                                broker[key].Add(b);
                            }
                        }
                    }

                }
            }
            // The result replaces the previous rank object wholesale; nothing from the earlier
            // queue is merged.
            return broker;
        }
        /// <summary>
        /// 经纪卖出明细
        /// </summary>
        public BrokerOrderRank AskBroker
        {
            get { return m_AskOrderRank; }
        }
        /// <summary>
        /// 经纪买入明细
        /// </summary>
        public BrokerOrderRank BidBroker
        {
            get { return m_BidOrderRank; }
        }
        /// <summary>
        /// 更新经纪席位
        /// </summary>
        public void UpdateBrokerInfo(string bidQueue, string askQueue)
        {
            // A null or empty queue keeps the existing rank. A non-empty queue with three or fewer
            // parts replaces it with null.
            if (!string.IsNullOrEmpty(bidQueue))
            {
                // The '-' prefix marks bid-side keys and '+' marks ask-side keys, so both sides
                // can share the same key space without clashing.
                m_BidOrderRank = RankParse(bidQueue, '-');
            }
            if (!string.IsNullOrEmpty(askQueue))
            {
                m_AskOrderRank = RankParse(askQueue, '+');
            }
        }

        /// <summary>
        /// 所属板块简称
        /// </summary>
        public string Area { get; set; }

        #endregion

        #region 权益
        /// <summary>
        /// 换手率
        /// </summary>
        public decimal TurnoverRate { get { return m_TurnoverRate; } }
        /// <summary>
        /// 市盈率(动)
        /// </summary>
        public decimal PE { get { return m_PE; } }
        /// <summary>
        /// 市净率
        /// </summary>
        public decimal PB { get { return m_PB; } }
        /// <summary>
        /// 流通股
        /// </summary>
        public Int64 NegotiableShares
        {
            get
            {
                // For exchange codes of 156 or above, an unset share count falls back to the
                // previous open interest. The fallback is written into the field, so later reads
                // return it even if PreOpenInterest changes. Convert.ToInt32 runs only after the
                // first two conditions hold.
                if (m_NegotiableShares <= 0 && m_PreOpenInterest > 0 && Convert.ToInt32(ExchangeCode) >= 156)
                {
                    m_NegotiableShares = m_PreOpenInterest;
                }
                return m_NegotiableShares;
            }
            set { m_NegotiableShares = value; }
        }
        /// <summary>
        /// 流通市值
        /// </summary>
        public decimal NegotiableMarketValue
        {
            get
            {
                // The value is computed lazily, only while the cache is 0. Once set, it changes
                // only through the setter or OnLastChanged.
                if (m_NegotiableMarketValue == 0 && NegotiableShares != 0)
                {
                    // With no trade yet, the previous close is used. For example, Preclose 12 ×
                    // 1,000,000 shares gives 12,000,000.
                    decimal mPrice = Last;
                    if (mPrice == 0)
                    {
                        mPrice = Preclose;
                    }
                    m_NegotiableMarketValue = mPrice * NegotiableShares;
                }
                return m_NegotiableMarketValue;
            }
            set { m_NegotiableMarketValue = value; }
        }
        /// <summary>
        /// 总股本
        /// </summary>
        public Int64 TotalShares { get { return m_TotalShares; } set { m_TotalShares = value; } }
        /// <summary>
        /// 每股收益
        /// </summary>   
        public decimal Eps { get { return m_Eps; } set { m_Eps = value; } }
        /// <summary>
        /// 预计每股收益
        /// </summary>   
        public decimal YearEps { get { return m_YearEps; } set { m_YearEps = value; } }
        /// <summary>
        /// 每股净资产
        /// </summary>
        public decimal Naps { get { return m_Naps; } set { m_Naps = value; } }
        /// <summary>
        /// 未分配利润
        /// </summary>
        public decimal Naps1 { get; set; }
        /// <summary>
        /// 总市值
        /// </summary>
        public decimal TotalMarketValue
        {
            get
            {
                // Same lazy rule as NegotiableMarketValue: the first read with non-zero shares
                // fixes the value until the setter or OnLastChanged replaces it.
                if (m_TotalMarketValue == 0 && TotalShares != 0)
                {
                    decimal mPrice = Last;
                    if (mPrice == 0)
                    {
                        mPrice = Preclose;
                    }
                    m_TotalMarketValue = mPrice * TotalShares;
                }
                return m_TotalMarketValue;
            }
            set { m_TotalMarketValue = value; }
        }
        /// <summary>
        /// 行业市值
        /// </summary>
        public decimal MarketValue { get { return m_MarketValue; } set { m_MarketValue = value; } }
        /// <summary>
        /// 净资产收益率
        /// </summary>
        public decimal Roe { get { return m_Roe; } set { m_Roe = value; } }
        /// <summary>
        /// 上年分红
        /// </summary>
        public decimal DividendPerShare { get { return m_DividendPerShare; } set { m_DividendPerShare = value; } }
        /// <summary>
        /// 本年分红
        /// </summary>
        public decimal DividendPerShare1 { get { return m_DividendPerShare1; } set { m_DividendPerShare1 = value; CalcDividendYield(); } }
        /// <summary>        
        /// 分红比例
        /// </summary>
        public decimal DividendRatio { get; set; }
        /// <summary>
        /// 净资产
        /// </summary>
        public decimal NetAssets { get { return m_NetAssets; } set { m_NetAssets = value; } }
        /// <summary>
        /// 利润表标题
        /// </summary>
        public string FinancialTitle
        {
            get
            {
                // Removes ASCII spaces only, so other whitespace stays. A null title reads as an
                // empty string.
                if (m_FinancialTitle != null)
                    return m_FinancialTitle.Replace(" ", string.Empty);
                return string.Empty;
            }
            set { m_FinancialTitle = value; }
        }
        /// <summary>
        /// 利润表= 1.利润表，2.地产业利润表，3.金融业利润表，4.保险业利润表
        /// </summary>
        public FinancialState FinancialState { get { return m_FinancialState; } set { m_FinancialState = value; } }
        /// <summary>
        /// 净利润
        /// </summary>
        public decimal NetProfit { get { return m_NetProfit; } set { m_NetProfit = value; } }
        /// <summary>
        /// 净利润率
        /// </summary>
        public decimal NetProfitRate { get { return m_NetProfitRate; } set { m_NetProfitRate = value; } }
        /// <summary>
        /// 净利润率增长
        /// </summary>
        public decimal NetProfitGrowthRate { get { return m_NetProfitGrowthRate; } set { m_NetProfitGrowthRate = value; } }

        /// <summary>
        /// 每股现金流
        /// </summary>
        public decimal CashFlowPerShare { get { return m_CashFlowPerShare; } set { m_CashFlowPerShare = value; } }

        /// <summary>
        /// 每股现金流量
        /// </summary>
        public decimal Cps { get;  set; }
        /// <summary>
        /// 每股未分配利润
        /// </summary>
        public decimal Ups { get;  set; }
        /// <summary>
        /// 每股公积金
        /// </summary>
        public decimal Cenps { get;  set; }
        /// <summary>
        /// 自由现金流
        /// </summary>
        public decimal FreeCashFlow { get;  set; }
        /// <summary>
        /// 上一报告期每股股利
        /// </summary>
        public decimal LastDps { get; set; }
        /// <summary>
        /// 股息率
        /// </summary>
        public decimal DividendYield { get { return m_DividendYield; } set { m_DividendYield = value; } }
        /// <summary>
        /// 营业收入
        /// </summary>
        public decimal OperatingIncome { get { return m_OperatingRevenue; } set { m_OperatingRevenue = value; } }

        /// <summary>
        /// 营业利润
        /// </summary>
        public decimal NetOperatingIncome { get { return m_NetOperatingProfit; } set { m_NetOperatingProfit = value; } }
        /// <summary>
        /// 营业利润率
        /// </summary>
        public decimal OperatingProfitRatio { get { return m_OperatingProfitRatio; } set { m_OperatingProfitRatio = value; } }
        /// <summary>
        /// 资产负债率
        /// </summary>
        public decimal AssetsLiabilityRatio { get { return m_AssetsLiabilityRatio; } set { m_AssetsLiabilityRatio = value; } }

        /// <summary>
        /// 资本充足率
        /// </summary>
        public decimal CapitalAdequacyRatio { get { return m_CapitalAdequacyRatio; } set { m_CapitalAdequacyRatio = value; } }
        /// <summary>
        /// 报告货币
        /// </summary>
        public string ReportCurrency { get { return m_ReportCurrency; } set { m_ReportCurrency = value; } }
        #endregion

        #region 金融衍生品
        /// <summary>
        /// Assigning an underlying recomputes the warrant figures immediately from its current
        /// prices. Assigning null stores it and leaves the previous figures as they were.
        /// </summary>
        public QuoteGoods Tar { get { return m_Tar; } set { m_Tar = value; if (m_Tar != null) CalcWarrantQuote(); } }

        /// <summary>
        /// 杠杆比率
        /// </summary>
        public decimal LeverageRate { get { return m_LeverageRate; } set { m_LeverageRate = value; } }
        /// <summary>
        /// 实际杠杆比率（杠杆比率 × 引伸波幅比率）
        /// </summary>
        public decimal RealLeverageRate { get { return m_RealLeverageRate; } set { m_RealLeverageRate = value; } }
        /// <summary>
        /// 引伸波幅比率
        /// </summary>
        public decimal Delta { get { return m_Delta; } set { m_Delta = value; } }
        /// <summary>
        /// 换 股 比率
        /// </summary>
        public decimal EntitlementRatio { get { return m_EntitlementRatio; } set { m_EntitlementRatio = value; } }
        /// <summary>
        /// 回收价(行使价)
        /// </summary>
        public decimal CallPrice { get { return m_CallPrice; } set { m_CallPrice = value; } }
        /// <summary>
        /// 距收回价
        /// </summary>
        public decimal ToCallPrice { get { return m_ToCallPrice; } set { m_ToCallPrice = value; } }
        /// <summary>
        /// 打和点数
        /// </summary>
        public decimal BreakevenPoint { get { return m_BreakevenPoint; } set { m_BreakevenPoint = value; } }
        /// <summary>
        /// 等值价格
        /// </summary>
        public decimal EquivalenceRatio { get { return m_EquivalenceRatio; } set { m_EquivalenceRatio = value; } }
        /// <summary>
        /// 溢价比例
        /// </summary>
        public decimal PremiumRate { get { return m_PremiumRate; } set { m_PremiumRate = value; } }
        /// <summary>
        /// 理论平盘价(在<见正股开盘前>格式中使用)
        /// </summary>
        public decimal Iep { get;  set; }
        /// <summary>
        /// 理论平盘量(在<见正股开盘前>格式中使用)
        /// </summary>
        public int Iev { get; set; }
        /// <summary>
        /// 隐含波幅(订房文亦称隐波率%)
        /// </summary>
        public decimal ImpliedVolatility{ get { return m_ImpliedVolatility; } set { m_ImpliedVolatility = value; } }
        /// <summary>
        /// 行使价
        /// </summary>
        public decimal ExercisePrice { get { return m_ExercisePrice; } set { m_ExercisePrice = value; } }
        /// <summary>
        /// 行使方式
        /// </summary>
        public ExerciseWay ExerciseWay { get { return m_ExerciseWay; } set { m_ExerciseWay = value; } }
        /// <summary>
        /// 上市量
        /// </summary>
        public int OutstandingQuantity { get { return m_OutstandingQuantity; } set { m_OutstandingQuantity = value; } }
        /// <summary>
        /// 上市量
        /// </summary>
        public Int64 TotalQuantity { get { return m_TotalShares; } set { m_TotalShares = value; } }
        /// <summary>
        /// 上市市值
        /// </summary>
        public decimal TotalAmount
        {
            // Uses the m_TotalShares store that TotalQuantity writes. For example, 5,000,000 units
            // at a Last of 0.25 give 1,250,000, and the previous close is used when Last is 0.
            get
            {
                if (Last != 0)
                    return m_TotalShares * Last;
                else
                    return m_TotalShares * Preclose;
            }
        }
        /// <summary>
        /// 交易所发行量占上市量的百分比 
        /// </summary>
        public decimal OutRate { get { return m_OutRate; } set { m_OutRate = value; } }
        /// <summary>
        /// 发行商ID
        /// </summary>
        public string Issuer { get { return m_Issuer; } set { m_Issuer = value; } }
        /// <summary>
        /// 发行商名称
        /// </summary>
        public string IssuerName { get; set; }

        /// <summary>
        /// 衍生品类型
        /// </summary>
        public WarrantsType WarrantsType { get { return m_Type; } set { m_Type = value; } }
        /// <summary>
        /// 方向
        /// </summary>
        public WarrantsDirection Direction { get { return m_Direction; } set { m_Direction = value; } }
        /// <summary>
        /// 界内界外牛熊
        /// </summary>
        public CbbcType CbbcType { get { return m_CbbcType; } set { m_CbbcType = value; } }
        /// <summary>
        /// 本质
        /// </summary>
        public WarrantsNature Nature { get { return m_Nature; } set { m_Nature = value; } }

        /// <summary>
        /// 轮买入总量
        /// </summary>
        public int OutBidVolume { get { return m_OutBidVolume; } set { m_OutBidVolume = value; } }
        /// <summary>
        /// 轮卖出总量
        /// </summary>
        public int OutAskVolume { get { return m_OutAskVolume; } set { m_OutAskVolume = value; } }

        /// <summary>
        /// 轮买入均值
        /// </summary>
        public decimal OutBidAverage { get { return m_OutBidAverage; } set { m_OutBidAverage = value; } }
        /// <summary>
        /// 轮卖出均值
        /// </summary>
        public decimal OutAskAverage { get { return m_OutAskAverage; } set { m_OutAskAverage = value; } }

        /// <summary>
        /// 到期日
        /// </summary>
        public DateTime MaturityDate { get { return m_MaturityDate; } set { m_MaturityDate = value; } }
        /// <summary>
        /// 剩余到期日
        /// </summary>
        public int MaturityDays { get { return m_MaturityDays; } set { m_MaturityDays = value; } }
        /// <summary>
        /// 最后买卖日
        /// </summary>
        public DateTime LastTradeDate { get { return m_LastTradeDate; } set { m_LastTradeDate = value; } }
        #endregion
        #endregion

        #region 行情:经纪，实时，报价
        /// <summary>
        /// 品名类型
        /// </summary>
        private QuoteCategory m_Category;

        /// <summary>
        /// Set by both constructors and never changed afterwards. CalcWarrantQuote branches on it.
        /// </summary>
        public QuoteCategory Category { get { return m_Category; } }
        /// <summary>
        /// 此品名组信息
        /// </summary>
        private GoodsGroupConfig m_Config;

        /// <summary>
        /// Null until SetGoodsGroupInfo is called.
        /// </summary>
        public GoodsGroupConfig Config { get { return m_Config; } }
        /// <summary>
        /// Starts with no depth lists, hasVolume false and m_Time at DateTime.MinValue, so the
        /// first UpdateLastTik always takes the overwrite branch.
        /// </summary>
        public QuoteGoods(string exchangeCode, string goodsCode, QuoteCategory category)
            : base(exchangeCode, goodsCode)
        {
            this.m_Category = category;

        }
        /// <summary>
        /// Copies only the descriptive fields listed below from the given goods. No quote values
        /// are carried over, and the category comes from the argument.
        /// </summary>
        public QuoteGoods(Goods goods, QuoteCategory category)
            : base(goods.ExchangeCode, goods.GoodsCode)
        {
            this.Name = goods.Name;
            this.CompanyCode = goods.CompanyCode;
            this.Sort = goods.Sort;
            this.Sort2 = goods.Sort2;
            this.SectorCode = goods.SectorCode;
            this.DecimalPlaces = goods.DecimalPlaces;
            this.MinimumFluctuation = goods.MinimumFluctuation;
            this.LotSize = goods.LotSize;
            this.PriceUnit = goods.PriceUnit;
            this.PriceCurrency = goods.PriceCurrency;
            this.RelevanceCode = goods.RelevanceCode;
            this.ListingDate = goods.ListingDate;
            this.ListingStatus = goods.ListingStatus;
            this.m_Category = category;
        }

        /// <summary>
        /// A new previous close changes both ratios, since CalculateChange and CalculateAmplitude
        /// both read m_Preclose.
        /// </summary>
        private void OnPrecloseChanged()
        {
            CalcChange();
            CalcAmplitude();
        }
        /// <summary>
        /// 计算涨跌幅
        /// </summary>
        private void CalcChangeRate()
        {
            // CalculateChangeRate reads m_Change, so this must run after m_Change is updated,
            // which is why only CalcChange calls it.
            m_Percent = CalculateChangeRate();
        }
        /// <summary>
        /// 计算涨跌
        /// </summary>
        private void CalcChange()
        {
            // Change and ChangeRate are always refreshed together, so they never disagree.
            m_Change = CalculateChange();

            CalcChangeRate();
        }

        /// <summary>
        /// 计算振幅
        /// </summary>
        private void CalcAmplitude()
        {
            m_Amplitude = CalculateAmplitude();
        }
        #region protected
        /// <summary>
        /// 计算振幅
        /// </summary>
        /// <returns></returns>
        protected virtual decimal CalculateAmplitude()
        {
            // Worked example: High 10.8, Low 10.2 and Preclose 10 give (0.6 / 10) × 100 = 6. Any
            // of the three being zero gives 0.
            if (!m_High.Equals(0m) && //最高价
                !m_Low.Equals(0m) && //最低价
                !m_Preclose.Equals(0m))  //昨收价
            {
                return (m_High - m_Low) / m_Preclose * 100;
            }
            return 0;
        }
        /// <summary>
        /// 计算涨跌
        /// </summary>
        /// <returns></returns>
        protected virtual decimal CalculateChange()
        {
            // Worked example: Last 10.5 against Preclose 10 gives 0.5. A non-positive value on
            // either side gives 0.
            if (m_Last <= 0)
                return 0;
            if (m_Preclose <= 0)
                return 0;
            return (m_Last - m_Preclose);
        }
        /// <summary>
        /// 计算涨跌幅
        /// </summary>
        /// <returns></returns>
        protected virtual decimal CalculateChangeRate()
        {
            // A zero Preclose gives 0. Otherwise, for example, 0.5 / 10 × 100 = 5.
            if (m_Preclose == 0)
                return 0;

            return m_Change / m_Preclose * 100;
        }
        #endregion
        /// <summary>
        /// 设置品名组信息
        /// </summary>
        /// <param name="config"></param>
        public void SetGoodsGroupInfo(GoodsGroupConfig config)
        {
            // The volume flag is taken from the config; the config must be non-null.
            this.hasVolume = config.HasVolume;
            this.m_Config = config;
        }
        /// <summary>
        /// 设置品名组信息
        /// </summary>
        /// <param name="config"></param>
        public void SetGoodsGroupInfo(GoodsGroupConfig config, bool isVolume)
        {
            // Same as the other overload, but the caller supplies the volume flag instead of
            // reading it from the config.
            this.hasVolume = isVolume;
            this.m_Config = config;
        }
        /// <summary>
        /// 更新TIK行情
        /// </summary>
        /// <param name="tik"></param>
        public void UpdateTikQuote(TikQuote tik)
        {
            // Ticks for another instrument are ignored silently.
            if (tik.Goods.Id == this.Id)
            {
                Dictionary<QuoteTikPart, object> tikValue = tik.TikValue;
                // Prices are applied first, then volumes and depth, then the order imbalance. Last
                // may fire OnLastChanged during this pass, before volume fields are applied, which
                // is why it is called again below.
                UpdateTikQuote(tikValue);
                if (hasVolume)
                {
                    UpdateHasVolumeTikQuote(tikValue);
                    // Poor must precede Ratio, since the ratio is computed from the freshly
                    // updated imbalance.
                    CalcCommissionedPoor();
                    CalcCommissionedRatio();
                }
                // This overrides any Average the tick carried. For example, a turnover of
                // 1,052,000 over 100,000 units gives 10.52, rounded to DecimalPlaces. Without
                // totals, an existing average of 10 and a Last of 10.4 give 10.2.
                if (m_TotalTurnover > 0 && m_TotalVolume > 0)
                    m_Average = decimal.Round(m_TotalTurnover / m_TotalVolume, this.DecimalPlaces);
                else if (m_Average > 0)
                    m_Average = (m_Average + m_Last) / 2;
                else
                    m_Average = m_Last;
                // This runs every tick, even when Last did not change, so TurnoverRate and the
                // other ratios pick up the new TotalVolume. It still returns early when Last is
                // not positive.
                OnLastChanged();
                m_Time = tik.Time;
                m_LocalTime = tik.LocalTime;

                // The tick's Goods is replaced by this instance, so later consumers of the tick
                // see the updated quote object.
                tik.Goods = this;
            }
        }
        /// <summary>
        /// 基础行情
        /// </summary>
        /// <param name="tikValue"></param>
        private void UpdateTikQuote(Dictionary<QuoteTikPart, object> tikValue)
        {
            // Each value is unboxed, so a boxed value must be exactly decimal. Anything else
            // throws InvalidCastException, and this loop has no handler. Entries are applied in
            // dictionary enumeration order.
            foreach (KeyValuePair<QuoteTikPart, object> data in tikValue)
            {
                switch (data.Key)
                {
                    case QuoteTikPart.Ask:
                        // The border and colour flags are set on every Ask tick, even when the
                        // price is unchanged. Nothing in this class resets them.
                        m_Ask = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        IsNeedBorderAsk = true;
                        IsNeedQuoteSkipColorAsk = true;
                        if (m_AskList != null && m_AskList.Count > 0)
                        {
                            // Level 0 of the ask list mirrors the best ask, so the two never
                            // diverge after a tick.
                            m_AskList[0].Price = m_Ask;
                        }
                        break;
                    case QuoteTikPart.Ask2:
                        // Deeper levels are patched only if the list already has that many
                        // entries. Otherwise the price is dropped.
                        if (m_AskList != null && m_AskList.Count > 1)
                        {
                            m_AskList[1].Price = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        }
                        break;
                    case QuoteTikPart.Ask3:
                        if (m_AskList != null && m_AskList.Count > 2)
                        {
                            m_AskList[2].Price = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        }
                        break;
                    case QuoteTikPart.Ask4:
                        if (m_AskList != null && m_AskList.Count > 3)
                        {
                            m_AskList[3].Price = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        }
                        break;
                    case QuoteTikPart.Ask5:
                        if (m_AskList != null && m_AskList.Count > 4)
                        {
                            m_AskList[4].Price = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        }
                        break;
                    case QuoteTikPart.Average:
                        // This value is stored but later replaced by the average that
                        // UpdateTikQuote(TikQuote) computes after this pass.
                        m_Average = (decimal)data.Value;
                        break;
                    case QuoteTikPart.Bid:
                        // The best bid is handled like the best ask, and level 0 of the bid list
                        // mirrors it.
                        m_Bid = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        IsNeedBorderBid = true;
                        IsNeedQuoteSkipColorBid = true;
                        if (m_BidList != null && m_BidList.Count > 0)
                        {
                            m_BidList[0].Price = m_Bid;
                        }
                        break;
                    case QuoteTikPart.Bid2:
                        if (m_BidList != null && m_BidList.Count > 1)
                        {
                            m_BidList[1].Price = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        }
                        break;
                    case QuoteTikPart.Bid3:
                        if (m_BidList != null && m_BidList.Count > 2)
                        {
                            m_BidList[2].Price = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        }
                        break;
                    case QuoteTikPart.Bid4:
                        if (m_BidList != null && m_BidList.Count > 3)
                        {
                            m_BidList[3].Price = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        }
                        break;
                    case QuoteTikPart.Bid5:
                        if (m_BidList != null && m_BidList.Count > 4)
                        {
                            m_BidList[4].Price = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        }
                        break;
                    case QuoteTikPart.High:
                        // Goes through the setter so that Amplitude is recomputed, and then raises
                        // YearHigh when today's high exceeds it.
                        this.High = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        if (this.High > 0 && this.High > this.YearHigh)
                        {
                            this.YearHigh = this.High;
                        }
                        break;
                    case QuoteTikPart.Last:
                        // Through the setter, a changed price runs OnLastChanged immediately,
                        // before entries later in this loop such as Preclose. The caller's second
                        // OnLastChanged call makes the final figures consistent.
                        this.Last = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        IsNeedBorderLast = true;
                        IsNeedQuoteSkipColorLast = true;
                        break;
                    case QuoteTikPart.Low:
                        this.Low = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        // YearLow is lowered only when today's low is strictly below it. While
                        // YearLow is 0, no positive Low passes this test.
                        if (this.Low > 0 && this.Low < this.YearLow)
                        {
                            this.YearLow = this.Low;
                        }
                        break;
                    case QuoteTikPart.Open:
                        this.Open = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        break;
                    case QuoteTikPart.Preclose:
                        // A non-positive previous close in the tick is ignored by the setter.
                        this.Preclose = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        break;
                    case QuoteTikPart.NegativeClosingPrice:
                        // The NegativeClosingPrice part is stored as Iep.
                        Iep = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        break;
                    case QuoteTikPart.MaxFloor:
                        // MaxFloor maps to LimitHigh and Floor maps to LimitLow, both rounded like
                        // the other prices.
                        LimitHigh = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        break;
                    case QuoteTikPart.Floor:
                        LimitLow = decimal.Round((decimal)data.Value, this.DecimalPlaces);
                        break;
                }
            }
        }
        /// <summary>
        /// 成交量行情
        /// </summary>
        /// <returns></returns>
        private void UpdateHasVolumeTikQuote(Dictionary<QuoteTikPart, object> tikValue)
        {
            // Any exception logs every entry of the tick. Values applied before the failure stay
            // in place, while the depth totals and the Volume derivation at the end are skipped.
            try
            {
                // The total before this tick is kept so that the traded volume can be derived from
                // its increase when no explicit Volume is sent.
                Int64 totalVolumeOld = m_TotalVolume;

                foreach (KeyValuePair<QuoteTikPart, object> data in tikValue)
                {
                    switch (data.Key)
                    {
                        case QuoteTikPart.NegativeClosingShares://- 理论平盘量(在<见正股开盘前>格式中使用)
                            // Integer parts are unboxed with (int), so the boxed value must be
                            // exactly int or the catch block handles it.
                            Iev = (int)data.Value;
                            break;          

                        case QuoteTikPart.Ask1Dsity://卖盘人数
                            if (m_AskList != null && m_AskList.Count > 0)
                            {
                                m_AskList[0].Order = (int)data.Value;
                            }
                            break;

                        case QuoteTikPart.Ask2Dsity:
                            if (m_AskList != null && m_AskList.Count > 1)
                            {
                                m_AskList[1].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Ask3Dsity:
                            if (m_AskList != null && m_AskList.Count > 2)
                            {
                                m_AskList[2].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Ask4Dsity:
                            if (m_AskList != null && m_AskList.Count > 3)
                            {
                                m_AskList[3].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Ask5Dsity:
                            if (m_AskList != null && m_AskList.Count > 4)
                            {
                                m_AskList[4].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Ask1Volume://卖盘量
                            // The level-1 ask volume also sets AskVolume, and level 0 of the list
                            // mirrors it.
                            m_AskVolume = (int)data.Value;
                            if (m_AskList != null && m_AskList.Count > 0)
                            {
                                m_AskList[0].Volume = m_AskVolume;
                            }
                            break;
                        case QuoteTikPart.Ask2Volume:
                            if (m_AskList != null && m_AskList.Count > 1)
                            {
                                m_AskList[1].Volume = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Ask3Volume:
                            if (m_AskList != null && m_AskList.Count > 2)
                            {
                                m_AskList[2].Volume = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Ask4Volume:
                            if (m_AskList != null && m_AskList.Count > 3)
                            {
                                m_AskList[3].Volume = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Ask5Volume:
                            if (m_AskList != null && m_AskList.Count > 4)
                            {
                                m_AskList[4].Volume = (int)data.Value;
                            }
                            break;

                        case QuoteTikPart.Bid1Dsity://买盘人数
                            if (m_BidList != null && m_BidList.Count > 0)
                            {
                                m_BidList[0].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Bid2Dsity:
                            if (m_BidList != null && m_BidList.Count > 1)
                            {
                                m_BidList[1].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Bid3Dsity:
                            if (m_BidList != null && m_BidList.Count > 2)
                            {
                                m_BidList[2].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Bid4Dsity:
                            if (m_BidList != null && m_BidList.Count > 3)
                            {
                                m_BidList[3].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Bid5Dsity:
                            if (m_BidList != null && m_BidList.Count > 4)
                            {
                                m_BidList[4].Order = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Bid1Volume://买盘量
                            // The level-1 bid volume also sets BidVolume, and level 0 of the list
                            // mirrors it.
                            m_BidVolume = (int)data.Value;

                            if (m_BidList != null && m_BidList.Count > 0)
                            {
                                m_BidList[0].Volume = m_BidVolume;
                            }
                            break;
                        case QuoteTikPart.Bid2Volume:
                            if (m_BidList != null && m_BidList.Count > 1)
                            {
                                m_BidList[1].Volume = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Bid3Volume:
                            if (m_BidList != null && m_BidList.Count > 2)
                            {
                                m_BidList[2].Volume = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Bid4Volume:
                            if (m_BidList != null && m_BidList.Count > 3)
                            {
                                m_BidList[3].Volume = (int)data.Value;
                            }
                            break;
                        case QuoteTikPart.Bid5Volume:
                            if (m_BidList != null && m_BidList.Count > 4)
                            {
                                m_BidList[4].Volume = (int)data.Value;
                            }
                            break;

                        case QuoteTikPart.TotalTurnover://总额
                            this.TotalTurnover = (decimal)data.Value;
                            break;

                        case QuoteTikPart.TotalVolume://总量
                            // TotalVolume must arrive boxed as Int64; a boxed int would fail the
                            // unboxing.
                            this.TotalVolume = (Int64)data.Value;
                            break;

                        case QuoteTikPart.OpenInterest://未平仓合约
                            // Goes through the setter, so non-positive values are ignored and a
                            // change refreshes InterestIncremental.
                            this.OpenInterest = (Int64)data.Value;
                            break;
                        case QuoteTikPart.BidOrderQueue:
                            // An empty queue keeps the previous rank. A non-empty queue replaces
                            // it with RankParse's result, which can be null.
                            if (!string.IsNullOrEmpty(data.Value.ToString()))
                            {
                                m_BidOrderRank = RankParse(data.Value.ToString(), '-');
                            }
                            break;
                        case QuoteTikPart.AskOrderQueue:
                            if (!string.IsNullOrEmpty(data.Value.ToString()))
                            {
                                m_AskOrderRank = RankParse(data.Value.ToString(), '+');
                            }
                            break;
                        // These parts belong to the price pass or are ignored here. Listing them
                        // keeps them out of this pass explicitly.
                        case QuoteTikPart.Ask:
                        case QuoteTikPart.Ask2:
                        case QuoteTikPart.Ask3:
                        case QuoteTikPart.Ask4:
                        case QuoteTikPart.Ask5:
                        case QuoteTikPart.Amount://3470 浮动回报 float
                        case QuoteTikPart.LimitMonthVola: // 3430 波幅限月均值 float
                        case QuoteTikPart.Volatility: // 波幅
                        case QuoteTikPart.Iep: //理论平盘价(在<见正股开盘前>格式中使用)
                        case QuoteTikPart.Iev:

                            break;
                        default:
                            break;
                    }
                }
                if (m_BidList != null)
                {
                    // Totals are recomputed after the per-level volume patches, so that the
                    // caller's CalcCommissionedPoor works from current depth.
                    m_BidList.CalcTotalVolume();
                }
                if (m_AskList != null)
                {
                    m_AskList.CalcTotalVolume();
                }

                // An explicit Volume wins. Otherwise a rise in the total is used: for example,
                // 1,000,000 rising to 1,002,500 gives 2,500. An unchanged or lower total leaves
                // Volume as it was.
                if (tikValue.ContainsKey(QuoteTikPart.Volume))
                {
                    this.Volume = (int)tikValue[QuoteTikPart.Volume];
                }
                else if (totalVolumeOld < this.TotalVolume)
                {
                    this.Volume = (int)(this.TotalVolume - totalVolumeOld);
                }
            }
            catch (Exception)
            {
                foreach (KeyValuePair<QuoteTikPart, object> data in tikValue)
                {
                    // Logs each key and value of the failed tick. The exception itself is not
                    // rethrown.
                    Diagnostics.AddinConsole.FileLog.Write("无效转换：" + data.Key.ToString() + ":" + data.Value.ToString());
                }
            }
        }

        public void UpdateLastTik(LastTikQuote tik)
        {
            // The snapshot is applied only when Equals(tik.Goods) holds; otherwise it is ignored.
            if (Equals(tik.Goods))
            {
                // A snapshot at least as new as the current quote overwrites everything. An older
                // one fills in only the values still at zero. Both branches read AskList[0] and
                // BidList[0], so the snapshot must carry at least one level per side.
                if (m_Time <= tik.Time)
                {
                    this.m_Open = decimal.Round(tik.Open, this.DecimalPlaces);
                    this.m_Ask = decimal.Round(tik.AskList[0].Price, this.DecimalPlaces);
                    // The snapshot's list objects become this quote's depth, so later tick patches
                    // change the same objects the snapshot holds.
                    this.m_AskList = tik.AskList;
                    this.m_AskVolume = tik.AskList[0].Volume;
                    this.m_Bid = decimal.Round(tik.BidList[0].Price, this.DecimalPlaces);
                    this.m_BidList = tik.BidList;
                    this.m_BidVolume = tik.BidList[0].Volume;
                    // These use the lists' TotalVolume as the snapshot supplied it;
                    // CalcTotalVolume is not called here.
                    CalcCommissionedPoor();
                    CalcCommissionedRatio();
                    // High and Low bypass their setters. Amplitude is recomputed only if the
                    // Preclose assignment below actually changes Preclose.
                    this.m_High = decimal.Round(tik.High, this.DecimalPlaces);
                    this.Iep = tik.Iep;
                    this.Iev = tik.Iev;
                    this.m_Low = decimal.Round(tik.Low, this.DecimalPlaces);
                    this.m_Open = decimal.Round(tik.Open, this.DecimalPlaces);
                    this.m_OpenInterest = tik.OpenInterest;
                    this.m_OutsideVolume = tik.OutsideVolume;
                    this.m_InsideVolume = tik.InsideVolume;
                    this.m_TotalTurnover = tik.TotalTurnover;
                    this.m_TotalVolume = tik.TotalVolume;
                    // Turnover is derived from the snapshot's last trade. For example, 10.5 × 200
                    // gives 2,100.
                    this.m_Turnover = tik.Last * tik.Volume;
                    this.m_Volume = tik.Volume;
                    this.Settle = tik.Settel;
                    this.Presettle = tik.Presettel;
                    // PreOpenInterest is set after m_OpenInterest was written directly, so its
                    // setter computes the increment from the new interest. The OpenInterest setter
                    // on the next line then sees an equal value and does nothing.
                    this.PreOpenInterest = tik.PreOpenInterest;
                    this.OpenInterest = tik.OpenInterest;
                    // The average is recomputed from the totals when both are positive; otherwise
                    // the snapshot's own average is used.
                    if (m_TotalTurnover > 0 && m_TotalVolume > 0)
                        m_Average = decimal.Round(m_TotalTurnover / m_TotalVolume, this.DecimalPlaces);
                    else
                        m_Average = tik.Average;
                    // Preclose is set before Last, so the CalcChange that the Last setter triggers
                    // measures against the new previous close.
                    this.Preclose = decimal.Round(tik.Preclose, this.DecimalPlaces);
                    this.Last = decimal.Round(tik.Last, this.DecimalPlaces);
                    this.m_Time = tik.Time;
                    this.m_LocalTime = tik.LocalTime;
                    // A snapshot time of DateTime.MinValue clears the best prices and Last. Last =
                    // 0 stores zero, and OnLastChanged returns early, leaving derived values as
                    // they were.
                    if (m_Time.Equals(DateTime.MinValue))
                    {
                        m_Ask = 0;
                        m_Bid = 0;
                        Last = 0;
                    }
                    tik.Goods = this;
                }
                else
                {
                    // The older snapshot still overwrites Open, High, Low, both lists, Iep, Iev,
                    // open interest and inside/outside volume. Only the best prices, volumes,
                    // turnover and Last are protected when already non-zero.
                    this.m_Open = decimal.Round(tik.Open, this.DecimalPlaces);
                    if (this.m_Ask == 0)
                    {
                        this.m_Ask = decimal.Round(tik.AskList[0].Price, this.DecimalPlaces);
                    }
                    this.m_AskList = tik.AskList;
                    if (this.m_AskVolume == 0)
                    {
                        this.m_AskVolume = tik.AskList[0].Volume;
                    }
                    if (this.m_Bid == 0)
                    {
                        this.m_Bid = decimal.Round(tik.BidList[0].Price, this.DecimalPlaces);
                    }
                    this.m_BidList = tik.BidList;
                    if (this.m_BidVolume == 0)
                    {
                        this.m_BidVolume = tik.BidList[0].Volume;
                    }
                    CalcCommissionedPoor();
                    CalcCommissionedRatio();
                    this.m_High = decimal.Round(tik.High, this.DecimalPlaces);
                    this.Iep = tik.Iep;
                    this.Iev = tik.Iev;
                    this.m_Low = decimal.Round(tik.Low, this.DecimalPlaces);
                    this.m_Open = decimal.Round(tik.Open, this.DecimalPlaces);
                    this.m_OpenInterest = tik.OpenInterest;
                    this.m_OutsideVolume = tik.OutsideVolume;
                    this.m_InsideVolume = tik.InsideVolume;
                    // Totals from the older snapshot fill in only when none have arrived from live
                    // ticks.
                    if (this.m_TotalTurnover == 0)
                    {
                        this.m_TotalTurnover = tik.TotalTurnover;
                    }
                    if (this.m_TotalVolume == 0)
                    {
                        this.m_TotalVolume = tik.TotalVolume;
                    }
                    if (this.m_Turnover == 0)
                    {
                        this.m_Turnover = tik.Last * tik.Volume;
                    }
                    if (this.m_Volume == 0)
                    {
                        this.m_Volume = tik.Volume;
                    }

                    this.Settle = tik.Settel;
                    this.Presettle = tik.Presettel;
                    this.PreOpenInterest = tik.PreOpenInterest;
                    this.OpenInterest = tik.OpenInterest;
                    if (m_TotalTurnover > 0 && m_TotalVolume > 0)
                        m_Average = decimal.Round(m_TotalTurnover / m_TotalVolume, this.DecimalPlaces);
                    else
                        m_Average = tik.Average;
                    this.Preclose = decimal.Round(tik.Preclose, this.DecimalPlaces);
                    // An older snapshot sets Last only when no trade price is known yet.
                    if (this.m_Last == 0)
                    {
                        this.Last = decimal.Round(tik.Last, this.DecimalPlaces);
                    }
                    // The time is taken from the snapshot even in this older-snapshot branch, so
                    // m_Time can move backwards here.
                    this.m_Time = tik.Time;
                    this.m_LocalTime = tik.LocalTime;
                    if (m_Time.Equals(DateTime.MinValue))
                    {
                        m_Ask = 0;
                        m_Bid = 0;
                        Last = 0;
                    }
                    tik.Goods = this;
                }
            }
        }
        /// <summary>
        /// 更新委比率
        /// </summary>
        private void CalcCommissionedRatio()
        {
            // Worked example: a bid depth of 3,000 and an ask depth of 1,000 give a poor of 2,000
            // over a combined 4,000, which is 50. The result is positive when bids dominate. A
            // combined total of zero leaves the previous ratio.
            if (m_AskList != null && m_BidList != null)
            {
                decimal z = m_AskList.TotalVolume + m_BidList.TotalVolume;
                if (z > 0)
                    m_CommissionedRatio = m_CommissionedPoor * 1 / z * 100;
            }
        }
        /// <summary>
        /// 委差（>0：买盘多，<0：卖盘多）
        /// </summary>
        private void CalcCommissionedPoor()
        {
            if (m_AskList != null && m_BidList != null)
            {
                // Requires both lists; before any snapshot, the previous value stays.
                m_CommissionedPoor = m_BidList.TotalVolume - m_AskList.TotalVolume;
            }
        }
        /// <summary>
        /// 清空
        /// </summary>
        public virtual void QuoteClear()
        {
            // Resets the quote for a new session but keeps the previous-session figures that feed
            // ratios, such as Preclose, the year range and the share data.
            this.m_Open = 0;
            this.m_Ask = 0;
            if (m_AskList != null)
                m_AskList.Clear();
            this.m_AskVolume = 0;
            this.m_Bid = 0;
            if (m_BidList != null)
                m_BidList.Clear();
            this.m_BidVolume = 0;

            // High and Low are zeroed before Preclose is rolled forward, so the amplitude
            // recomputed by the Preclose setter comes out 0.
            this.m_Low = 0;
            this.m_High = 0;
            this.m_InsideVolume = 0;
            this.m_OutsideVolume = 0;
            this.m_Open = 0;
            this.m_OpenInterest = 0;
            if (this.m_Last != 0)
            {
                // m_Last still holds the old price while the setter runs, so Change becomes 0. For
                // example, a Last of 10.5 becomes Preclose 10.5 with Change, ChangeRate and
                // Amplitude all 0. A negative Last is not accepted by the setter, but it is still
                // cleared.
                Preclose = this.m_Last;
                this.m_Last = 0;
            }
            // Resetting the time to MinValue means the next UpdateLastTik snapshot, of any time,
            // takes the overwrite branch.
            this.m_Time = System.DateTime.MinValue;
            this.m_TotalTurnover = 0;
            this.m_TotalVolume = 0;
            this.m_Turnover = 0;
            this.m_Volume = 0;
            m_LocalTime = System.DateTime.MinValue;
            // The order imbalance is recomputed from whatever totals the cleared lists report.
            // Without lists, the previous values remain.
            CalcCommissionedPoor();
            CalcCommissionedRatio();
        }
        #endregion
    }
}
