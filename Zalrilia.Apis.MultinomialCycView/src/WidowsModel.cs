/*
 * Lists window modes, where two names share value 0.
 */
namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 拖盘操作类型
    /// </summary>
    public enum WidowsModel
    {
        MultinoCycView = 0,
        MultiihgStock = MultinoCycView,
        /// <summary>
        /// Takes 1, following the aliased zero.
        /// </summary>
        MultinoStock

    }
}
