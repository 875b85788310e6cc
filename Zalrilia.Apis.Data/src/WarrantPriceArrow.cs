namespace Zalrilia.Apis.Data
{
    /// <summary>价内/价外 of a warrant. Rise is another name of Inside and Down of Outside.</summary>
    public enum WarrantPriceArrow { None, Inside, Outside, Rise = Inside, Down = Outside }
}
