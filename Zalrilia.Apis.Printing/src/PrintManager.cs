/*
 * Shows a print document in a modal preview window. One static dialog is cached and reused across
 * calls, and is rebuilt only when it is missing or disposed.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Zalrilia.Apis.Printing
{
    /// <summary>
    /// 建立用于打印的PrintDocument类型，用于页面预览。
    /// </summary>
    public static class PrintManager
    {
        static PrintPreviewDialog dialog;

        /// <summary>
        /// 预览指定的打印文档
        /// </summary>
        /// <param name="document">需要预览的打印文档</param>
        public static void Preview( PrintDocument document )
        {
            if ( dialog == null || dialog.IsDisposed )
            {
                dialog = new PrintPreviewDialog();
            }
            dialog.Document = document;
            dialog.UseAntiAlias = true;
            dialog.ShowIcon = false;
            // ShowDialog blocks the caller until the user closes the preview, so each call returns
            // only after that.
            dialog.ShowDialog();            
        }
    }
}
