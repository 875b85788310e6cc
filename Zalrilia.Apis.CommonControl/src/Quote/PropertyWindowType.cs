namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// Where the property (relevance) window sits. It names the same setting as RelevancePosition,
    /// so QuoteViewOption.VisiblePosition compares with both: Right is the separate window on the
    /// right (RelevancePosition.NewRight), which hides the relevance page of the price panel.
    /// </summary>
    public static class PropertyWindowType
    {
        public const RelevancePosition Right = RelevancePosition.NewRight;
    }
}
