namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 行情图坐标轴的显示方式（选项里左右两个下拉框"不显示/价格/百分比"的序号即为其值）
    /// </summary>
    public enum AxisShow
    {
        /// <summary>不显示</summary>
        None = 0,
        /// <summary>价格</summary>
        Price = 1,
        /// <summary>百分比</summary>
        Percent = 2
    }
}
