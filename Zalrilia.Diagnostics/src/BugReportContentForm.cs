/*
 * A plain dialog that shows report text in a read-only, scrollable text box filling the window.
 * Callers set Content before showing it.
 */
using System.Windows.Forms;

namespace Zalrilia.Diagnostics
{
	/// <summary>
	/// 错误报告内容窗口: shows the report text read-only.
	/// </summary>
	public class BugReportContentForm : Form
	{
		private readonly TextBox txtContent;

		public BugReportContentForm()
		{
			txtContent = new TextBox();
			txtContent.Multiline = true;
			txtContent.ReadOnly = true;
			txtContent.ScrollBars = ScrollBars.Both;
			// With wrapping off, long lines stay whole and the horizontal scroll bar reaches their
			// ends.
			txtContent.WordWrap = false;
			txtContent.Dock = DockStyle.Fill;
			Controls.Add(txtContent);
			ClientSize = new System.Drawing.Size(560, 400);
			StartPosition = FormStartPosition.CenterParent;
			Text = Application.ProductName;
		}

		public string Content
		{
			get { return txtContent.Text; }
			set { txtContent.Text = value; }
		}
	}
}
