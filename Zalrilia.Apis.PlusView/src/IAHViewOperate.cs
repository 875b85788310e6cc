/*
 * A single event, carrying TradeDetailEventArgs, is all an implementing view exposes.
 */
using System;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// AH/AB 对比行情视图的操作接口：明细窗口请求打开分笔/价量明细时通知主窗体
    /// </summary>
    public interface IAHViewOperate
    {
        event EventHandler<TradeDetailEventArgs> TradeDetailOpen;
    }
}
