namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 行情图的显示类型（首页配置 @OnlyViewMode 的整数值）
    /// </summary>
    public enum ChartViewType
    {
        Default = 0,
        Line = 1,
        KLine = 2
    }
}
