/*
 * Holds the main form and the single alert window for the whole program. Reading the private
 * ConditionVigilanceForm property makes a new window whenever the stored one is null or disposed,
 * and making one runs the form constructor, which can start the alert feed. MainForm should be set
 * before OpenConditionVigilance, which makes it the window's owner. ClearConditionVigilance
 * cancels the feed, closes the window and exits the application, once only.
 */
using System.Windows.Forms;

namespace Zalrilia.Apis.QuoteScout
{
    /// <summary>
    /// 报价预警管理类
    /// </summary>
    public static class QuoteScontManager
    {
        #region 私有属性

        /// <summary>
        /// Written by ConditionVigilanceForm when the feed has nothing to run or the window really
        /// closes, and cleared when the window is only hidden.
        /// </summary>
        private static bool m_IsDisposedConditionVigilance;
        private static Form m_MainForm;
        private static ConditionVigilanceForm m_ConditionVigilanceForm;
        /// <summary>
        /// Set on the first ClearConditionVigilance call and never reset, so the shutdown runs only
        /// once.
        /// </summary>
        private static bool m_Exiting;
        #endregion

        #region 公开方法

        /// <summary>
        /// 预警面板的状态，用于判断，预警面板释放。
        /// </summary>
        public static bool IsDisposedConditionVigilance
        {
            get { return m_IsDisposedConditionVigilance; }
            set { m_IsDisposedConditionVigilance = value; }
        }

        /// <summary>
        /// 主窗口
        /// </summary>
        public static Form MainForm
        {
            get { return m_MainForm; }
            set { m_MainForm = value; }
        }

        #endregion

        #region 私有属性

        /// <summary>
        /// 行情预警面板
        /// </summary>
        private static ConditionVigilanceForm ConditionVigilanceForm
        {
            get
            {
                // Every read goes through InitConditionVigilance, so two reads in a row can return
                // different instances if the first was disposed in between.
                return InitConditionVigilance();
            }
        }

        #endregion

        #region 方法

        #region  窗体管理
        /// <summary>
        /// 初始化行情预警面板
        /// </summary>
        /// <returns>将对象返回给ConditionVigilanceForm，以便打开行情预警面板</returns>
        private static ConditionVigilanceForm InitConditionVigilance()
        {
            if (m_ConditionVigilanceForm == null || m_ConditionVigilanceForm.IsDisposed)
            {
                // A new instance starts the alert feed at once when conditions exist and the feed
                // is off.
                m_ConditionVigilanceForm = new ConditionVigilanceForm();
            }
            return m_ConditionVigilanceForm;
        }

        /// <summary>
        /// 打开条件预警
        /// </summary>
        /// <returns>返回条件预警窗体</returns>
        public static ConditionVigilanceForm OpenConditionVigilance()
        {
            // The window is returned but not shown; the caller decides how to show it.
            ConditionVigilanceForm.Owner = MainForm;
            ConditionVigilanceForm.ShowInTaskbar = false;
            return ConditionVigilanceForm;
        }

        /// <summary>
        /// 打开行情数据源设置
        /// </summary>
        /// <returns>返回行情数据源设置窗体</returns>
        public static QuoteVigilanceTermForm OpenVigilanceSet()
        {
            // Each call makes a new, unshown settings form; the caller shows it and owns it.
            QuoteVigilanceTermForm quoteVigilanceTermForm = new QuoteVigilanceTermForm();
            quoteVigilanceTermForm.ShowInTaskbar = false;
            return quoteVigilanceTermForm;
        }      

        #endregion

        #region 加工方法

        /// <summary>
        /// 清理条件预警
        /// </summary>
        public static void ClearConditionVigilance()
        {
            // Application.Exit below raises the main form's FormClosing again, which calls back here; .NET ignores
            // the nested Exit, Mono nests without end, so the second call does nothing.
            if (m_Exiting) return;
            // The flag is set before any other step, so a nested call made during the shutdown
            // returns at the guard.
            m_Exiting = true;
            ConditionVigilanceForm.Owner = null;
            QuoteScoutOption.CancelQuoteScout();
            if (null != ConditionVigilanceForm) ConditionVigilanceForm.Close();
            // Closes all open forms and ends the message loops, which raises the main form's
            // FormClosing.
            Application.Exit();
        }

        #endregion

        #endregion
    }
}
