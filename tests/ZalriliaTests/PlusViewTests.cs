/*
 * Checks the AH and AB balance forms and the AH quote view against the shared CachedServer
 * fixture. Every expected price is read from the last tick of the server's goods, so a form passes
 * only when it shows what the server holds. ShowsPair computes the premium the form should show
 * and polls the grid until its single row matches.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
using Xunit;
using Zalrilia.Apis.PlusView;

namespace ZalriliaTests
{
    public class PlusViewTests : IClassFixture<CachedServer>
    {
        private readonly CachedServer fixture;

        public PlusViewTests(CachedServer fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Keys are the exchange and code joined by a space, e.g. "17 601939"; the tick price is
        /// cast to decimal to compare with the grid cells.
        /// </summary>
        private decimal ServerLast(string key)
        {
            return (decimal)fixture.Server.Server.Market.Goods[key].Ticks.Last().Price;
        }

        /// <summary>The balance form lists the pair and shows both last prices and the premium at the RMB rate.</summary>
        private void ShowsPair(Form form, string aCode, string otherCode, decimal aLast, decimal otherLast, decimal rate)
        {
            form.Show();
            try
            {
                var view = Ui.Field<AdvBandedGridView>(form, "advBandedGridView1");
                // Premium in percent, rounded to two places: with A last 10, other last 10 and
                // rate 0.912, (10 − 9.12) / 10 × 100 gives 8.80.
                decimal premium = decimal.Round((aLast - otherLast * rate) / aLast * 100, 2);
                // Quotes arrive asynchronously, so all four cell values are polled together until
                // they match at once.
                Ui.WaitFor(() => view.RowCount == 1 && (decimal)view.GetRowCellValue(0, "ALast") == aLast
                    && (decimal)view.GetRowCellValue(0, "HLast") == otherLast && (decimal)view.GetRowCellValue(0, "PremiumRate") == premium,
                    "the pair " + aCode + "/" + otherCode + " with its prices and premium is not shown");
                Assert.Equal(aCode, view.GetRowCellValue(0, "ACode"));
                Assert.Equal(otherCode, view.GetRowCellValue(0, "HCode"));
            }
            finally
            {
                // Closed in finally so a failed wait does not leave the form open for the other
                // test.
                form.Close();
            }
        }

        [Fact]
        public void AHAndABBalanceFormsListThePairsWithPricesAndPremium()
        {
            // As MainForm opens them, after the start has loaded and hung up the cache.
            ShowsPair(PlusManager.OpenAHStockFrom(), "601939", "00939", ServerLast("17 601939"), ServerLast("81 00939"), 0.912m);
            // The rate passed here must be the one the form applies, or the premium comparison
            // never matches.
            ShowsPair(PlusManager.OpenABStockFrom(), "600602", "900901", ServerLast("17 600602"), ServerLast("17 900901"), 7.1m);
        }

        [Fact]
        public void AHQuoteViewOpensOnTheFirstPair()
        {
            AHQuoteViewFrom view = PlusManager.OpenQuoteView();
            Assert.NotNull(view);
            try
            {
                view.Show();
                Assert.Equal("AH行情分时[华建银行]", view.Text);
                var aCard = Ui.Field<Zalrilia.Apis.CommonControl.PriceCard>(view, "priceCard1");
                var hCard = Ui.Field<Zalrilia.Apis.CommonControl.PriceCard>(view, "priceCard2");
                Assert.Equal("601939", aCard.Goods.GoodsCode);
                Assert.Equal("00939", hCard.Goods.GoodsCode);
                // Only the H card's last price is polled; the A card is checked by its goods code
                // alone.
                Ui.WaitFor(() => hCard.Goods.Last == ServerLast("81 00939"), "the H side gets no quote");
            }
            finally
            {
                view.Close();
            }
        }
    }
}
