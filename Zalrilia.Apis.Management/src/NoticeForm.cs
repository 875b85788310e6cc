/*
 * Shows the user's notices as a list, with the selected notice's text below it and a do-not-remind
 * checkbox. The caller passes the notices and the checkbox's starting state, and reads IsSelect
 * after the dialog closes. The close button returns OK for both Enter and Escape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Management
{
    /// <summary>
    /// 系统公告: the notices of the user's group, newest first, with the selected notice's content and the
    /// "今日不再提醒" choice that NoticeManager keeps (IsSelect).
    /// </summary>
    public class NoticeForm : Form
    {
        private readonly ListView lvNotices = new ListView();
        private readonly TextBox txtContent = new TextBox();
        private readonly CheckBox chkNoRemind = new CheckBox();
        private readonly Button btnClose = new Button();

        public NoticeForm(List<Notice> notices, bool isSelect)
        {
            Text = "系统公告";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 420);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            lvNotices.Dock = DockStyle.Top;
            lvNotices.Height = 160;
            lvNotices.View = View.Details;
            lvNotices.FullRowSelect = true;
            lvNotices.HideSelection = false;
            lvNotices.MultiSelect = false;
            lvNotices.Columns.Add("标题", 400);
            lvNotices.Columns.Add("发布日期", 130);
            lvNotices.SelectedIndexChanged += (s, e) =>
            {
                // With MultiSelect off, at most one item is selected; no selection clears the
                // text.
                Notice notice = lvNotices.SelectedItems.Count > 0 ? lvNotices.SelectedItems[0].Tag as Notice : null;
                txtContent.Text = notice == null ? string.Empty : notice.Content;
            };

            txtContent.Dock = DockStyle.Fill;
            txtContent.Multiline = true;
            txtContent.ReadOnly = true;
            txtContent.ScrollBars = ScrollBars.Vertical;
            txtContent.BackColor = SystemColors.Window;

            // The panel gets the form's width before docking. The close button is placed 88 px
            // from the right and anchored right, so it keeps that distance as the form resizes.
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 36, Width = ClientSize.Width };
            chkNoRemind.Text = "今日不再提醒";
            chkNoRemind.AutoSize = true;
            chkNoRemind.Location = new Point(8, 9);
            chkNoRemind.Checked = isSelect;
            btnClose.Text = "关闭";
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.Location = new Point(ClientSize.Width - 88, 6);
            btnClose.DialogResult = DialogResult.OK;
            bottom.Controls.Add(chkNoRemind);
            bottom.Controls.Add(btnClose);

            // The Fill text box is added first. Docking starts from the last-added control, so the
            // bottom panel and the list take their space before the text box fills the rest.
            Controls.Add(txtContent);
            Controls.Add(lvNotices);
            Controls.Add(bottom);
            AcceptButton = btnClose;
            CancelButton = btnClose;
            ActiveControl = lvNotices;

            InitNoticeList(notices);
        }

        /// <summary>Whether "do not remind again today" is ticked.</summary>
        public bool IsSelect
        {
            get { return chkNoRemind.Checked; }
        }

        /// <summary>Fills the list (newest publisher date first) and shows the first notice.</summary>
        public void InitNoticeList(List<Notice> notices)
        {
            // The notices are copied, so sorting never reorders the caller's list; null gives an
            // empty list.
            List<Notice> sorted = notices == null ? new List<Notice>() : new List<Notice>(notices);
            // Comparing n2 to n1 sorts by PublisherDate descending, which puts the newest notice
            // first.
            sorted.Sort((n1, n2) => n2.PublisherDate.CompareTo(n1.PublisherDate));
            lvNotices.BeginUpdate();
            // Clearing first lets the list be filled again with a new set of notices.
            lvNotices.Items.Clear();
            foreach (Notice notice in sorted)
            {
                ListViewItem item = new ListViewItem(new string[] { notice.Title, notice.PublisherDate.ToString("yyyy-MM-dd HH:mm") });
                item.Tag = notice;
                lvNotices.Items.Add(item);
            }
            lvNotices.EndUpdate();
            if (lvNotices.Items.Count > 0)
                lvNotices.Items[0].Selected = true;
            // Set here too: ListView raises SelectedIndexChanged only once its handle exists.
            txtContent.Text = sorted.Count > 0 ? sorted[0].Content : string.Empty;
        }
    }
}
