using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace ZalriliaTests
{
    /// <summary>The stand-in server, the demo user logged on, and the cache tables loaded as the start loads them.</summary>
    public sealed class CachedServer : IDisposable
    {
        internal readonly TestServer Server = new TestServer();

        public CachedServer()
        {
            // As the log-on does, the user is selected first: the program keeps the user's files (notices, columns) in its folder.
            UsersTests.SelectDemo();
            Assert.Equal(LogOnState.Succeed, LinkerManager.LogOn("demo", "demo").State);
            CacheManager.Load(TestPaths.NewTempDir());
            CacheTests.Supply();
            CacheManager.Hang();
            if (!QuoteGoodsManager.Inited) QuoteGoodsManager.Init();
        }

        /// <summary>Shows the form as MainForm.ShowMdi does, in an MDI host; closing the host closes the form.</summary>
        internal static Form ShowMdi(Form child)
        {
            var host = new Form { IsMdiContainer = true, Size = new Size(1000, 700), ShowInTaskbar = false };
            host.Show();
            child.MdiParent = host;
            child.Show();
            child.Activate();
            Application.DoEvents();
            return host;
        }

        /// <summary>The last price of the goods' tick day on the stand-in server; 0 for goods it does not quote.</summary>
        internal decimal ServerLast(QuoteGoods goods)
        {
            Zalrilia.Stubs.QuoteServer.GoodsData data;
            return Server.Server.Market.Goods.TryGetValue(goods.Id, out data) ? (decimal)data.Ticks.Last().Price : 0m;
        }

        public void Dispose()
        {
            ApplicationParamater.ServerTimeNow = DateTime.Now;
            LinkerManager.CloseAllLinker();
            Server.Dispose();
        }
    }
}
