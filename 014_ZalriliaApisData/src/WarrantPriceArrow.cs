namespace Zalrilia.Apis.Data
{
    public enum WarrantPriceArrow { None, Inside, Outside, Rise, Down }
}
