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
        /// <summary>方格排列（按窗口大小定行列）</summary>
        Quadrate = 0
    }
}
