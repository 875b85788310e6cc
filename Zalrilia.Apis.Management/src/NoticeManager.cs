/*
 * Fetches system notices from the quote server and decides whether to pop up the notice dialog. A
 * small state is kept between runs in a compressed XML file in the user's config directory: the
 * "don't remind today" choice, the last day the dialog opened and the newest notice modification
 * time. A notice response replaces Notices, moves ServerLastTime forward and compares it with the
 * stored time to set IsNew. A new time is saved and any open dialog is refreshed. ShowNoticeForm
 * requests the notices and, in auto mode, waits on a background thread before using LastOpenDate,
 * IsSelect and IsNew to decide whether to open the dialog.
 */
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Users;
using Zalrilia.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace Zalrilia.Apis.Management
{
    /// <summary>
    /// 公告管理
    /// </summary>
    public class NoticeManager
    {
        /// <summary>
        /// 公告列表
        /// </summary>
        public static string NoticePath = "NoticeInfo.dat";
        /// <summary>
        /// 服务器公告最新更新时间
        /// </summary>
        public static DateTime ServerLastTime = DateTime.MinValue;

        /// <summary>
        /// 系统公告列表
        /// </summary>
        public static List<Notice> Notices = new List<Notice>();

        /// <summary>
        /// 定时器
        /// </summary>
        private static System.Timers.Timer timer = new System.Timers.Timer(20 * 60 * 1000);

        /// <summary>
        /// 是否是新的公告
        /// </summary>
        private static bool IsNew = false;

        /// <summary>
        /// 是否选择今天不再提醒
        /// </summary>
        public static bool IsSelect = false;

        /// <summary>
        /// 最后打开的时间
        /// </summary>
        public static string LastOpenDate = DateTime.MinValue.ToString("yyyy-MM-dd");

        /// <summary>
        /// 最新公告的修改时间
        /// </summary>
        public static string NewModifyTime = DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// 公告对应窗体
        /// </summary>
        public static NoticeForm NoticeForm;

        /// <summary>
        /// Loads the saved state before hooking responses, so the first notice response is compared
        /// against the stored NewModifyTime.
        /// </summary>
        static NoticeManager()
        {
            LoadNoticeInfo();

            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
        }

        private static void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            if (e.ServerType == ServerType.Quote)
            {
                if (e.FunCode == (int)AppFunction.GetNoticeByGroupCode)
                {
                    // Data that is not a notice list leaves everything unchanged.
                    List<Notice> notices = e.Data as List<Notice>;
                    if (notices == null)
                    {
                        return;
                    }

                    // The list is rebuilt from clones of the received notices.
                    Notices.Clear();
                    foreach (Notice notice in notices)
                    {
                        Notices.Add(notice.Clone() as Notice);

                        // ServerLastTime only moves forward. It ends as the later of its old value
                        // and the newest MDate received.
                        if (notice.MDate > ServerLastTime)
                        {
                            ServerLastTime = notice.MDate;
                        }
                    }

                    // The comparison is on second-precision text in the same format that is saved.
                    // When the newest time is unchanged, IsNew is cleared, and nothing is saved or
                    // refreshed.
                    if (NewModifyTime.Equals(ServerLastTime.ToString("yyyy-MM-dd HH:mm:ss")))
                    {
                        IsNew = false;//不需要提醒
                        return;
                    }
                    IsNew = true;
                    NewModifyTime = ServerLastTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // The new time is saved at once, so a restart does not treat the same notices
                    // as new again.
                    SaveNoticeInfo();//保存最新的时间

                    if (NoticeForm != null)
                    {
                        // Invoke runs the list refresh on the dialog's UI thread and blocks until
                        // it finishes.
                        NoticeForm.Invoke(new MethodInvoker(() =>
                        {
                            NoticeForm.InitNoticeList(Notices);////处理显示在窗体上的数量
                        }));
                    }
                }
            }
        }

        private static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LinkerManager.RequestNotice(PremissionHelper.UserGroupCode, ServerLastTime);
        }

        /// <summary>
        /// 获取公告信息
        /// </summary>
        public static void LoadNoticeInfo()
        {
            // Clears Notices and restores the three saved fields from the first row of the file. A
            // missing file leaves the defaults. Any read failure is logged and the fields keep
            // their current values.
            try
            {
                Notices.Clear();

                DataTable itemTable = new DataTable();
                string path = Path.Combine(UserManager.UserConfigDirectory, NoticePath);
                if (File.Exists(path))
                {
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (MemoryStream mStream = new MemoryStream())
                        {
                            // The file holds compressed XML, so it is expanded into memory before
                            // the table is read.
                            Zipper.Decompress(fs, mStream);
                            itemTable.ReadXml(mStream);
                        }
                    }

                    if (itemTable != null && itemTable.Rows.Count > 0)
                    {
                        DataRow row = itemTable.Rows[0];
                        // Only the text "1" restores IsSelect as true.
                        IsSelect = row["IsSelect"].ToString().Equals("1") ? true : false;
                        LastOpenDate = row["LastOpenDate"].ToString();
                        NewModifyTime = row["NewModifyTime"].ToString();
                    }
                }
            }
            catch
            {
                Zalrilia.Diagnostics.AddinConsole.FileLog.Write("本地公告信息载入失败!");
            }
        }

        /// <summary>
        /// 保存公告信息
        /// </summary>
        public static void SaveNoticeInfo(bool save = true)
        {
            // Writes the three fields as a single-row table. FileMode.Create replaces the whole
            // file, and failures are only logged.
            DataTable itemTable = new DataTable("notice");
            itemTable.Columns.Add("IsSelect");
            itemTable.Columns.Add("LastOpenDate");
            itemTable.Columns.Add("NewModifyTime");

            DataRow row = null;

            row = itemTable.NewRow();
            row["IsSelect"] = IsSelect ? 1 : 0;
            row["LastOpenDate"] = LastOpenDate;
            row["NewModifyTime"] = NewModifyTime;
            itemTable.Rows.Add(row);


            string path = Path.Combine(UserManager.UserConfigDirectory, NoticePath);
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                {
                    using (MemoryStream mStream = new MemoryStream())
                    {
                        // The schema is written with the data so ReadXml can rebuild the columns
                        // on load.
                        itemTable.WriteXml(mStream, XmlWriteMode.WriteSchema);
                        // Writing leaves the stream at its end, so it is rewound before it is
                        // compressed into the file.
                        mStream.Seek(0, SeekOrigin.Begin);

                        Zipper.Compress(mStream, fs);
                    }
                }
                Zalrilia.Diagnostics.AddinConsole.FileLog.Write("保存公告!");
            }
            catch (Exception e)
            {
                Zalrilia.Diagnostics.AddinConsole.FileLog.Write("公告保存失败!");
            }
        }


        /// <summary>
        /// 排序
        /// </summary>
        public static void Sort()
        {
            // Newest PublisherDate first; notices with equal dates compare as 0.
            Notices.Sort(new Comparison<Notice>((Notice n1, Notice n2) =>
            {
                return n1.PublisherDate > n2.PublisherDate ? -1 : (n1.PublisherDate < n2.PublisherDate ? 1 : 0);
            }));
        }

        public static void ShowNoticeForm(Form owner, bool isAutoOpen = false)
        {
            // MinValue asks for notices from the beginning, not just those after ServerLastTime.
            LinkerManager.RequestNotice(PremissionHelper.UserGroupCode, DateTime.MinValue);//调用本地方法请求获公告
            if (isAutoOpen)
            {
                ThreadStart threadStart = new ThreadStart(() =>
                                {
                                    // The four-second pause gives the notice response time to fill
                                    // Notices and set IsNew. The decision runs on this new thread.
                                    Thread.Sleep(4000);//需要返回请求,
                                    if (Notices.Count > 0)
                                    {
                                        // Already opened today: with IsSelect set, the dialog
                                        // opens only when IsNew is true; without it, the dialog
                                        // opens again. On any other day it always opens. With no
                                        // notices it never opens.
                                        if (LastOpenDate.Equals(ApplicationParamater.ServerTimeNow.ToString("yyyy-MM-dd")))
                                        {//如果打开过了公告,则判断是否选择是问不在提示选项
                                            if (IsSelect)
                                            {//如果选择了再也不提示
                                                if (IsNew)
                                                {//公告有修改,需要提示
                                                    OpenForm(owner);
                                                }
                                            }
                                            else
                                            {//不选择再也不提醒,则需要再次提示
                                                OpenForm(owner);
                                            }
                                        }
                                        else//上一次打开时间与今天时间不符,则提醒
                                        {
                                            OpenForm(owner);
                                        }
                                    }
                                });
                ThreadStart ts = threadStart;
                Thread myThread3 = new Thread(ts);
                myThread3.Start();
            }
            else
            {//位创建界面,或界面打开还没提示
                OpenForm(owner);
            }
        }

        /// <summary>
        /// Opens the dialog modally on the owner's UI thread. A null owner or a dialog already
        /// showing does nothing. Exceptions are swallowed.
        /// </summary>
        private static void OpenForm(Form owner)
        {
            MethodInvoker network = null;
            try
            {
                if (owner != null)
                {
                    if (NoticeForm == null)
                    {
                        //记录最后打开公告的时间
                        LastOpenDate = ApplicationParamater.ServerTimeNow.ToString("yyyy-MM-dd");

                        // LastOpenDate has just been set in memory. It is written to the file only
                        // when SaveNoticeInfo next runs.
                        Form formMain = owner;
                        if (network == null)
                        {
                            network = delegate()
                            {
                                NoticeForm = new NoticeForm(Notices, IsSelect);
                                // ShowDialog blocks until the user closes the dialog. The IsSelect
                                // check after it is saved only when the user changed it.
                                NoticeForm.ShowDialog(owner);
                                if (!IsSelect.Equals(NoticeForm.IsSelect))
                                {
                                    IsSelect = NoticeForm.IsSelect;//记录公告的状态
                                    SaveNoticeInfo();//保存公告的状态
                                }

                                NoticeForm.Dispose();
                                NoticeForm = null;
                            };
                        }
                        // Invoke waits for the delegate, so this call returns only after the
                        // dialog is closed and disposed.
                        formMain.Invoke(network);
                    }
                }
            }
            catch (Exception e)
            {
 
            }
        }
    }
}
