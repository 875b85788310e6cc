namespace Zalrilia.Apis.Data
{
    // Values as UserManager.SaveInserstLogs writes them and LoadInvestLog casts them back: 0 left, 1 right, 2 center.
    public enum TextAlign { Left, Right, Center }
}
