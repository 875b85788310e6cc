namespace Zalrilia.Apis.Data
{
    public enum TextAlign { Left, Center, Right }
}
