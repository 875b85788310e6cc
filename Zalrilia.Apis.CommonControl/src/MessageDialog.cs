/*
 * Shows the program's message boxes with a default caption and an information icon, and moves the
 * call to the owner's UI thread when the caller is on another thread.
 */
using System.Windows.Forms;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 程序统一的消息框
    /// </summary>
    public static class MessageDialog
    {
        const string DefaultCaption = "提示";

        public static DialogResult Show(string text)
        {
            return Show(null, text, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return Show(owner, text, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // 从其他线程调用时回到拥有者的界面线程显示
            Control control = owner as Control;
            // When the owner's handle exists and the caller is on another thread, the box is shown
            // through Invoke. The caller blocks until the box closes, and then receives its
            // result.
            if (control != null && !control.IsDisposed && control.IsHandleCreated && control.InvokeRequired)
            {
                return (DialogResult)control.Invoke(new System.Func<DialogResult>(() => MessageBox.Show(owner, text, caption, buttons, icon)));
            }
            // A disposed owner, or one whose handle has not been created, is dropped, so the box
            // is shown without an owner.
            if (control != null && (control.IsDisposed || !control.IsHandleCreated))
            {
                owner = null;
            }
            return owner == null ? MessageBox.Show(text, caption, buttons, icon) : MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
