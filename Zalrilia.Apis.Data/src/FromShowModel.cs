/*
 * Each member has an explicit number from 0 to 7, so stored integers keep their meaning even if
 * the members are reordered.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 首页扩展模式下窗体的排列方式（配置文件 windows/@Model 的整数值）
    /// </summary>
    public enum FromShowModel
    {
        ArrangeIcons = 0,
        Exchange = 1,
        IndependenceWindow = 2,
        InsideWindow = 3,
        LeftCenter = 4,
        RightCenter = 5,
        ReplaceIndeedWindow = 6,
        Custom = 7
    }
}
