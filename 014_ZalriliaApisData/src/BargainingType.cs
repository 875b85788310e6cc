namespace Zalrilia.Apis.Data
{
    public enum BargainingType { Price, Scale, Buy, Sell, Both }
}
