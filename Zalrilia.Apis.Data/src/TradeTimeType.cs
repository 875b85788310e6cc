namespace Zalrilia.Apis.Data
{
    /// <summary>交易时段: the clear, start (open), stop (close) points of a trading day.</summary>
    public enum TradeTimeType { Clear, Open, Start, Stop }
}
