/*
 * Keeps goods group configurations in one keyed list, so each one can be looked up by its Id
 * string, which has the form "exchange sort".
 */
using System.Collections.ObjectModel;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 品名组配置，以 "交易所 类别" 为键（GoodsGroupConfig.Id）
    /// </summary>
    public class GroupConfigCollection : KeyedCollection<string, GoodsGroupConfig>
    {
        protected override string GetKeyForItem(GoodsGroupConfig item)
        {
            return item.Id;
        }
    }
}
