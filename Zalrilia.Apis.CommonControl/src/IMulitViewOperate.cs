/*
 * Declares what a multi-chart view offers its host: its main goods, cycle switching, paging and a
 * view-count refresh.
 */
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 多图（多周期、多股同列）视图的操作功能接口
    /// </summary>
    public interface IMulitViewOperate
    {
        QuoteGoods MainGoods { get; }
        void ChangeCyc(CycleType cyc);
        void MoveNextPage();
        void MovePrevPage();
        void UpdateViewCount();
    }
}
