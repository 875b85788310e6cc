namespace Zalrilia.Apis.Data
{
    // Saved as the number: UserManager's loader reads "0"/"1"/"2" as Price/Scale/Both, so 买入 and 卖出 share 1 and 2.
    public enum BargainingType { Price, Buy, Sell, Scale = Buy, Both = Sell }
}
