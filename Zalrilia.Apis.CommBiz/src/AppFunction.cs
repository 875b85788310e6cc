namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// Function codes of the XML requests and replies that LinkerManager sends past the central functions of
    /// Zalrilia.Apis.Communication.AppFunction. They lie above 1000 so that they never meet a CacheType or a
    /// QuoteHistoryRequestType code, which the same Response handlers cast FunCode to.
    /// </summary>
    public enum AppFunction
    {
        ExchangeDate = 1001, HisOpenClose = 1002,
        BoardExtendInfoReqResponse = 1010, WarrantProductExtendRes = 1011,
        GetLatestNews = 1020, GetStoreLatestNews = 1021, GetPeriodicLatestNews = 1022, GetQuoteNewsBar = 1023, GetNoticeByGroupCode = 1024,
        QuoteServerGetFactorsList = 1030, QuoteServerGetIndexConfig = 1031, QuoteServerLoadFactorValue = 1032,
        QuoteServerGetExtractionCatalog = 1033, QuoteServerGetExtractionContent = 1034
    }
}
