namespace Zalrilia.Apis.Data
{
    /// <summary>资讯种类: Normal 最新资讯, StoreNews 日志, PeriodicNews 周期性资讯, Good 单个商品的新闻.</summary>
    public enum NewsKind { Normal, StoreNews, PeriodicNews, Good }
}
