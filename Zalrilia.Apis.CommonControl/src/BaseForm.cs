/*
 * Form base class that keeps each loaded instance in the shared static listForms: a form adds
 * itself once on Load, guarded by the Contains check, and removes itself on Closed, so the list
 * holds the forms that are loaded and not yet closed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    ///     解决有modal方式打开的子窗体的父窗体功能失效的问题
    /// </summary>
    public class BaseForm : Form
    {
        public static List<Form> listForms = new List<Form>();

        public BaseForm()
        {
            Load += BaseForm_Load;
            Closed += BaseForm_Closed;
        }

        private void BaseForm_Load(object sender, System.EventArgs e)
        {
            if (!listForms.Contains(this))
                listForms.Add(this);
        }

        private void BaseForm_Closed(object sender, System.EventArgs e)
        {
            listForms.Remove(this);
        }
    }
}
