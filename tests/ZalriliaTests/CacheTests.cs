using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace ZalriliaTests
{
    public class CacheTests
    {
        /// <summary>
        /// Lets CacheManager's timer fire as it would once the server clock has moved on by half a day: it then
        /// loads the local files and asks the server for the rows changed since each table's time.
        /// </summary>
        internal static void Supply()
        {
            // Set only for the Finished report in Online mode, so a finished pass over the local
            // files alone does not release the wait.
            var finished = new ManualResetEvent(false);
            EventHandler<CacheProgressEventArgs> progress = (s, e) => { if (e.CurrentCache == CacheType.Finished && e.Mode == CacheLoadMode.Online) finished.Set(); };
            // Subscribed before the timer runs so the Finished report cannot be missed, and
            // removed in finally so repeated Supply calls do not pile handlers onto the static
            // event.
            CacheManager.ProgressChanged += progress;
            try
            {
                // Adds to the current value, not to DateTime.Now, so two calls in one test move
                // the clock 26 hours ahead.
                ApplicationParamater.ServerTimeNow = ApplicationParamater.ServerTimeNow.AddHours(13);
                // Reflection on the private static handler, with a null sender and null args; if
                // the method is renamed, GetMethod returns null and Invoke throws
                // NullReferenceException.
                typeof(CacheManager).GetMethod("m_Timer_Elapsed", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, null });
                // WaitOne returns false after 20 s, which fails the test with the message.
                Assert.True(finished.WaitOne(20000), "the cache tables did not all arrive");
            }
            finally
            {
                CacheManager.ProgressChanged -= progress;
            }
        }

        private static XElement GoodsRow(TestServer server, string code)
        {
            // Returns the live element of the server's table, so attribute edits change what the
            // server sends on the next request; First throws if no row has that SecCode.
            return server.Server.Market.Tables[(int)CacheType.GoodsBaseInfo].Elements("Row").First(r => (string)r.Attribute("SecCode") == code);
        }

        [Fact]
        public void CacheMergesTheServersChangesAndDropsInvalidRows()
        {
            using (var server = new TestServer())
            {
                try
                {
                    Assert.Equal(LogOnState.Succeed, LinkerManager.LogOn("demo", "demo").State);
                    string dir = TestPaths.NewTempDir();
                    // Marked valid before the first load so that 00777 starts out in memory.
                    GoodsRow(server, "00777").SetAttributeValue("IsValid", "1");
                    CacheManager.Load(dir);
                    Supply();
                    // The table's file is named after the CacheType value plus .dat, inside the
                    // folder given to Load.
                    Assert.True(File.Exists(Path.Combine(dir, CacheType.GoodsBaseInfo + ".dat")));
                    CacheManager.Hang();
                    Assert.NotNull(Caches.Find(MemoryCacheType.Goods, "81", "00001"));
                    Assert.NotNull(Caches.Find(MemoryCacheType.Goods, "81", "00777"));

                    // The server marks the goods invalid later on: the next merge deletes it, from memory and from the file.
                    XElement row = GoodsRow(server, "00777");
                    row.SetAttributeValue("IsValid", "0");
                    // Moves the row's MDate forward so that it counts as changed for the next
                    // Supply, which asks only for rows changed since each table's time.
                    row.SetAttributeValue("MDate", "2026-12-31 08:00:00.000");
                    Supply();
                    CacheManager.Hang();
                    Assert.Null(Caches.Find(MemoryCacheType.Goods, "81", "00777"));
                    // 00001 is still found, so the merge removed only the invalid row and not the
                    // whole table.
                    Assert.NotNull(Caches.Find(MemoryCacheType.Goods, "81", "00001"));
                }
                finally
                {
                    // Puts the shared clock back so later tests do not start from a server time 26
                    // hours ahead.
                    ApplicationParamater.ServerTimeNow = DateTime.Now;
                    LinkerManager.CloseAllLinker();
                }
            }
        }

        [Fact]
        public void GoodsOfAnExchangeAndSortNotGrantedStayInvisible()
        {
            using (var server = new TestServer())
            {
                try
                {
                    // The basic user holds only the HK main board (81_10).
                    Assert.Equal(LogOnState.Succeed, LinkerManager.LogOn("basic", "basic").State);
                    CacheManager.Load(TestPaths.NewTempDir());
                    Supply();
                    CacheManager.Hang();
                    Assert.NotNull(Caches.Find(MemoryCacheType.Goods, "81", "00001"));
                    // 17 and 91 lie outside the basic user's grant, so their goods stay null even
                    // though the server's tables hold them.
                    Assert.Null(Caches.Find(MemoryCacheType.Goods, "17", "600602"));
                    Assert.Null(Caches.Find(MemoryCacheType.Goods, "91", "AU2606"));
                }
                finally
                {
                    ApplicationParamater.ServerTimeNow = DateTime.Now;
                    LinkerManager.CloseAllLinker();
                }
            }
        }
    }
}
