/*
 * Named numeric function codes, one member per request kind. Each number is set explicitly, and
 * the numbers are neither contiguous nor in ascending order, so every member's value must stay
 * exactly as written.
 */
namespace Zalrilia.Apis.Communication
{
    using Zalrilia.Messages;

    public enum AppFunction
    {
        Unknow = 0,
        ReqArea = 1,
        /// <summary>
        /// LogOn, LoginOff, UserInfoQuery and ModifyPassword have the same numbers as in
        /// AppFunctionCode, so a cast between the two enums keeps these members.
        /// </summary>
        LogOn = 4,
        LoginOff = 2,
        /// <summary>
        /// End is 9999 here but 1000 in AppFunctionCode, so casting End from one enum to the other
        /// does not give End.
        /// </summary>
        End = 0x270f,
        UserInfoQuery = 9,
        InformationMine = 0x1b,
        InformationMineSimply = 0x1c,
        LastFinancialIndicatorsData = 0x1d,
        ExchangeList = 0x17,
        FactorList = 0x18,
        FactorContent = 0x19,
        RmbRate = 0x1a,
        SectorList = 0x1f,
        BrokerList = 0x21,
        QuoteHeadDetail = 0x22,
        QuoteHead = 0x23,
        ExponentList = 0x24,
        FinanceList = 0x25,
        ModifyPassword = 0x26,
        AdditionalQuoteData = 0x27,
        FactorOption = 40,
        InformationMineReright = 0x29,
        GoodsGroupInfo = 0x2a,
        NewsList = 0x2b,
        EconomyIndex = 0x2c,
        AdditionalGoods = 0x2d,
        WarrantData = 0x2e,
        WarrantInfo = 0x2f,
        HotPointPlate = 0x30,
        CompanyNews = 50,
        FinanceNews = 0x33,
        MarketCatagory = 0x34,
        MarketDetail = 0x35,
        DefaultExponent = 0x36,
        GoodsList = 0x39,
        HKStockFinanceList = 0x3a,
        DomesticStockFinanceList = 0x3b,
        HKWarrantList = 60,
        DomesticWarrantList = 0x3d,
        AHGoods = 0x3e,
        DataExtractorList = 0x40,
        OfficialSectorList = 0x41,
        ABGoods = 0x42,
        ReqDataDistllContent = 0x44,
        RollingNews = 0x45,
        ExchangeChange = 90
    }
}
