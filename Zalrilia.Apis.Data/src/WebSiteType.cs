/*
 * Sites are numbered from 0 in declaration order, so Default is 0, the value of an unset field.
 * Each News alias shares its value with Finance, AGu, HGu, Gold, Qh or WaiHui, so comparisons
 * cannot tell them apart and ToString may return either name. InfoManager builds form keys and
 * page paths from ToString.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 程序内打开的网站（资讯、F10、数据中心等）
    /// </summary>
    public enum WebSiteType
    {
        Default, AGu, AStockDelegate, ComEvent, ComEventAll, CustomF10, DataCenter, DianPanAlarm, EOCCalendar, EconomyData,
        F10, F11, Finance, Gold, GsfxJhchsjWeb, GsfxQiangweiWeb, GsfxSinaWeb, GsfxSmpileWeb, HGu, HKCalendar,
        HKStockDelegate, IndexCompare, IndexDataWeb, IndexRankWeb, KaiCang, LinYong, ManageWebSiteGuide, MarginMonitorcMending,
        Message, MultiIndexCompareWeb, MultiIndexWeb, NewColligate, OperateGuide, OrderReport, Orders, OutWebSite, PubFund, Qh, QuoteMan, StockF10,
        StockRating, WaiHui, WebGuide, WinFastTraders, ZxAStockWeb, ZxPjcwHKWeb, ZxPjcwWeb,
        加拿大书版面, 加拿大数据中心, 加拿大预测评级, 広发F10, 広发數據中心, 理柏评级,
        // The navigation page's 财经新闻 links name the news pages that OpenWebSit opens under these names.
        NewsFinanceWeb = Finance, NewsAStockWeb = AGu, NewsHKStockWeb = HGu, NewsGoldWeb = Gold, NewsFuturesWeb = Qh, NewsForexWeb = WaiHui
    }
}
