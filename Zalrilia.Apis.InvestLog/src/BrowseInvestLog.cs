/*
 * Shows one investment log read-only, with its caption, goods name and code, modify time and
 * content, laid out in the log's stored alignment. The close button is also the cancel button, so
 * Escape closes the form. ToHorizontal is shared with the log editor: it gives Right or Center for
 * those values and Left for any other.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.InvestLog
{
    /// <summary>
    /// 浏览一条投资日志（只读）
    /// </summary>
    public class BrowseInvestLog : Form
    {
        public BrowseInvestLog(InvestLogs log)
        {
            Label lblCaption = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Font.FontFamily, 11f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft, Text = log.Caption };
            Label lblInfo = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, Text = string.Format("{0}({1})  {2}", log.GoodName, log.GoodCode, log.ModifyTime) };
            TextBox txtContent = new TextBox { Name = "txtContent", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = log.Content, TextAlign = ToHorizontal(log.textAign) };
            Button btnClose = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // The Fill text box is added first and the docked labels and button after it. WinForms
            // docks the last-added control first, so the caption ends on top, the info line sits
            // under it, and the content takes what is left.
            Controls.Add(txtContent);
            Controls.Add(lblInfo);
            Controls.Add(lblCaption);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            Text = "浏览投资日志";
            ClientSize = new Size(420, 320);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            ShowInTaskbar = false;
            MinimizeBox = false;
        }

        internal static HorizontalAlignment ToHorizontal(TextAlign align)
        {
            return align == TextAlign.Right ? HorizontalAlignment.Right : align == TextAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }
    }
}
