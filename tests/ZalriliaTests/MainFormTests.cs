/*
 * Starts MainForm through the same steps as Program.Main against a test server whose users data is
 * edited beforehand so that demo lacks one module. The tests then drive MainForm's menu and bar
 * items by name through its BarManager and inspect the active MDI child. All tests share one
 * MainForm, so each test closes the windows it opens and restores the options and layouts it
 * changes. The fixture's Dispose closes the remaining children, links and server. ClosedProgram
 * runs the whole program in a child process up to its exit, and MainFormExitTests check that
 * child's output and exit code.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using Xunit;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.Windows;

namespace ZalriliaTests
{
    /// <summary>
    /// MainForm shown after the start steps of Program.Main, against the stand-in server. In the server's data copy
    /// the demo user lacks module 030017 (HK data extraction) with ModuleState="Disable".
    /// </summary>
    public sealed class MainFormFixture : IDisposable
    {
        /// <summary>
        /// The fixture owns the server and disposes it last, after every link has been closed.
        /// </summary>
        internal readonly TestServer Server;
        public readonly MainForm Form;
        public readonly BarManager Bars;

        public MainFormFixture()
        {
            // The lambda edits the server's data directory before the server serves it; here the
            // lacking module is set to Disable.
            Server = new TestServer(dir => WithoutModule(dir, "030017", "Disable"));
            // Program.Main: Nominal, server list (TestServer), users, log-on, the user selected, the cache, MainForm.
            var nominal = new Nominal();
            nominal.Load(CommonControlTests.ShippedFile(@"Config\Nominal.config"));
            ApplicationParamater.NominalInfo = nominal;
            string usersFile = Path.Combine(TestPaths.NewTempDir(), "Users.config");
            File.Copy(CommonControlTests.ShippedFile(@"Users\Users.config"), usersFile);
            UserManager.LoadUsers(usersFile);
            // The test expects null from LogOn for demo/demo; the reply then kept in LastResponse
            // supplies the maturity date copied below.
            Assert.Null(Zalrilia.Apis.Windows.Program.LogOn("demo", "demo"));
            UserInfo user = UserManager.Users.Cast<UserInfo>().FirstOrDefault(u => u.UserName == "demo");
            // If the users file holds no demo entry, one is added, so Users.Selected is never null
            // for MainForm.
            if (user == null) UserManager.Users.Add(user = new UserInfo("demo", string.Empty, false, false));
            UserManager.Users.Selected = user;
            user.MaturityDate = Zalrilia.Apis.Windows.Program.LastResponse.MaturityDate;
            // A fresh user's options (no saved file: the tool, status and news bars shown), whatever earlier tests left.
            File.Delete(Path.Combine(UserManager.UserConfigDirectory, "Options.xml"));
            // Options.xml is deleted and these three flags are set to true, so bar tests start
            // from shown bars whatever an earlier test left.
            ApplicationOptions.Default.ToolBarVisible = ApplicationOptions.Default.StatusBarVisible = ApplicationOptions.Default.NewsBarVisible = true;
            CacheManager.Load(TestPaths.NewTempDir());
            CacheTests.Supply();

            Form = new MainForm();
            bool ready = false;
            // Ready is subscribed before Show, so the event cannot be raised before the handler is
            // attached.
            Form.Ready += (s, e) => ready = true;
            Bars = ManagerOf(Form);
            // The system notice (a modal dialog four seconds after the start) is left out here; NoticeManager has its own test.
            Item("bbiSystemNotice").Visibility = BarItemVisibility.Never;
            Form.Show();
            // Start-up is complete once Ready has fired and at least one MDI child, the first
            // page, exists.
            WaitFor(() => ready && Form.MdiChildren.Length > 0, "MainForm did not load its modules and first page");
        }

        /// <summary>In the server's data copy: the demo user without the module, with the given ModuleState.</summary>
        internal static void WithoutModule(string dataDir, string module, string state)
        {
            string users = Path.Combine(dataDir, "users.xml");
            XDocument doc = XDocument.Load(users);
            XElement demo = doc.Root.Elements("User").First(u => (string)u.Attribute("UID") == "demo");
            // The code is removed together with its trailing comma; for example
            // "030016,030017,030018" becomes "030016,030018".
            demo.SetAttributeValue("ModulePremission", ((string)demo.Attribute("ModulePremission")).Replace(module + ",", ""));
            demo.SetAttributeValue("ModuleState", state);
            doc.Save(users);
        }

        /// <summary>The bar manager of a form, reached through its bars' tool strips.</summary>
        internal static BarManager ManagerOf(Form form)
        {
            // Each bar's ToolStrip sits in a BarDockControl and carries its Bar in Tag; the
            // manager of the first bar found is returned, and First throws when there is none.
            return form.Controls.OfType<BarDockControl>().SelectMany(d => d.Controls.OfType<ToolStrip>()).Select(s => s.Tag).OfType<Bar>().First().Manager;
        }

        public BarItem Item(string name)
        {
            // First throws when no item has that name, so a misspelt name fails the test at once.
            return Bars.Items.First(i => i.Name == name);
        }

        public Bar Bar(string name)
        {
            return Bars.Bars[name];
        }

        internal static void WaitFor(Func<bool> condition, string what)
        {
            // The deadline is ten seconds; until then, DoEvents lets the UI thread handle its
            // messages and timers between 20 ms sleeps.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            // The children close as the user closes them (their FormClosed drops their goods from QuoteGoodsManager); a
            // placeholder keeps each from being the last child, which MainForm does not let the user close. MainForm itself
            // is disposed, not closed: its closing stops every link and chart of the process (see MainFormExitTests).
            var placeholder = new Form { MdiParent = Form };
            // The placeholder is shown first, so none of the real children is the last child while
            // it closes.
            placeholder.Show();
            // MdiChildren returns an array, so closing children during the loop does not change
            // the sequence being looped over.
            foreach (Form child in Form.MdiChildren.Where(c => c != placeholder)) child.Close();
            placeholder.Dispose();
            // This proves every child closed, including the placeholder, which is disposed just
            // above.
            Assert.Empty(Form.MdiChildren);
            Form.Dispose();
            ApplicationParamater.ServerTimeNow = DateTime.Now;
            // Links are closed before the server goes away.
            LinkerManager.CloseAllLinker();
            Server.Dispose();
        }
    }

    public class MainFormTests : IClassFixture<MainFormFixture>
    {
        private readonly MainFormFixture f;

        public MainFormTests(MainFormFixture fixture)
        {
            f = fixture;
        }

        // The user clicks in MainForm, so it is the active window (under Xvfb earlier tests' windows may be).
        private Form Click(string item)
        {
            // MainForm is activated first, then DoEvents lets the opened window become active, so
            // the returned child is whatever window the item put in front, either new or already
            // open.
            f.Form.Activate();
            f.Item(item).PerformClick();
            Application.DoEvents();
            return f.Form.ActiveMdiChild;
        }

        private static void Close(Form child)
        {
            // DoEvents lets the FormClosed handlers run before the next step.
            child.Close();
            Application.DoEvents();
        }

        [Fact]
        public void AMarketMenuEntryOpensTheQuoteListOfThatMarket()
        {
            // The HK market menu ("021") lists the modes of the server's MarketDetail table that the user may see. The user
            // opens 行情 → 港股 and points at the entry, an item made at run time (MainForm's hover handler reads its name).
            var quote = (ToolStripMenuItem)((ToolStrip)f.Bar("barMainMenu").OwnerControl).Items.Cast<ToolStripItem>().Single(i => i.Text == "行情(&Q)");
            // The drop-downs are shown so that the run-time entries exist, and the entry's
            // OnMouseEnter is invoked through reflection because MainForm's hover handler reads
            // the entry's name.
            quote.ShowDropDown();
            var hk = (ToolStripMenuItem)quote.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "港股");
            hk.ShowDropDown();
            ToolStripItem entry = hk.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "港股主板");
            Ui.Call(entry, "OnMouseEnter", EventArgs.Empty);
            entry.PerformClick();
            f.Bars.CloseMenus();
            Application.DoEvents();
            var list = Assert.IsAssignableFrom<IQuoteListOperate>(f.Form.ActiveMdiChild);
            Assert.Contains("港股主板", f.Form.ActiveMdiChild.Text);
            Assert.NotEmpty(list.GoodsRow);
            // Every row must belong to exchange 81 and sort 10, so the list holds only that
            // entry's market.
            Assert.All(list.GoodsRow, r => Assert.Equal("81 10", r["Exchange"] + " " + r["Sort"]));
        }

        [Fact]
        public void TheSelfSelectedItemOpensTheSelfSelectedPlate()
        {
            // The goods is added to the ZXG plate and removed in finally, so later tests see the
            // plate unchanged.
            Plate plate = QuoteCategoryManager.CustomPlate["ZXG"];
            QuoteGoods goods = QuoteCategoryManager.FindGoods("17", "600602");
            plate.GoodsList.Add(goods);
            try
            {
                // Another list is opened first, so the click has to open the plate again rather
                // than find it already shown.
                QuoteListManagerOpenOther();
                var list = Assert.IsAssignableFrom<IQuoteListOperate>(Click("barButtonItem1"));
                Assert.Contains(plate.Name, f.Form.ActiveMdiChild.Text);
                // The list shows exactly the one goods added above.
                Assert.Equal(new[] { "17 600602" }, list.GoodsRow.Select(r => r["Exchange"] + " " + r["SecCode"]).ToArray());
            }
            finally
            {
                plate.GoodsList.Remove(goods);
            }
        }

        // Another list in the one quote list window, so that the self-selected plate has to be opened again.
        private static void QuoteListManagerOpenOther()
        {
            Zalrilia.Apis.QuoteList.QuoteListManager.OpenQuoteList("other", "Exchange='81'");
        }

        [Fact]
        public void TheDayKLineItemOpensTheDayChartOfTheMainGoods()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00939");
            // The main goods is set before the click because the chart opens on
            // QuoteGoodsManager.MainGoods.
            QuoteGoodsManager.MainGoods = goods;
            Form chart = Click("barButtonItem8");
            try
            {
                var view = Assert.IsAssignableFrom<IQuoteViewOperate>(chart);
                Assert.Same(goods, view.MainGoods);
                Assert.Equal(CycleType.Day, view.CurrCycleType);
            }
            finally
            {
                Close(chart);
            }
        }

        [Fact]
        public void TheLiveTradesItemOpensTheTradeDetailOfTheMainGoods()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00001");
            QuoteGoodsManager.MainGoods = goods;
            Form detail = Click("barButtonItem9");
            try
            {
                var operate = Assert.IsAssignableFrom<IQuoteDetailOperate>(detail);
                Assert.Same(goods, operate.MainGoods);
                Assert.Equal(TradeDetailType.GoodsChange, operate.DetailType);
            }
            finally
            {
                Close(detail);
            }
        }

        [Fact]
        public void TheMultiCycleItemOpensTheMultiCycleViewOfTheMainGoods()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("17", "600602");
            QuoteGoodsManager.MainGoods = goods;
            Form chart = Click("barButtonItem6");   // a chart in front: the view takes the main goods, not a list's
            Form view = Click("barButtonItem11");
            try
            {
                // A separate window proves the multi-cycle view did not reuse the chart; its
                // caption is the prefix followed by the goods name in brackets.
                Assert.NotSame(chart, view);
                Assert.Equal("多周期图[" + goods.Name + "]", view.Text);
            }
            finally
            {
                Close(view);
                Close(chart);
            }
        }

        [Fact]
        public void TheNavigationPagesNewsLinkOpensTheFinanceNewsPage()
        {
            var navigation = (Zalrilia.Apis.Information.SystemFristPageFrom)Click("barButtonItem2");
            ListBox links = Ui.Field<ListBox>(navigation.View, "m_Links");
            links.SelectedIndex = links.Items.Cast<System.Collections.Generic.KeyValuePair<string, Uri>>().ToList().FindIndex(l => l.Key == "财经新闻");
            Ui.Call(navigation.View, "FollowLink");
            Application.DoEvents();
            var news = Assert.IsType<Zalrilia.Apis.Information.WebSiteForm>(f.Form.ActiveMdiChild);
            try
            {
                Assert.Equal("/ForClient/MoreListNews.aspx", news.Text);
                Assert.Equal(WebSiteType.Finance, news.SiteType);
            }
            finally
            {
                Close(news);
                Close(navigation);
            }
        }

        [Fact]
        public void PrintToFileSavesTheActiveWindowWithItsCaptionInTheCascadeLayout()
        {
            QuoteGoodsManager.MainGoods = QuoteCategoryManager.FindGoods("81", "00939");
            Form chart = Click("barButtonItem8");
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // CreateDirectory does nothing if the desktop exists; the bitmaps listed beforehand
            // let Except find the one new file.
            Directory.CreateDirectory(desktop);
            string[] before = Directory.GetFiles(desktop, "*.bmp");
            try
            {
                Click("miCarry");
                // The bounds are set after the cascade so the window sits at a known place inside
                // the MDI area.
                chart.Bounds = new System.Drawing.Rectangle(40, 30, 400, 300);   // on the screen wherever MainForm is
                Application.DoEvents();
                UsersTests.Drive(() => Click("miPrint2File"), ExportTests.Answer(new System.Collections.Generic.List<string>()));
                // Single fails if the print wrote no new bitmap or more than one.
                string file = Directory.GetFiles(desktop, "*.bmp").Except(before).Single();
                // The window's bounds are in its parent's client coordinates and are turned into
                // screen coordinates for the copy.
                System.Drawing.Rectangle window = chart.Parent.RectangleToScreen(chart.Bounds);
                using (var saved = new System.Drawing.Bitmap(file))
                using (var screen = new System.Drawing.Bitmap(window.Width, window.Height))
                {
                    // The screen area of the window is copied into a bitmap of the same size, to
                    // be compared with the saved file.
                    using (var g = System.Drawing.Graphics.FromImage(screen)) g.CopyFromScreen(window.Location, System.Drawing.Point.Empty, window.Size);
                    Assert.Equal(window.Size, saved.Size);
                    // The caption's row: the window's position in the MDI area is not counted twice.
                    for (int x = 0; x < window.Width; x += 4) Assert.Equal(screen.GetPixel(x, 4), saved.GetPixel(x, 4));
                }
                // The file is deleted so the desktop holds no extra bitmap for later runs.
                File.Delete(file);
            }
            finally
            {
                Click("barCheckItem20");
                Close(chart);
            }
        }

        [Fact]
        public void MinimizingHidesMainFormBehindTheTrayAndTheRollingStripUntilTheStripCloses()
        {
            // Xvfb runs no window manager, so nothing iconifies the window: the state a window manager reports is set on
            // Mono's record of the window, and Resize comes as it then comes.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // Reflection reaches Mono's internal Hwnd record of MainForm's handle, where the
            // window state is cached.
            object hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetMethod("ObjectFromHandle").Invoke(null, new object[] { f.Form.Handle });
            System.Reflection.FieldInfo state = hwnd.GetType().GetField("cached_window_state", flags);
            // Minimized is stored, OnResize is raised so MainForm's resize handler sees it, and
            // the cached state is then replaced, so only that one Resize sees Minimized.
            state.SetValue(hwnd, FormWindowState.Minimized);
            typeof(Form).GetMethod("OnResize", flags).Invoke(f.Form, new object[] { EventArgs.Empty });
            state.SetValue(hwnd, (FormWindowState)(-1));
            // The rolling strip is read after the resize, which is when it is shown.
            Form strip = Zalrilia.Apis.RollingQuote.RollingManager.MainUse;
            NotifyIcon tray = Ui.Field<NotifyIcon>(f.Form, "notifyIcon1");
            try
            {
                Assert.False(f.Form.Visible);
                Assert.True(tray.Visible);
                Assert.True(strip.Visible);
                // Closing the strip brings MainForm back and hides the tray icon.
                strip.Close();
                Application.DoEvents();
                Assert.True(f.Form.Visible);
                Assert.True(strip.IsDisposed);
                Assert.False(tray.Visible);
            }
            finally
            {
                // MainForm is shown again and the strip disposed even on failure, so later tests
                // get a visible form.
                f.Form.Show();
                if (!strip.IsDisposed) strip.Dispose();
            }
        }

        [Fact]
        public void TheStartPageLayoutItemOpensTheWindowsOfTheNominalLayout()
        {
            // The shipped Nominal.config lays out the quote list and the chart of 81 00001, here with the week cycle.
            QuoteViewOpenMode mode = ApplicationOptions.Default.QuoteView.OpenMode;
            // Single fails unless the layout has exactly one SmartTechie entry; its cycle is set
            // to Week here and set back to None in finally.
            FirstPageFrom chartItem = SystemFirstPageExtendConfig.FunctionList.Single(i => i.FunName == FunctionName.SmartTechie);
            chartItem.DefaultCycle = CycleType.Week;
            Form[] before = f.Form.MdiChildren;
            Click("miNagvit");
            // Only windows that were not open before count, so the quote list, already open, is
            // not among them and must be the chart alone.
            Form[] opened = f.Form.MdiChildren.Except(before).ToArray();
            try
            {
                var chart = Assert.IsAssignableFrom<IQuoteViewOperate>(Assert.Single(opened));
                Assert.Equal("81 00001", chart.MainGoods.Id);
                Assert.Equal(CycleType.Week, chart.CurrCycleType);
                Assert.Contains(f.Form.MdiChildren, c => c is IQuoteListOperate);
            }
            finally
            {
                chartItem.DefaultCycle = CycleType.None;
                foreach (Form child in opened) Close(child);
                // The open mode is saved at the start and restored here, whatever the layout did
                // to it.
                ApplicationOptions.Default.QuoteView.OpenMode = mode;
            }
        }

        [Fact]
        public void TheCustomLayoutOpensEachChartEntryInItsOwnCycle()
        {
            QuoteViewOpenMode mode = ApplicationOptions.Default.QuoteView.OpenMode;
            // With NewForm, each chart entry gets its own window, so the two entries give two
            // views.
            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.NewForm;
            var layout = SystemFirstPageExtendConfig.FunctionList.ToList();
            // The layout is copied before clearing and is put back in finally.
            SystemFirstPageExtendConfig.FunctionList.Clear();
            SystemFirstPageExtendConfig.FunctionList.Add(new FirstPageFrom { FunName = FunctionName.QuoteView, DefaultCycle = CycleType.KLine, Width = 300, Height = 200 });
            SystemFirstPageExtendConfig.FunctionList.Add(new FirstPageFrom { FunName = FunctionName.QuoteView, DefaultCycle = CycleType.Minute, Width = 300, Height = 200 });
            Form[] before = f.Form.MdiChildren;
            try
            {
                Click("barckUserCustom");
                var cycles = f.Form.MdiChildren.Except(before).OfType<IQuoteViewOperate>().Select(v => v.CurrCycleType);
                // Sorting by descending enum value makes the check independent of the order in
                // which the views opened.
                Assert.Equal(new[] { CycleType.KLine, CycleType.Minute }, cycles.OrderByDescending(c => c).ToArray());
            }
            finally
            {
                SystemFirstPageExtendConfig.FunctionList.Clear();
                SystemFirstPageExtendConfig.FunctionList.AddRange(layout);
                ApplicationOptions.Default.QuoteView.OpenMode = mode;
                Click("barCheckItem20");
                foreach (Form child in f.Form.MdiChildren.Except(before)) Close(child);
            }
        }

        [Fact]
        public void ItemsOfAModuleTheUserLacksAreDisabled()
        {
            // Disable comes from the fixture's edited data copy.
            Assert.Equal(ModuleState.Disable, PremissionHelper.ModuleState);
            Assert.False(f.Item("barHKStockDataDistll").Enabled);   // 030017, not held
            Assert.True(f.Item("btnDomesticDistll").Enabled);       // 030016, held
            // With Disable, the lacking module's item stays visible but disabled; compare
            // ItemsOfAModuleTheUserLacksAreHiddenWhenTheStateIsHide, where Hide makes it Never
            // visible.
            Assert.Equal(BarItemVisibility.Always, f.Item("barHKStockDataDistll").Visibility);
        }

        [Fact]
        public void TheToolBarStatusBarAndNewsBarItemsShowAndHideTheirBars()
        {
            ApplicationOptions options = ApplicationOptions.Default;
            BarDockStyle mode = options.ToolBarMode;
            try
            {
                // The self-selected plate puts a quote list in front, so the tool bar toggled is
                // the list's; the chart's bar stays hidden.
                Click("barButtonItem1");
                Click("chkTools");
                Assert.False(f.Bar("barQuoteListOperator").Visible);
                Assert.False(options.ToolBarVisible);
                Click("chkTools");
                Assert.True(f.Bar("barQuoteListOperator").Visible);
                Assert.False(f.Bar("barQuoteView").Visible);

                Click("barToolRight");
                Assert.Equal(BarDockStyle.Right, f.Bar("barQuoteListOperator").DockStyle);
                Assert.Equal(BarDockStyle.Right, options.ToolBarMode);

                Click("chkStatusBar");
                Assert.False(f.Bar("barStatus").Visible);
                Assert.False(options.StatusBarVisible);
                Click("chkStatusBar");
                Assert.True(f.Bar("barStatus").Visible);

                bool news = f.Bar("barNewsRect").Visible;
                Click("barNewsRolling");
                Assert.Equal(!news, f.Bar("barNewsRect").Visible);
                Assert.Equal(!news, options.NewsBarVisible);
                Click("barNewsRolling");
                Assert.Equal(news, f.Bar("barNewsRect").Visible);
            }
            finally
            {
                // The dock mode saved at the start is restored through the matching item; any mode
                // other than Left, Top or Bottom restores Right.
                f.Item(mode == BarDockStyle.Left ? "barToolLeft" : mode == BarDockStyle.Top ? "barToolTop" : mode == BarDockStyle.Bottom ? "barToolBottom" : "barToolRight").PerformClick();
            }
        }

        /// <summary>At each server outage, hovering 系统信息 offers the re-login form, which logs on once the server is back.</summary>
        [Fact]
        public void TheReLoginFormIsOfferedAndLogsOnAtEachOutage()
        {
            // The item's first link is taken from its private links list so that the hover can be
            // raised on it.
            BarItemLink link = Ui.Field<System.Collections.Generic.List<BarItemLink>>(f.Item("barButtonItem4"), "links")[0];
            for (int outage = 1; outage <= 2; outage++)
            {
                // Disposing the server makes MainForm notice the outage, which the wait checks
                // through its IsEnadble field going false.
                f.Server.Server.Dispose();
                Ui.WaitFor(() => !Ui.Field<bool>(f.Form, "IsEnadble"), "outage " + outage + " went unnoticed");
                // The highlight handler is called directly with the link, as hovering 系统信息 would
                // call it.
                Ui.Call(f.Form, "barManager1_HighlightedLinkChanged", f.Bars, new HighlightedLinkChangedEventArgs(link, null));
                ReLoginFrom form = Ui.Field<ReLoginFrom>(f.Form, "fr");
                Assert.True(form.Visible, "no re-login form at outage " + outage);
                // The server is restarted before the log-on click, and the wait ends only when the
                // re-login form is disposed and MainForm is enabled again; the loop repeats this
                // to show a second outage is handled too.
                f.Server.Restart();
                Ui.Field<TextBox>(form, "m_Password").Text = "demo";
                Ui.Field<Button>(form, "m_LogOn").PerformClick();
                Ui.WaitFor(() => form.IsDisposed && Ui.Field<bool>(f.Form, "IsEnadble"), "the re-login did not log on at outage " + outage);
            }
        }
    }

    /// <summary>
    /// The program in a child process: its own start through the login form (demo/demo, the server list pointed at the
    /// test server; demo lacking module 030017 with ModuleState="Hide"), then 系统 → 退出 answered with OK
    /// (ZalriliaTests.Program.RunProgramAndClose). MainForm's closing stops every link and chart and exits the
    /// application, so it cannot run in the test process.
    /// </summary>
    public sealed class ClosedProgram
    {
        /// <summary>
        /// App is the directory the child runs from; its Config and Users folders are the ones read
        /// and written below.
        /// </summary>
        public readonly string App = ProgramStartTests.AppCopy();
        public readonly string Output;
        public readonly int ExitCode;

        public ClosedProgram()
        {
            // Here the lacking module's state is Hide, and the server is disposed only after the
            // child has exited.
            using (var server = new TestServer(dir => MainFormFixture.WithoutModule(dir, "030017", "Hide")))
            {
                string list = Path.Combine(App, "Config", "ServerList.config");
                // The server list's entry is repointed to the test server's port before the child
                // starts.
                File.WriteAllText(list, File.ReadAllText(list).Replace("9010", server.Port.ToString()));
                // The child is started with the "mainform" argument; the constructor waits until
                // it exits and keeps its exit code and output for the tests.
                using (var child = new Child(App, "ZalriliaTests.exe", "mainform"))
                {
                    ProgramStartTests.WaitFor(() => child.HasExited, child, "the program did not end");
                    ExitCode = child.ExitCode;
                    Output = child.Output;
                }
            }
        }
    }

    public class MainFormExitTests : IClassFixture<ClosedProgram>
    {
        private readonly ClosedProgram run;

        public MainFormExitTests(ClosedProgram run)
        {
            this.run = run;
        }

        [Fact]
        public void ExitFromTheMenuAsksSavesTheUserAndEndsTheProgram()
        {
            // The child writes this line when asked the exit question, so the menu's exit did ask
            // before closing.
            Assert.Contains("asked 退出询问", run.Output);
            Assert.Equal(0, run.ExitCode);
            Assert.Contains("exit 0", run.Output);
            // Written only by MainForm's closing (UserManager.SaveUserConfig).
            Assert.True(File.Exists(Path.Combine(run.App, "Users", "demo", "Options.xml")), "the user's options were not saved");
        }

        [Fact]
        public void ItemsOfAModuleTheUserLacksAreHiddenWhenTheStateIsHide()
        {
            // With Hide, the lacking module's item is still enabled but never visible, while the
            // held module's item stays always visible.
            Assert.Contains("item barHKStockDataDistll 030017 True Never", run.Output);
            Assert.Contains("item btnDomesticDistll 030016 True Always", run.Output);
        }
    }
}
