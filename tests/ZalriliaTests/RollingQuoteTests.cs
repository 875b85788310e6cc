/*
 * Registers two goods, each with a last price and a reference price, as followed by the test. It
 * takes the shared rolling strip from RollingManager.MainUse and steps it with ShowNext, checking
 * the text and colour shown for each goods. After Remove and Close it checks that the strip was
 * disposed and that MainUse then hands out a new instance, which the test disposes at the end.
 */
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.RollingQuote;

namespace ZalriliaTests
{
    public class RollingQuoteTests
    {
        /// <summary>The strip MainForm shows from the tray: the followed goods in turn, with last price, change and rate.</summary>
        [Fact]
        public void RollingStripShowsTheFollowedGoodsInTurnAndIsNewAfterClosing()
        {
            var rise = new QuoteGoods("81", "00001", QuoteCategory.香港股票) { Name = "港岛实业", DecimalPlaces = 3 };
            var fall = new QuoteGoods("81", "00939", QuoteCategory.香港股票) { Name = "华建银行H", DecimalPlaces = 3 };
            // The expected text below traces these prices: 68.05 − 67.5 gives +0.550 at 3 decimal
            // places, and 0.55 / 67.5 gives 0.81%; for the second goods, 4.6 − 4.8 gives −0.200
            // and −0.2 / 4.8 gives −4.17%.
            QuoteControlsTests.SetLast(rise, 68.05m, 67.5m);
            QuoteControlsTests.SetLast(fall, 4.6m, 4.8m);
            var followed = new GoodsKeyedCollection(QuoteCategory.香港股票) { rise, fall };
            QuoteGoodsManager.AddGoods(this, followed);
            var strip = (RollingQuoteForm)RollingManager.MainUse;
            try
            {
                Assert.Same(strip, RollingManager.MainUse);
                strip.Show();
                // Other goods that are visible at the time (the status-bar indices) take their turns too.
                int visible = QuoteGoodsManager.VisibleGoods.Count;
                // The loop is bounded by the visible count, so a strip that never reaches the
                // goods ends the loop and fails at the assertion instead of hanging.
                for (int i = 0; i < visible && !strip.CurrentText.StartsWith("港岛实业"); i++) strip.ShowNext();
                Assert.Equal("港岛实业  68.050  +0.550  0.81%", strip.CurrentText);
                strip.ShowNext();
                Assert.Equal("华建银行H  4.600  -0.200  -4.17%", strip.CurrentText);
                // A negative change is expected in the default scheme's down colour on the strip's
                // first control.
                Assert.Equal(PriceSources.DefaultColor.Down, strip.Controls[0].ForeColor);
                // Cycling round again shows that the strip wraps back to the first followed goods.
                for (int i = 0; i < visible && !strip.CurrentText.StartsWith("港岛实业"); i++) strip.ShowNext();
                Assert.StartsWith("港岛实业", strip.CurrentText);
            }
            finally
            {
                // Removing the goods the test followed, in finally, keeps them out of later tests.
                QuoteGoodsManager.Remove(this);
                strip.Close();
            }
            Assert.True(strip.IsDisposed);
            Assert.NotSame(strip, RollingManager.MainUse);
            RollingManager.MainUse.Dispose();
        }
    }
}
