/*
 * Holds one process-wide LayoutCollection, created once in the static constructor and handed out
 * through Layouts.
 */
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 界面管理类
    /// </summary>
    public static class LayoutManager
    {       
        /// <summary>
        /// 布局列表
        /// </summary>
        private static LayoutCollection m_Layouts;

        /// <summary>
        /// The getter returns the shared instance itself, so callers add and remove layouts in
        /// place.
        /// </summary>
        public static LayoutCollection Layouts
        {
            get
            {
                return m_Layouts;
            }
        }

        static LayoutManager()
        {
            m_Layouts = new LayoutCollection();
        }
    }
}
