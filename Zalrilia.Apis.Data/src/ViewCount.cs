namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 多图视图的图数
    /// </summary>
    public enum ViewCount
    {
        Four = 4,
        Six = 6,
        Nine = 9,
        /// <summary>方格排列: the default of the options, the 2 x 2 square of four views.</summary>
        Quadrate = Four
    }
}
