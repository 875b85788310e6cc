using System.Collections.ObjectModel;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 状态栏指数列表；Contains 按交易所与代码比较（StaticIndex.Equals）
    /// </summary>
    public class StaticIndexCollection : Collection<StaticIndex>
    {
    }
}
