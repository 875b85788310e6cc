using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 排序板过滤事件参数
    /// </summary>
    public class SortBoardFilterEventArgs : EventArgs
    {
        /// <summary>
        /// 行过滤条件
        /// </summary>
        public String RowFilter;
        /// <summary>
        /// 标题
        /// </summary>
        public String Caption = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filter">行过滤条件</param>
        /// <param name="caption">标题</param>
        public SortBoardFilterEventArgs(String filter, String caption)
        {
            // Both values are stored as given, so a null filter or caption replaces the
            // empty-string default of Caption.
            RowFilter = filter;
            Caption = caption;
        }
    }

}
