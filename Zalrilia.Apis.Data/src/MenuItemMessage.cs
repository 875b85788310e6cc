/*
 * Explicit values 0, 1 and 2 fix the number of each cycle menu item.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 行情视图的周期菜单
    /// </summary>
    public enum MenuItemMessage
    {
        分时 = 0,
        分钟 = 1,
        日K线 = 2
    }
}
