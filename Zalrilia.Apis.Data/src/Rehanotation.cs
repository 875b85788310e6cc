namespace Zalrilia.Apis.Data
{
    /// <summary>复权方式: none, forward, backward, current-price, both.</summary>
    public enum Rehanotation
    {
        ReNone,
        ReBefore,
        ReAfter,
        ReCurrcal,
        双复权
    }
}
