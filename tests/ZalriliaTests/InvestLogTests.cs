/*
 * Saves an investment log entry for a goods through the log form, then reads it back from the
 * store, from the list of all entries and from the browse view. The second save must edit the
 * first entry, not add one.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.InvestLog;

namespace ZalriliaTests
{
    public class InvestLogTests
    {
        [Fact]
        public void AnEntrySavedForAGoodsIsReadBackListedAndBrowsed()
        {
            UsersTests.SelectDemo();
            var goods = new QuoteGoods("81", "00001", QuoteCategory.Stock) { Name = "港岛实业" };
            int changes = 0;
            InvestLogFrom form = InvestManages.OpenInvestLogForm(goods);
            // Counts investChange raises; each save raises it once, so two saves give 2.
            form.investChange += (s, e) => changes++;
            form.Show();
            try
            {
                Ui.Field<TextBox>(form, "txtCaption").Text = "买入计划";
                Ui.Field<TextBox>(form, "txtContent").Text = "逢低买入\r\n第二行";
                // Index 1 of the alignment box is read back as TextAlign.Right below.
                Ui.Field<ComboBox>(form, "cmbAlign").SelectedIndex = 1;
                Ui.Field<Button>(form, "btnSave").PerformClick();
                // Saving again edits the entry that the save selected, rather than adding a second one.
                Ui.Field<TextBox>(form, "txtCaption").Text = "买入计划(改)";
                Ui.Field<Button>(form, "btnSave").PerformClick();
            }
            finally
            {
                form.Close();
            }
            Assert.Equal(2, changes);

            // Single proves the second save edited the entry instead of adding one.
            InvestLogs saved = Assert.Single(InvestManages.GetInvestLogByQuoteGoods(goods));
            Assert.Equal(new[] { "81", "00001", "港岛实业", "买入计划(改)", "逢低买入\r\n第二行" },
                new[] { saved.ExchangeCode, saved.GoodCode, saved.GoodName, saved.Caption, saved.Content });
            Assert.Equal(TextAlign.Right, saved.textAign);
            // Entries are kept per goods, so another goods lists none.
            Assert.Empty(InvestManages.GetInvestLogByQuoteGoods(new QuoteGoods("81", "00939", QuoteCategory.Stock)));

            // The log form MainForm opens lists every entry.
            using (InvestLogFrom all = InvestManages.OpenInvestLogForm())
            {
                ListViewItem item = Assert.Single(Ui.Field<ListView>(all, "lvLogs").Items.Cast<ListViewItem>());
                // Sub-items 1 and 3 of a list row hold the goods code and the caption.
                Assert.Equal(new[] { "00001", "买入计划(改)" }, new[] { item.SubItems[1].Text, item.SubItems[3].Text });
            }
            using (BrowseInvestLog browse = InvestManages.OpenBrowseInvestLog(saved))
            {
                TextBox content = browse.Controls.OfType<TextBox>().Single();
                Assert.Equal(saved.Content, content.Text);
                Assert.True(content.ReadOnly);
                // The browse view shows the text read-only, with the stored Right alignment mapped
                // to the text box's HorizontalAlignment.
                Assert.Equal(HorizontalAlignment.Right, content.TextAlign);
            }
        }
    }
}
