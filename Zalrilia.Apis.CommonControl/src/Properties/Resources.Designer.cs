namespace Zalrilia.Apis.CommonControl.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zalrilia.Apis.CommonControl.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CbbcType_NCard {
            get {
                return ResourceManager.GetString("CbbcType_NCard", resourceCulture);
            }
        }
        
        internal static string CbbcType_RCard {
            get {
                return ResourceManager.GetString("CbbcType_RCard", resourceCulture);
            }
        }
        
        internal static string FinancialState_Quarter1 {
            get {
                return ResourceManager.GetString("FinancialState_Quarter1", resourceCulture);
            }
        }
        
        internal static string FinancialState_Quarter2 {
            get {
                return ResourceManager.GetString("FinancialState_Quarter2", resourceCulture);
            }
        }
        
        internal static string FinancialState_Quarter3 {
            get {
                return ResourceManager.GetString("FinancialState_Quarter3", resourceCulture);
            }
        }
        
        internal static string FinancialState_Quarter4 {
            get {
                return ResourceManager.GetString("FinancialState_Quarter4", resourceCulture);
            }
        }
        
        internal static string FinancialState_Year {
            get {
                return ResourceManager.GetString("FinancialState_Year", resourceCulture);
            }
        }
        
        internal static string FuturesNature_AskClose {
            get {
                return ResourceManager.GetString("FuturesNature_AskClose", resourceCulture);
            }
        }
        
        internal static string FuturesNature_AskMove {
            get {
                return ResourceManager.GetString("FuturesNature_AskMove", resourceCulture);
            }
        }
        
        internal static string FuturesNature_AskOpen {
            get {
                return ResourceManager.GetString("FuturesNature_AskOpen", resourceCulture);
            }
        }
        
        internal static string FuturesNature_BidClose {
            get {
                return ResourceManager.GetString("FuturesNature_BidClose", resourceCulture);
            }
        }
        
        internal static string FuturesNature_BidMove {
            get {
                return ResourceManager.GetString("FuturesNature_BidMove", resourceCulture);
            }
        }
        
        internal static string FuturesNature_BidOpen {
            get {
                return ResourceManager.GetString("FuturesNature_BidOpen", resourceCulture);
            }
        }
        
        internal static string FuturesNature_Close {
            get {
                return ResourceManager.GetString("FuturesNature_Close", resourceCulture);
            }
        }
        
        internal static string FuturesNature_Open {
            get {
                return ResourceManager.GetString("FuturesNature_Open", resourceCulture);
            }
        }
        
        internal static string GoodsField_Amplitude {
            get {
                return ResourceManager.GetString("GoodsField_Amplitude", resourceCulture);
            }
        }
        
        internal static string GoodsField_Ask {
            get {
                return ResourceManager.GetString("GoodsField_Ask", resourceCulture);
            }
        }
        
        internal static string GoodsField_AskVolume {
            get {
                return ResourceManager.GetString("GoodsField_AskVolume", resourceCulture);
            }
        }
        
        internal static string GoodsField_Average {
            get {
                return ResourceManager.GetString("GoodsField_Average", resourceCulture);
            }
        }
        
        internal static string GoodsField_Bid {
            get {
                return ResourceManager.GetString("GoodsField_Bid", resourceCulture);
            }
        }
        
        internal static string GoodsField_BidVolume {
            get {
                return ResourceManager.GetString("GoodsField_BidVolume", resourceCulture);
            }
        }
        
        internal static string GoodsField_CallPrice {
            get {
                return ResourceManager.GetString("GoodsField_CallPrice", resourceCulture);
            }
        }
        
        internal static string GoodsField_CbbcType {
            get {
                return ResourceManager.GetString("GoodsField_CbbcType", resourceCulture);
            }
        }
        
        internal static string GoodsField_Change {
            get {
                return ResourceManager.GetString("GoodsField_Change", resourceCulture);
            }
        }
        
        internal static string GoodsField_ChangeRate {
            get {
                return ResourceManager.GetString("GoodsField_ChangeRate", resourceCulture);
            }
        }
        
        internal static string GoodsField_CommissionedPoor {
            get {
                return ResourceManager.GetString("GoodsField_CommissionedPoor", resourceCulture);
            }
        }
        
        internal static string GoodsField_CommissionedRatio {
            get {
                return ResourceManager.GetString("GoodsField_CommissionedRatio", resourceCulture);
            }
        }
        
        internal static string GoodsField_Delta {
            get {
                return ResourceManager.GetString("GoodsField_Delta", resourceCulture);
            }
        }
        
        internal static string GoodsField_EntitlementRatio {
            get {
                return ResourceManager.GetString("GoodsField_EntitlementRatio", resourceCulture);
            }
        }
        
        internal static string GoodsField_EquivalenceRatio {
            get {
                return ResourceManager.GetString("GoodsField_EquivalenceRatio", resourceCulture);
            }
        }
        
        internal static string GoodsField_ExchangeCode {
            get {
                return ResourceManager.GetString("GoodsField_ExchangeCode", resourceCulture);
            }
        }
        
        internal static string GoodsField_ExercisePrice {
            get {
                return ResourceManager.GetString("GoodsField_ExercisePrice", resourceCulture);
            }
        }
        
        internal static string GoodsField_High {
            get {
                return ResourceManager.GetString("GoodsField_High", resourceCulture);
            }
        }
        
        internal static string GoodsField_ImpliedVolatility {
            get {
                return ResourceManager.GetString("GoodsField_ImpliedVolatility", resourceCulture);
            }
        }
        
        internal static string GoodsField_InsideVolume {
            get {
                return ResourceManager.GetString("GoodsField_InsideVolume", resourceCulture);
            }
        }
        
        internal static string GoodsField_InterestIncremental {
            get {
                return ResourceManager.GetString("GoodsField_InterestIncremental", resourceCulture);
            }
        }
        
        internal static string GoodsField_Last {
            get {
                return ResourceManager.GetString("GoodsField_Last", resourceCulture);
            }
        }
        
        internal static string GoodsField_LastTradeDate {
            get {
                return ResourceManager.GetString("GoodsField_LastTradeDate", resourceCulture);
            }
        }
        
        internal static string GoodsField_LeverageRate {
            get {
                return ResourceManager.GetString("GoodsField_LeverageRate", resourceCulture);
            }
        }
        
        internal static string GoodsField_ListingDate {
            get {
                return ResourceManager.GetString("GoodsField_ListingDate", resourceCulture);
            }
        }
        
        internal static string GoodsField_LotSize {
            get {
                return ResourceManager.GetString("GoodsField_LotSize", resourceCulture);
            }
        }
        
        internal static string GoodsField_Low {
            get {
                return ResourceManager.GetString("GoodsField_Low", resourceCulture);
            }
        }
        
        internal static string GoodsField_MarketCode {
            get {
                return ResourceManager.GetString("GoodsField_MarketCode", resourceCulture);
            }
        }
        
        internal static string GoodsField_MaturityDate {
            get {
                return ResourceManager.GetString("GoodsField_MaturityDate", resourceCulture);
            }
        }
        
        internal static string GoodsField_Name {
            get {
                return ResourceManager.GetString("GoodsField_Name", resourceCulture);
            }
        }
        
        internal static string GoodsField_NegotiableMarketValue {
            get {
                return ResourceManager.GetString("GoodsField_NegotiableMarketValue", resourceCulture);
            }
        }
        
        internal static string GoodsField_NegotiableShares {
            get {
                return ResourceManager.GetString("GoodsField_NegotiableShares", resourceCulture);
            }
        }
        
        internal static string GoodsField_Open {
            get {
                return ResourceManager.GetString("GoodsField_Open", resourceCulture);
            }
        }
        
        internal static string GoodsField_OpenInterest {
            get {
                return ResourceManager.GetString("GoodsField_OpenInterest", resourceCulture);
            }
        }
        
        internal static string GoodsField_OutRate {
            get {
                return ResourceManager.GetString("GoodsField_OutRate", resourceCulture);
            }
        }
        
        internal static string GoodsField_OutsideVolume {
            get {
                return ResourceManager.GetString("GoodsField_OutsideVolume", resourceCulture);
            }
        }
        
        internal static string GoodsField_PE {
            get {
                return ResourceManager.GetString("GoodsField_PE", resourceCulture);
            }
        }
        
        internal static string GoodsField_Preclose {
            get {
                return ResourceManager.GetString("GoodsField_Preclose", resourceCulture);
            }
        }
        
        internal static string GoodsField_PremiumRate {
            get {
                return ResourceManager.GetString("GoodsField_PremiumRate", resourceCulture);
            }
        }
        
        internal static string GoodsField_PreOpenInterest {
            get {
                return ResourceManager.GetString("GoodsField_PreOpenInterest", resourceCulture);
            }
        }
        
        internal static string GoodsField_Presettle {
            get {
                return ResourceManager.GetString("GoodsField_Presettle", resourceCulture);
            }
        }
        
        internal static string GoodsField_PriceCurrency {
            get {
                return ResourceManager.GetString("GoodsField_PriceCurrency", resourceCulture);
            }
        }
        
        internal static string GoodsField_PriceUnit {
            get {
                return ResourceManager.GetString("GoodsField_PriceUnit", resourceCulture);
            }
        }
        
        internal static string GoodsField_RealLeverageRate {
            get {
                return ResourceManager.GetString("GoodsField_RealLeverageRate", resourceCulture);
            }
        }
        
        internal static string GoodsField_RecoverPrice {
            get {
                return ResourceManager.GetString("GoodsField_RecoverPrice", resourceCulture);
            }
        }
        
        internal static string GoodsField_RecoveryFromLast {
            get {
                return ResourceManager.GetString("GoodsField_RecoveryFromLast", resourceCulture);
            }
        }
        
        internal static string GoodsField_Settle {
            get {
                return ResourceManager.GetString("GoodsField_Settle", resourceCulture);
            }
        }
        
        internal static string GoodsField_Sort {
            get {
                return ResourceManager.GetString("GoodsField_Sort", resourceCulture);
            }
        }
        
        internal static string GoodsField_Sort2 {
            get {
                return ResourceManager.GetString("GoodsField_Sort2", resourceCulture);
            }
        }
        
        internal static string GoodsField_Time {
            get {
                return ResourceManager.GetString("GoodsField_Time", resourceCulture);
            }
        }
        
        internal static string GoodsField_ToCallPrice {
            get {
                return ResourceManager.GetString("GoodsField_ToCallPrice", resourceCulture);
            }
        }
        
        internal static string GoodsField_TotalMarketValue {
            get {
                return ResourceManager.GetString("GoodsField_TotalMarketValue", resourceCulture);
            }
        }
        
        internal static string GoodsField_TotalQuantity {
            get {
                return ResourceManager.GetString("GoodsField_TotalQuantity", resourceCulture);
            }
        }
        
        internal static string GoodsField_TotalShares {
            get {
                return ResourceManager.GetString("GoodsField_TotalShares", resourceCulture);
            }
        }
        
        internal static string GoodsField_TotalTurnover {
            get {
                return ResourceManager.GetString("GoodsField_TotalTurnover", resourceCulture);
            }
        }
        
        internal static string GoodsField_TotalVolume {
            get {
                return ResourceManager.GetString("GoodsField_TotalVolume", resourceCulture);
            }
        }
        
        internal static string GoodsField_Turnover {
            get {
                return ResourceManager.GetString("GoodsField_Turnover", resourceCulture);
            }
        }
        
        internal static string GoodsField_TurnoverRate {
            get {
                return ResourceManager.GetString("GoodsField_TurnoverRate", resourceCulture);
            }
        }
        
        internal static string GoodsField_Volume {
            get {
                return ResourceManager.GetString("GoodsField_Volume", resourceCulture);
            }
        }
        
        internal static string GoodsField_VolumeRatio {
            get {
                return ResourceManager.GetString("GoodsField_VolumeRatio", resourceCulture);
            }
        }
        
        internal static string GoodsField_WarrantsType {
            get {
                return ResourceManager.GetString("GoodsField_WarrantsType", resourceCulture);
            }
        }
        
        internal static string GoodsType_AgriculturalProducts {
            get {
                return ResourceManager.GetString("GoodsType_AgriculturalProducts", resourceCulture);
            }
        }
        
        internal static string GoodsType_AShares {
            get {
                return ResourceManager.GetString("GoodsType_AShares", resourceCulture);
            }
        }
        
        internal static string GoodsType_BearCard {
            get {
                return ResourceManager.GetString("GoodsType_BearCard", resourceCulture);
            }
        }
        
        internal static string GoodsType_BShares {
            get {
                return ResourceManager.GetString("GoodsType_BShares", resourceCulture);
            }
        }
        
        internal static string GoodsType_CattleCard {
            get {
                return ResourceManager.GetString("GoodsType_CattleCard", resourceCulture);
            }
        }
        
        internal static string GoodsType_ClosedFunds {
            get {
                return ResourceManager.GetString("GoodsType_ClosedFunds", resourceCulture);
            }
        }
        
        internal static string GoodsType_ConvertibleBonds {
            get {
                return ResourceManager.GetString("GoodsType_ConvertibleBonds", resourceCulture);
            }
        }
        
        internal static string GoodsType_CorporateBonds {
            get {
                return ResourceManager.GetString("GoodsType_CorporateBonds", resourceCulture);
            }
        }
        
        internal static string GoodsType_CrossCurrency {
            get {
                return ResourceManager.GetString("GoodsType_CrossCurrency", resourceCulture);
            }
        }
        
        internal static string GoodsType_CrossProfit {
            get {
                return ResourceManager.GetString("GoodsType_CrossProfit", resourceCulture);
            }
        }
        
        internal static string GoodsType_DirectCurrency {
            get {
                return ResourceManager.GetString("GoodsType_DirectCurrency", resourceCulture);
            }
        }
        
        internal static string GoodsType_DomesticWarrants {
            get {
                return ResourceManager.GetString("GoodsType_DomesticWarrants", resourceCulture);
            }
        }
        
        internal static string GoodsType_EnergyAndChemicalIndustry {
            get {
                return ResourceManager.GetString("GoodsType_EnergyAndChemicalIndustry", resourceCulture);
            }
        }
        
        internal static string GoodsType_EquityWarrants {
            get {
                return ResourceManager.GetString("GoodsType_EquityWarrants", resourceCulture);
            }
        }
        
        internal static string GoodsType_Etf {
            get {
                return ResourceManager.GetString("GoodsType_Etf", resourceCulture);
            }
        }
        
        internal static string GoodsType_ForexFutures {
            get {
                return ResourceManager.GetString("GoodsType_ForexFutures", resourceCulture);
            }
        }
        
        internal static string GoodsType_ForexIndex {
            get {
                return ResourceManager.GetString("GoodsType_ForexIndex", resourceCulture);
            }
        }
        
        internal static string GoodsType_FutureIndex {
            get {
                return ResourceManager.GetString("GoodsType_FutureIndex", resourceCulture);
            }
        }
        
        internal static string GoodsType_GeneralIndex {
            get {
                return ResourceManager.GetString("GoodsType_GeneralIndex", resourceCulture);
            }
        }
        
        internal static string GoodsType_GoldFutures {
            get {
                return ResourceManager.GetString("GoodsType_GoldFutures", resourceCulture);
            }
        }
        
        internal static string GoodsType_GoldSpot {
            get {
                return ResourceManager.GetString("GoodsType_GoldSpot", resourceCulture);
            }
        }
        
        internal static string GoodsType_HongKongBonds {
            get {
                return ResourceManager.GetString("GoodsType_HongKongBonds", resourceCulture);
            }
        }
        
        internal static string GoodsType_HongKongDerivativeWarrants {
            get {
                return ResourceManager.GetString("GoodsType_HongKongDerivativeWarrants", resourceCulture);
            }
        }
        
        internal static string GoodsType_HongKongFunds {
            get {
                return ResourceManager.GetString("GoodsType_HongKongFunds", resourceCulture);
            }
        }
        
        internal static string GoodsType_HongKongGem {
            get {
                return ResourceManager.GetString("GoodsType_HongKongGem", resourceCulture);
            }
        }
        
        internal static string GoodsType_HongKongMainBoard {
            get {
                return ResourceManager.GetString("GoodsType_HongKongMainBoard", resourceCulture);
            }
        }
        
        internal static string GoodsType_ImportantIndex {
            get {
                return ResourceManager.GetString("GoodsType_ImportantIndex", resourceCulture);
            }
        }
        
        internal static string GoodsType_IndexOptions {
            get {
                return ResourceManager.GetString("GoodsType_IndexOptions", resourceCulture);
            }
        }
        
        internal static string GoodsType_IndirectCurrency {
            get {
                return ResourceManager.GetString("GoodsType_IndirectCurrency", resourceCulture);
            }
        }
        
        internal static string GoodsType_LocalBonds {
            get {
                return ResourceManager.GetString("GoodsType_LocalBonds", resourceCulture);
            }
        }
        
        internal static string GoodsType_Lof {
            get {
                return ResourceManager.GetString("GoodsType_Lof", resourceCulture);
            }
        }
        
        internal static string GoodsType_Metals {
            get {
                return ResourceManager.GetString("GoodsType_Metals", resourceCulture);
            }
        }
        
        internal static string GoodsType_None {
            get {
                return ResourceManager.GetString("GoodsType_None", resourceCulture);
            }
        }
        
        internal static string GoodsType_Repurchase {
            get {
                return ResourceManager.GetString("GoodsType_Repurchase", resourceCulture);
            }
        }
        
        internal static string GoodsType_RmbForex {
            get {
                return ResourceManager.GetString("GoodsType_RmbForex", resourceCulture);
            }
        }
        
        internal static string GoodsType_SmallPlates {
            get {
                return ResourceManager.GetString("GoodsType_SmallPlates", resourceCulture);
            }
        }
        
        internal static string GoodsType_StockFutures {
            get {
                return ResourceManager.GetString("GoodsType_StockFutures", resourceCulture);
            }
        }
        
        internal static string GoodsType_StockIndexFutures {
            get {
                return ResourceManager.GetString("GoodsType_StockIndexFutures", resourceCulture);
            }
        }
        
        internal static string GoodsType_StockOptions {
            get {
                return ResourceManager.GetString("GoodsType_StockOptions", resourceCulture);
            }
        }
        
        internal static string GoodsType_SzseGem {
            get {
                return ResourceManager.GetString("GoodsType_SzseGem", resourceCulture);
            }
        }
        
        internal static string GoodsType_Treasury {
            get {
                return ResourceManager.GetString("GoodsType_Treasury", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Ask1 {
            get {
                return ResourceManager.GetString("PriceCardField_Ask1", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Ask2 {
            get {
                return ResourceManager.GetString("PriceCardField_Ask2", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Ask3 {
            get {
                return ResourceManager.GetString("PriceCardField_Ask3", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Ask4 {
            get {
                return ResourceManager.GetString("PriceCardField_Ask4", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Ask5 {
            get {
                return ResourceManager.GetString("PriceCardField_Ask5", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Bid1 {
            get {
                return ResourceManager.GetString("PriceCardField_Bid1", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Bid2 {
            get {
                return ResourceManager.GetString("PriceCardField_Bid2", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Bid3 {
            get {
                return ResourceManager.GetString("PriceCardField_Bid3", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Bid4 {
            get {
                return ResourceManager.GetString("PriceCardField_Bid4", resourceCulture);
            }
        }
        
        internal static string PriceCardField_Bid5 {
            get {
                return ResourceManager.GetString("PriceCardField_Bid5", resourceCulture);
            }
        }
        
        internal static string WarrantPriceArrow_Inside {
            get {
                return ResourceManager.GetString("WarrantPriceArrow_Inside", resourceCulture);
            }
        }
        
        internal static string WarrantPriceArrow_None {
            get {
                return ResourceManager.GetString("WarrantPriceArrow_None", resourceCulture);
            }
        }
        
        internal static string WarrantPriceArrow_Outside {
            get {
                return ResourceManager.GetString("WarrantPriceArrow_Outside", resourceCulture);
            }
        }
        
        internal static string WarrantsType_Cbbc {
            get {
                return ResourceManager.GetString("WarrantsType_Cbbc", resourceCulture);
            }
        }
        
        internal static string WarrantsType_Covered {
            get {
                return ResourceManager.GetString("WarrantsType_Covered", resourceCulture);
            }
        }
        
        internal static string WarrantsType_Derivative {
            get {
                return ResourceManager.GetString("WarrantsType_Derivative", resourceCulture);
            }
        }
        
        internal static string WarrantsType_Equity {
            get {
                return ResourceManager.GetString("WarrantsType_Equity", resourceCulture);
            }
        }
    }
}
