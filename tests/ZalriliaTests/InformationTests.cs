/*
 * Checks the information windows against the logged-on test server: the F10 site form, the
 * more-news address, the navigation page, the economic calendar and help, the news centre and the
 * news pop-up. Pages do not show in a browser here, so the tests read the page text and link list
 * from private fields of each form's WebPageView through Ui.Field and Ui.Call. InfoManager hands
 * back an already open form when the same kind of site is opened again, and the tests check that
 * reuse. Most tests dispose their forms in finally so that a failed assert leaves no window
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.InformationNotify;
using static ZalriliaTests.Ui;

namespace ZalriliaTests
{
    /// <summary>
    /// One LoggedOnServer is shared by every test in the class, so the pages are served by one
    /// server whose root the log-on reply set.
    /// </summary>
    public class InformationTests : IClassFixture<LoggedOnServer>
    {
        private readonly LoggedOnServer fixture;

        public InformationTests(LoggedOnServer fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>The stand-in server's pages, where the log-on reply points the information roots.</summary>
        private Uri Root { get { return new Uri(fixture.Server.Server.Web.Root); } }

        /// <summary>The text the page view shows (the text view that stands in for the browser under Mono).</summary>
        private static string Shown(WebPageView view)
        {
            // The field is reached by name through reflection, so renaming m_Text in WebPageView
            // breaks these tests at run time rather than at compile time.
            return Field<TextBox>(view, "m_Text").Text;
        }

        private static ListBox Links(WebPageView view)
        {
            // Its items are pairs of link text and target Uri; the tests find a link by its Key.
            return Field<ListBox>(view, "m_Links");
        }

        [Fact]
        public void F10PageOfAGoodsShowsTheServedTextAndGoesBack()
        {
            // The address as MainForm builds it for F10.
            var form = (WebSiteForm)InfoManager.OpenSubSite(WebSiteType.F10, "ForClient/SmpileF10/SF10.aspx?TradeCode=00001&exchange=81&IsFree=1");
            try
            {
                // The relative address is resolved against Root, while the caption holds only the
                // path, without the query string.
                Assert.Equal(new Uri(Root, "ForClient/SmpileF10/SF10.aspx?TradeCode=00001&exchange=81&IsFree=1"), form.Url);
                Assert.Equal("/ForClient/SmpileF10/SF10.aspx", form.Text);
                Assert.Contains("商品: 00001 交易所 81 港岛实业", Shown(form.View));
                Assert.Equal(WebSiteType.F10, form.SiteType);

                // Another goods' F10 goes to the same form; back shows the first again.
                Assert.Same(form, InfoManager.OpenSubSite(WebSiteType.F10, "ForClient/SmpileF10/SF10.aspx?TradeCode=00939&exchange=81&IsFree=1"));
                // The second goods' name shows in the same form, so OpenSubSite navigates the open
                // F10 form instead of opening another one.
                Assert.Contains("华建银行H", Shown(form.View));
                var nav = (IWebNavigate)form;
                Assert.True(nav.CanGoBack);
                // Going back returns to the first goods' page, and the second page is then ahead
                // in the history, which makes CanGoForward true.
                nav.GoBack();
                Assert.Contains("港岛实业", Shown(form.View));
                Assert.True(nav.CanGoForward);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void MoreNewsOfTheOlderSiteWithoutAGoodsIsTheWholeList()
        {
            // With 0, meaning no goods, the address is the whole news list on the information
            // root.
            Assert.Equal(new Uri(ApplicationParamater.InformationRoot, "/ForClient/MoreListNews.aspx"), NewsRelevanceExpress.GetMoreNews(0));
        }

        [Fact]
        public void NavigationPageRaisesItsFunctionLinksInsteadOfFollowingThem()
        {
            SystemFristPageFrom form = InfoManager.OpenNagetive();
            try
            {
                var entered = new List<string>();
                // Each function link the page raises is recorded by its UrlSite.
                form.FunctionEnter += (s, e) => entered.Add(e.UrlSite);
                Assert.Contains("userGroup = 100", Shown(form.View));
                ListBox links = Links(form.View);
                Uri page = form.Url;
                links.SelectedIndex = links.Items.Cast<KeyValuePair<string, Uri>>().ToList().FindIndex(l => l.Key == "香港股票");
                // After the link is followed, the Url stays the same and there is no back history,
                // so the page did not navigate; the function code is the part after '?'.
                Call(form.View, "FollowLink");
                Assert.Equal("hqbj_hkgp", Assert.Single(entered).Split('?')[1]);
                Assert.Equal(page, form.Url);
                Assert.False(form.CanGoBack);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void EconomicCalendarAndHelpOpenTheirPagesInTheirOwnForms()
        {
            Form calendar = InfoManager.OpenEconomyIndex(WebSiteType.HKCalendar);
            Form help = InfoManager.OpenOperateHelp();
            try
            {
                Assert.Equal("/ForClient/Economy/HKCalendar.aspx", calendar.Text);
                Assert.Contains("userGroup = 100", Shown(((WebPageForm)calendar).View));
                Assert.Equal("/help/OperateGuide.aspx", help.Text);
                Assert.NotSame(calendar, help);
                // Opening the same economy index again returns the form that is already open.
                Assert.Same(calendar, InfoManager.OpenEconomyIndex(WebSiteType.HKCalendar));
            }
            finally
            {
                calendar.Dispose();
                help.Dispose();
            }
        }

        [Fact]
        public void NewsCentreShowsTheServerPageOrTheLocalErrorPageAndReportsItsClosing()
        {
            string errorPage = CommonControlTests.ShippedFile(@"Config\Error.htm");
            var form = new InformManagerFrom(CommonControlTests.ShippedFile(@"Config\Default.htm"));
            bool closedDisposed = false;
            // IsDisposed is read when the notification comes, so the flag is true only if
            // ClosedNotify fires after the window is disposed.
            form.ClosedNotify += (s, e) => closedDisposed = form.IsDisposed;
            form.Show();
            Assert.Contains("正在打开资讯中心", Shown(form.View));

            // The second argument is the local page shown when the server page cannot be loaded.
            form.SetUrl(Root + "newsprop/Default.aspx?GroupID=100&LoginName=demo", errorPage);
            Assert.Contains("LoginName = demo", Shown(form.View));
            Assert.Equal("资讯中心 - /newsprop/Default.aspx", form.Text);

            // ClosedPort gives a port with nothing listening, so the load fails and the local
            // error page's text shows.
            form.SetUrl("http://127.0.0.1:" + TestServer.ClosedPort() + "/newsprop/Default.aspx", errorPage);
            Assert.Contains("暂时无法连接资讯服务器", Shown(form.View));

            form.Close();
            // The notification can come after Close returns, so events are pumped until it arrives
            // or the wait times out.
            WaitFor(() => closedDisposed, "ClosedNotify did not come after the window was gone");
        }

        [Fact]
        public void NewsPopUpShowsOnlyWhenItsPageCanBeRead()
        {
            using (var form = new InfromNotifyForm())
            {
                string url = Root + "newsprop/SPOP.aspx?GroupID=100&NewsTime=2026-12-13 09:00:00";
                // IsHasAccess probes the address first: true for the served page and false for the
                // closed port, which decides whether the pop-up shows at all.
                Assert.True(form.IsHasAccess(url));
                form.SetUrl(url);
                Assert.Contains("NewsTime = 2026-12-13 09:00:00", Shown(form.View));
                Assert.False(form.IsHasAccess("http://127.0.0.1:" + TestServer.ClosedPort() + "/newsprop/SPOP.aspx"));
            }
        }
    }
}
