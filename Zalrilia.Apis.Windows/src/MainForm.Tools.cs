/*
 * Handles the main window's toolbar and menu commands; most handlers get a form from a manager
 * class and either pass it to ShowMdi or show it as a modal dialog. Modal dialogs have their
 * change events attached only while they are open. The condition alarm keeps the
 * ConditionVigilance window in a field and subscribes to QuoteScoutOption events, whose handlers
 * use Invoke to play a sound and reveal that window. A global hotkey with id 1000 is registered on
 * activation and unregistered on Leave. WndProc turns that hotkey into HidForm, which uses Flage
 * to toggle this form, its owned forms and several outside windows together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.QuoteScout.DataModel;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.RollingQuote;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.InformationNotify;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Users;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Zalrilia.Diagnostics;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.InvestLog;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 國內站期貨衍生品-數據交易平盤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDomesticDistll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern as the other open handlers: the manager builds the form and ShowMdi
            // receives it. The handler keeps no reference, so later access goes through
            // ActiveMdiChild or MdiChildren.
            QuoteDataDistillFrom form = DataOperateManager.OpenDomesticDataDistill();
            ShowMdi(form);
        }

        /// <summary>
        /// 打開 AH股溢折報警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barAHYJ_ItemClick(object sender, ItemClickEventArgs e)
        {
            AHStockBalanceFrom form = PlusManager.OpenAHStockFrom();
            ShowMdi(form);
        }

        /// <summary>
        /// 打開 AH股行情列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barAHFS_ItemClick(object sender, ItemClickEventArgs e)
        {
            AHQuoteViewFrom form = PlusManager.OpenQuoteView();
            ShowMdi(form);
        }

        /// <summary>
        /// 緩存條循環一段時間後隱藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Each tick of timer2 only delegates to HideCacheBar; this handler never changes the
            // timer's own state.
            HideCacheBar();
        }

        /// <summary>
        /// 隱藏緩存條的顯示
        /// </summary>
        private void HideCacheBar()
        {
            // Assigns the same value on every call, so repeated ticks leave the bar unchanged
            // after the first one.
            this.quoteStaticBar1.Visible = true;
        }

        /// <summary>
        /// 打開 AB股專家
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barABYJ_ItemClick(object sender, ItemClickEventArgs e)
        {
            ABStockBalanceFrom form = PlusManager.OpenABStockFrom();
            ShowMdi(form);
        }

        /// <summary>
        /// 打開 AB股行情列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barABFS_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The AB list is typed as AHQuoteViewFrom, the same form class the AH list uses; only
            // the manager method that creates it differs.
            AHQuoteViewFrom form = PlusManager.OpenABQuoteView();
            ShowMdi(form);
        }

        /// <summary>
        /// 顯示或隱藏憑窗上的圖檔窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barDrawOnOff_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The as-cast yields null when there is no active child or the child is not a quote
            // view; in that case both branches below do nothing.
            IQuoteViewOperate form = ActiveMdiChild as IQuoteViewOperate;
            // A checked item passes false to hide the chart, and an unchecked item passes true to
            // show it. Only the active MDI child changes; other open quote views keep their
            // current chart state.
            if (barDrawOnOff.Checked)
            {

                if (form != null)
                {
                    form.SetChartDisplayState(false);
                }
            }
            else
            {
                if (form != null)
                {
                    form.SetChartDisplayState(true);
                }
            }
        }

        /// <summary>
        /// 投資日誌管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barInvestLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The handler is attached just before the modal ShowDialog and removed after it
            // returns, so the log form can raise investChange only while it is open.
            InvestLogFrom investLog = InvestManages.OpenInvestLogForm();
            investLog.investChange += new EventHandler(form_investChange);
            // Setting Owner to this also lets HidForm hide and restore the form along with the
            // main window.
            investLog.Owner = this;
            investLog.ShowInTaskbar = false;
            investLog.ShowDialog(this);
            // Removing through a new delegate works because delegate equality compares the target
            // and the method.
            investLog.investChange -= new EventHandler(form_investChange);
        }

        /// <summary>
        /// 日誌有變化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void form_investChange(object sender, EventArgs e)
        {
            // Only the active MDI child reloads its investment log; other open quote views are not
            // refreshed by this change.
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate quoter = this.ActiveMdiChild as IQuoteViewOperate;
                quoter.RepeatLoadInvestLog();
            }
        }

        /// <summary>
        /// 下乘主盯盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barMainWatch_ItemClick(object sender, ItemClickEventArgs e)
        {
           
        }

        /// <summary>
        /// 条件预警委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void QuoteScoutOption_AlarmEvent(object sender, AlarmArg e)
        {
            // The sound plays only when alarms are switched on and an alarm window has been
            // opened. Invoke runs both steps on the thread that owns this form's handle, and the
            // raising thread waits until they finish.
            if (QuoteScoutOption.IsStartAlarm && ConditionVigilance != null)
            {
                this.Invoke(new MethodInvoker(QuoteScoutOption.PlayMusic));
        
                // When the main form is minimized the sound still plays, but the alarm window is
                // not brought up.
                if (this.WindowState != FormWindowState.Minimized)
                {
                  this.Invoke(new MethodInvoker(ResetCf));
                }
            }
        }

        private void ResetCf()
        {     
            // Both branches end with the alarm window made visible; its WindowState itself is not
            // changed.
            if (this.ConditionVigilance.WindowState != FormWindowState.Minimized)
            {
                this.ConditionVigilance.Visible = true;
            }
            else
            {
                this.ConditionVigilance.Visible = true;
            }
        }

        /// <summary>
        /// 停止播放音乐委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void QuoteScoutOption_PlayNotify(object sender, EventArgs e)
        {
            // The icon index tracks the alarm switch: 3 while alarms are on, which matches the
            // index set when the window opens, and 2 when they are off. Only the off case also
            // activates the main form.
            if (QuoteScoutOption.IsStartAlarm)
            {
                barConditon.ImageIndex = 3;
            }
            else
            {
                barConditon.ImageIndex = 2;
                this.Activate();
            }
        }

        /// <summary>
        /// 条件预警品种设定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barConditon_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The manager's flag marks a closed alarm window. Clearing the field here means the
            // code below opens a new window instead of calling Show on a disposed form.
            if (QuoteScontManager.IsDisposedConditionVigilance)
            {
                ConditionVigilance = null;
            }

            // An alarm window that is still alive is simply shown again and focused, with no
            // prompt.
            if (ConditionVigilance != null)
            {
                ConditionVigilance.Show();
                ConditionVigilance.Activate();
            }
            else
            {
                // With no alarm items configured, the user is offered the settings dialog instead,
                // and the alarm window is not opened on this click.
                if (QuoteScoutOption.PredictVigilanceList.Count == 0)
                {
                    if (MessageDialog.Show(this, "您还没有设置预警商品？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        QuoteScontManager.OpenVigilanceSet().ShowDialog(this);
                    }
                }
                else
                {
                    if (MessageDialog.Show(this, "您确定要打开条件预警吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        ConditionVigilance = QuoteScontManager.OpenConditionVigilance();

                        // The flag is reset right after opening so that the next click reuses this
                        // window until it is closed again.
                        QuoteScontManager.IsDisposedConditionVigilance = false; 
                      
                        if (ConditionVigilance != null)
                        {
                            // Each handler is removed before it is added, so opening the window
                            // again does not stack duplicate handlers that would play the sound or
                            // change the icon more than once.
                            QuoteScoutOption.AlarmEvent -= new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);
                            QuoteScoutOption.AlarmEvent += new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);

                            QuoteScoutOption.PlayNotify -= new EventHandler(QuoteScoutOption_PlayNotify);
                            QuoteScoutOption.PlayNotify += new EventHandler(QuoteScoutOption_PlayNotify);

                            this.ConditionVigilance.Show();
                            barConditon.ImageIndex = 3;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 行情小飞机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barRadar_ItemClick(object sender, ItemClickEventArgs e)
        {
           
        }

        /// <summary>
        /// 添加商品变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void form_AddGoodsChange(object sender, EventArgs e)
        {
            // Unlike the investment-log change, every MDI child that implements IQuoteViewOperate
            // is told about the goods change, not only the active one.
            IQuoteViewOperate q = null;
            foreach (Form mdiForm in this.MdiChildren)
            {
                if (mdiForm is IQuoteViewOperate)
                {
                    q = mdiForm as IQuoteViewOperate;
                    if (q != null)
                    {
                        q.AddgoodsChange();
                    }
                }
            }
        }

        /// <summary>
        /// “添加商品管理”按钮，打开添加商品界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAddGoods_ItemClick(object sender, ItemClickEventArgs e)
        {
            // AddGoodsChange is attached only for the lifetime of the modal dialog and removed
            // after ShowDialog returns.
            AddGoodsManageForm goodsMag = AddGoodsToViewManager.OpenAddGoodsManage();
            goodsMag.AddGoodsChange += new EventHandler(form_AddGoodsChange);
            goodsMag.ShowDialog(this);
            goodsMag.AddGoodsChange -= new EventHandler(form_AddGoodsChange);
        }

        /// <summary>
        /// 激活申请重新登陆界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barManager1_HighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
        {
            // Hovering over the item named barButtonItem4 does one of two things. When IsEnadble
            // is false, it pops up the relogin form. Otherwise it shows the timed-out link form,
            // but only if OutTimeQuoteLinker holds at least one entry.
            if (!IsEnadble)
            {
                if (e.Link != null && e.Link.Item.Name.Equals("barButtonItem4"))
                {
                    // The popup is placed up and left of the link. The link bounds are treated as
                    // client coordinates and converted with PointToScreen. For a link at (500,
                    // 10), a form height of 600 and a popup height of 150, the point is x = 500 -
                    // 230 = 270 and y = 10 + 600 - 70 - 150 = 390 before conversion.
                    if (fr == null)
                    {
                        fr = new ReLoginFrom();
                        fr.StartPosition = FormStartPosition.Manual;
                        int x = e.Link.Bounds.Location.X - 230;
                        int y = e.Link.Bounds.Location.Y + this.Height - 70 - fr.Height;
                        Point p = new Point(x, y);
                        p = this.PointToScreen(p);
                        fr.Location = p;
                        fr.Visible = true;
                        fr.Show();
                        return;
                    }
                    else
                    {
                        // Once the relogin form reports that its request was sent, hovering does
                        // nothing, so the user cannot open a second request window.
                        if (!fr.IsSendedRequest)
                        {
                            // A live form is moved back beside the link and restored. A disposed
                            // one is replaced with a new instance placed the same way.
                            if (!fr.IsDisposed)
                            {
                                int x = e.Link.Bounds.Location.X - 230;
                                int y = e.Link.Bounds.Location.Y + this.Height - 70 - fr.Height;
                                Point p = new Point(x, y);
                                p = this.PointToScreen(p);
                                fr.Location = p;
                                fr.Visible = true;
                                fr.WindowState = FormWindowState.Normal;
                                fr.Activate();
                                fr.Show();
                                return;
                            }
                            else
                            {
                                fr = new ReLoginFrom();
                                fr.StartPosition = FormStartPosition.Manual;
                                int x = e.Link.Bounds.Location.X - 230;
                                int y = e.Link.Bounds.Location.Y + this.Height - 70 - fr.Height;
                                Point p = new Point(x, y);
                                p = this.PointToScreen(p);
                                fr.Location = p;
                                fr.Visible = true;
                                fr.Show();
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // This path uses offsets of 225 and 60 instead of 230 and 70, and it needs at
                // least one timed-out linker before it does anything.
                if (e.Link != null && e.Link.Item.Name.Equals("barButtonItem4") && LinkerManager.OutTimeQuoteLinker.Count > 0)
                {
                    if (from == null)
                    {
                        from = new QuoteLinkOutTimeForm();
                        from.StartPosition = FormStartPosition.Manual;
                        int x = e.Link.Bounds.Location.X - 225;
                        int y = e.Link.Bounds.Location.Y + this.Height - 60 - from.Height;
                        Point p = new Point(x, y);
                        p = this.PointToScreen(p);
                        from.Location = p;
                        from.WindowState = FormWindowState.Normal;
                        from.Visible = true;
                        from.Show();
                        return;
                    }
                    else
                    {
                        // An existing live form is restored and activated in place; unlike the
                        // relogin path, it is not moved back beside the link.
                        if (!from.IsDisposed)
                        {
                            from.WindowState = FormWindowState.Normal;
                            from.Visible = true;
                            from.Activate();
                            from.Show();
                            return;
                        }
                        else
                        {
                            from = new QuoteLinkOutTimeForm();
                            from.StartPosition = FormStartPosition.Manual;
                            int x = e.Link.Bounds.Location.X - 225;
                            int y = e.Link.Bounds.Location.Y + this.Height - 60 - from.Height;
                            Point p = new Point(x, y);
                            p = this.PointToScreen(p);
                            from.Location = p;
                            from.Visible = true;
                            from.WindowState = FormWindowState.Normal;
                            from.Show();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 最新消息窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barCkMyfromation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Checking the item opens a new news window, and unchecking it closes the one held in
            // infromManager.
            if (barCkMyfromation.Checked)
            {
                string informationUrl = "";
                // A missing root falls back to a built-in address. If the root's text is empty,
                // the item is unchecked again and no window is opened.
                if (ApplicationParamater.MyInfromationRoot == null)
                {
                    informationUrl = "http://news.example/";
                }
                else
                {
                    informationUrl = ApplicationParamater.MyInfromationRoot.ToString();
                }
                if (String.IsNullOrEmpty(informationUrl))
                {
                    barCkMyfromation.Checked = false;
                    return;
                }

                // The root is joined directly to the relative path, so it must end with a
                // separator. GroupID receives the user group code and LoginName receives the
                // selected user's name.
                string serverURlAction = string.Format(informationUrl + "newsprop/Default.aspx?GroupID={0}&LoginName={1}", PremissionHelper.UserGroupCode.ToString(), UserManager.Users.Selected.UserName);

                // The default and error pages come from application settings and are resolved
                // against the startup directory. The error page is what SetUrl gets as its
                // fallback.
                string localURLAction = System.IO.Path.Combine(Application.StartupPath, Properties.Settings.Default.DefaultPage);
                string errorLocalURlAction = System.IO.Path.Combine(Application.StartupPath, Properties.Settings.Default.ErrorPage);

                // Each check creates a new window and overwrites the previous reference; the
                // earlier form is not closed here.
                infromManager = new InformManagerFrom(localURLAction);
                infromManager.Icon = ApplicationParamater.NominalInfo.ApplicationIcon;
                infromManager.ShowIcon = true;
                // The remove-then-add sequence leaves exactly one ClosedNotify subscription on
                // this new instance.
                infromManager.ClosedNotify -= new EventHandler(infromManager_ClosedNotify);
                infromManager.ClosedNotify += new EventHandler(infromManager_ClosedNotify);
                infromManager.BringToFront();
                // Owner makes HidForm include this window. SetUrl runs only after Show, so the
                // local default page is what appears first.
                infromManager.Owner = this;
                infromManager.Show();
                infromManager.SetUrl(serverURlAction, errorLocalURlAction);

            }
            else
            {
                // The null check covers unchecking before any window was ever opened.
                if (infromManager != null)
                {
                    infromManager.Close();                
                }
            }
        }

        /// <summary>
        /// 热键隐藏和显示所有窗口
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // 0x0312 is the Win32 WM_HOTKEY message, and WParam carries the id passed to
                // RegisterHotKey. Only id 1000, which MainForm_Activated registers, toggles the
                // windows. Every message, including this one, is still passed to base.WndProc.
                case 0x0312:
                    IntPtr intPtr = m.WParam;
                    int id = intPtr.ToInt32();
                    if(id == 1000)
                    {
                        this.Invoke(new MethodInvoker(HidForm));
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 隐藏和显示所有窗口
        /// </summary>
        private void HidForm()
        {
            // This first flip is overridden by both branches below, which set Visible explicitly;
            // Flage true means the windows are currently shown.
            this.Visible = !this.Visible;

            if (Flage)
            {
                // Only forms whose Owner is this main form are hidden, such as the investment log
                // and the news window. MDI children disappear with their parent.
                foreach (Form item in Application.OpenForms)
                {
                    if (item.Owner == this)
                    {
                        item.Hide();
                    }
                }
                // Passing 0 to ShowWindow hides the outside windows, and passing 1 shows them in
                // their normal state.
                HideOrShowWindows(0);
                this.Visible = false;
                Flage = false;
            }
            else
            {
                this.Visible = true; 
                // Owned forms are brought forward and restored from any minimized or maximized
                // state before being shown.
                foreach (Form item in Application.OpenForms)
                {
                    if (item.Owner == this)
                    {
                        item.BringToFront();
                        item.WindowState = FormWindowState.Normal;
                        item.Show();
                    }
                }
                HideOrShowWindows(1);
                Flage = true;
            }
        }


        /// <summary>
        /// 隐藏边角小窗口
        /// </summary>
        /// <param name="temp"></param>
        private void HideOrShowWindows(int temp)
        {
            // Each lookup finds at most one top-level window, the first is by class name and the
            // rest are by exact title. A window that is not open returns IntPtr.Zero and is
            // skipped.
            IntPtr intpr = NativeMethod.FindWindow("SciCalc", null);
            if (intpr != IntPtr.Zero)
            {
                NativeMethod.ShowWindow(intpr, (uint)temp);
            }

            IntPtr intprTwo = NativeMethod.FindWindow(null, "公式管理器");
            if (intprTwo != IntPtr.Zero)
            {
                NativeMethod.ShowWindow(intprTwo, (uint)temp);
            }

            IntPtr intprThree = NativeMethod.FindWindow(null, "公式编辑平台");
            if (intprThree != IntPtr.Zero)
            {
                NativeMethod.ShowWindow(intprThree, (uint)temp);
            }

            IntPtr intprFour = NativeMethod.FindWindow(null, "Control Panel");
            if (intprFour != IntPtr.Zero)
            {
                NativeMethod.ShowWindow(intprFour, (uint)temp);
            }
        }

        /// <summary>
        /// 所有窗口失去焦点时，取消热键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Leave(object sender, EventArgs e)
        {
            // Releases hotkey id 1000 so the key combination reaches other programs;
            // MainForm_Activated registers it again when this form is activated.
            HotKey.UnregisterHotKey(this.Handle, 1000);
        }

        /// <summary>
        /// 窗口激活时，按默认热键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // Reading Handle would force the window handle to be created, so registration waits
            // until the handle already exists.
            if (this.IsHandleCreated)
            {
                // Stored option values are cast directly to enums. Zero modifiers fall back to Alt
                // and a key of None falls back to F1, so with no settings the hotkey is Alt+F1.
                KeyModifiers keyModifiers = (KeyModifiers)ApplicationOptions.Default.KeyModifiers;
                System.Windows.Forms.Keys key = (Keys)ApplicationOptions.Default.MainPress;
                if (keyModifiers == 0)
                {
                    keyModifiers = KeyModifiers.Alt;
                }

                if (key == Keys.None)
                {
                    key = Keys.F1;
                }

                HotKey.RegisterHotKey(this.Handle, 1000, keyModifiers, key);
            }
        }

        /// <summary>
        /// 图文打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barCheckItem5_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The print button's visibility simply follows the check state of this item.
            if (barCheckItem5.Checked)
            {
                barPrint.Visible = true;
            }
            else
            {
                barPrint.Visible = false;
            }
        }

        /// <summary>
        /// 板块设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miPlateGoodsSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The plate goods dialog is owned by this form; which plates exist is handled entirely
            // inside UserManager.
            UserManager.ShowPlateGoodsDialog(this);
        }

        /// <summary>
        /// 通知管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem83_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The notice form is opened with this window as its parent argument.
            NoticeManager.ShowNoticeForm(this, false);
        }

        /// <summary>
        /// 释放窗口
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose. UnregistEvents runs on
            // every call, before the base class releases the handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnregistEvents();
            base.Dispose(disposing);
        }
    }
}
