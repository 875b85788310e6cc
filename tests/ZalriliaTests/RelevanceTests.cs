/*
 * Opens the relevance form for a stock and checks its title, its single main-grid row and the
 * sorted codes in its related grid. It then reopens that form for an index through the index's
 * Plate expression and checks the grid and the combo's selected item. The CachedServer class
 * fixture is shared by the tests in the class, and Ui.Field reads the form's private controls by
 * their field names.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.QuoteRelevance;

namespace ZalriliaTests
{
    public class RelevanceTests : IClassFixture<CachedServer>
    {
        private static string[] Related(Form form)
        {
            QuoteGrid grid = Ui.Field<QuoteGrid>(form, "quoteGrid1");
            // A null VisibleGoods gives an empty array rather than an exception, and the codes are
            // sorted so the comparison does not depend on grid order.
            return grid.VisibleGoods == null ? new string[0] : grid.VisibleGoods.Cast<QuoteGoods>().Select(g => g.GoodsCode).OrderBy(c => c).ToArray();
        }

        [Fact]
        public void RelevanceListsGoodsOfTheSameKindAndTheConstituentsOfAnIndex()
        {
            QuoteGoods stock = QuoteCategoryManager.FindGoods("81", "00001");
            Form form = RelevanceManager.Open(stock);
            try
            {
                form.Show();
                Assert.Contains(stock.Name, form.Text);
                Assert.Equal(1, Ui.Field<QuoteGrid>(form, "quoteGridMain").RowCount);
                // The valid HK main-board goods; 00777 is no longer valid.
                Assert.Equal(new[] { "00001", "00939" }, Related(form));

                // An index offers its constituents, as the related-goods menu opens them.
                QuoteGoods index = QuoteCategoryManager.FindGoods("81", "HSI");
                RelevanceExpress plate = QuoteRelevanceExpress.GetRelevanceExpress(index).FirstOrDefault(x => x.ExpressType == RelevanceExpressType.Plate);
                Assert.NotNull(plate);
                // Opening with a plate expression is expected to reuse the form already shown, not
                // to create a second one.
                Assert.Same(form, RelevanceManager.Open(index, plate));
                Assert.Contains(index.Name, form.Text);
                Assert.Equal(new[] { "00001", "00939" }, Related(form));
                // The combo's selected item is expected to be the chosen plate expression,
                // compared by its Code.
                Assert.Equal(plate.Code, ((RelevanceExpress)Ui.Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "comboBox1").SelectedItem).Code);
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the form up for later
                // tests.
                form.Close();
            }
        }
    }
}
