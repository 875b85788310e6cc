/*
 * Lists right-click operations, numbered 1 to 4, so default zero matches none.
 */
using System.Windows.Forms;

namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 右键操作类型
    /// </summary>
    enum RightKeyOperate
    {
        CycChange = 1,
        OpenAnglyes,
        AddCustomStock,
        DeleteCustomStock
    }
}
