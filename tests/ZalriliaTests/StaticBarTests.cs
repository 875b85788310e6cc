/*
 * Puts a hidden QuoteStaticBar on a form, lets StaticBarManager manage it and loads user index
 * files written to a temp folder. It then checks that the bar shows, lists the indices in file
 * order and picks up the cached server's quotes. A tick appended to the server's data and pushed
 * through a quote-notify request must reach the goods and repaint the bar, and loading no indices
 * hides the bar again. The static-index collection held before the test is restored afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.StaticBar;
using Zalrilia.Apis.Users;
using Zalrilia.Stubs.QuoteServer;

namespace ZalriliaTests
{
    public class StaticBarTests : IClassFixture<CachedServer>
    {
        private readonly CachedServer fixture;

        public StaticBarTests(CachedServer fixture)
        {
            this.fixture = fixture;
        }

        private static void LoadIndices(string indices)
        {
            string dir = TestPaths.NewTempDir();
            // The indices string is wrapped in a configuration root, so an empty string gives a
            // valid file with no indices.
            File.WriteAllText(Path.Combine(dir, "CustomStaticIndex.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration>" + indices + "</configuration>");
            UserManager.LoadUserCustomStaticIndex(dir);
        }

        [Fact]
        public void StatusBarShowsTheUsersIndicesWithTheirQuotes()
        {
            var form = new Form { ShowInTaskbar = false, Width = 600 };
            var bar = new QuoteStaticBar { Dock = DockStyle.Bottom, Height = 20, Visible = false };
            form.Controls.Add(bar);
            form.Show();
            StaticIndexCollection before = QuoteCategoryManager.StaticIndex;
            int paints = 0;
            // Paints are counted so the tick step can check for a repaint.
            bar.Paint += (s, e) => paints++;
            try
            {
                // As MainForm does: the bar is managed, then the log-on loads the user's indices.
                StaticBarManager.Manage(bar);
                LoadIndices("<Index Exchange=\"81\" Code=\"HSI\" Name=\"恒指\"/><Index Exchange=\"17\" Code=\"000001\" Name=\"上证\"/>");
                Assert.True(bar.Visible);
                // Each Id is the exchange and code joined by a space, in the order the file lists
                // them.
                Assert.Equal(new[] { "81 HSI", "17 000001" }, bar.DataSource.Select(g => g.Id).ToArray());
                Assert.Same(QuoteCategoryManager.StaticIndex, bar.DisplaySource);
                Ui.WaitFor(() => bar.DataSource.All(g => g.Last == fixture.ServerLast(g) && g.Last > 0), "the indices did not get the server's quotes");

                // A pushed tick of an index repaints the bar with it.
                QuoteGoods hsi = bar.DataSource[0];
                GoodsData data = fixture.Server.Server.Market.Goods[hsi.Id];
                // Pending paints are flushed before the count is reset, so only a repaint after
                // the tick counts.
                Application.DoEvents();
                paints = 0;
                Tick last = data.Ticks.Last();
                // The new tick is 3 seconds after the last one and 12 above its price, so its
                // arrival can be told apart from the existing last price.
                data.Ticks.Add(new Tick { Time = last.Time.AddSeconds(3), Price = last.Price + 12, Volume = 0, Dir = 'B' });
                LinkerManager.RequestNotifyQuote(new Collection<QuoteGoods> { hsi });
                Ui.WaitFor(() => hsi.Last == (decimal)(last.Price + 12) && paints > 0, "the tick did not reach the bar");

                // No indices: the bar hides.
                LoadIndices(string.Empty);
                Assert.False(bar.Visible);
            }
            finally
            {
                form.Close();
                bar.Dispose();
                // Restoring the collection taken before the test keeps these indices from leaking
                // into other tests.
                QuoteCategoryManager.StaticIndex = before;
            }
        }
    }
}
