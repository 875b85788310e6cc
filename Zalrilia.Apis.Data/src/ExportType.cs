namespace Zalrilia.Apis.Data
{
    /// <summary>导出数据类型: chart bars or tick data.</summary>
    public enum ExportType
    {
        ChartData,
        TickData
    }
}
