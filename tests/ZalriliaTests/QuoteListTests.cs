/*
 * Opens quote-list forms through QuoteListManager as MainForm would, hosts each one in an MDI
 * parent from CachedServer.ShowMdi, and checks the listed goods, paging, focus movement and the
 * column dialog against the shared server fixture. The constructor makes sure a custom plate
 * collection exists, because the lists read it. Tests that replace shared static state, such as
 * the custom plate or the current column source, restore it in finally, since the fixture and the
 * statics are shared by every test in the class. WaitForPrices polls until every listed goods
 * carries the server's last price.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid.Columns;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.Users;

namespace ZalriliaTests
{
    public class QuoteListTests : IClassFixture<CachedServer>
    {
        private readonly CachedServer fixture;

        public QuoteListTests(CachedServer fixture)
        {
            this.fixture = fixture;
            // The log-on loads the user's plates (an empty 自选股 when the user has none); the list relies on them.
            if (QuoteCategoryManager.CustomPlate == null) UserManager.LoadUserCustomPlate(TestPaths.NewTempDir());
        }

        private void WaitForPrices(IQuoteListOperate list)
        {
            // Goods the server no longer quotes (a delisted one is still in the cache) stay without a price.
            Ui.WaitFor(() => list.DataSource.All(g => g.Last == fixture.ServerLast(g)), "the listed goods did not get the server's prices");
            // Also requires at least one real price, so a list where nothing is quoted cannot pass
            // by all prices being zero.
            Assert.Contains(list.DataSource, g => g.Last > 0);
        }

        private static string[] Codes(IEnumerable<QuoteGoods> goods)
        {
            // Ids have the server's key form, exchange and code joined by a space.
            return goods.Select(g => g.Id).ToArray();
        }

        [Fact]
        public void CategoryListShowsItsGoodsWithTheServersPrices()
        {
            const string filter = "( Exchange='81' And Sort='10' )";
            QuoteListForm list = QuoteListManager.OpenQuoteList("港股主板", filter);
            Form host = CachedServer.ShowMdi(list);
            try
            {
                Assert.Equal("行情报价-港股主板", list.Text);
                Assert.Equal(filter, list.Filter);
                // Subset: the list may hold more goods, but these two must be among them.
                Assert.Subset(new HashSet<string>(Codes(list.DataSource)), new HashSet<string> { "81 00001", "81 00939" });
                Assert.All(list.DataSource, g => Assert.Equal(GoodsType.HKMainBoard, g.Sort));
                Assert.Contains(list.Columns.Cast<GridColumn>(), c => c.FieldName == "Last" && c.Visible);
                WaitForPrices(list);
                // Opening the same title and filter again must return the very same form, not a
                // second one.
                Assert.Same(list, QuoteListManager.OpenQuoteList("港股主板", filter));
            }
            finally
            {
                // Closing the MDI parent closes the hosted list with it.
                host.Close();
            }
        }

        [Fact]
        public void DefaultListShowsTheSelfSelectedPlate()
        {
            PlateCollection before = QuoteCategoryManager.CustomPlate;
            string dir = TestPaths.NewTempDir();
            File.WriteAllText(Path.Combine(dir, "CustomPlate.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration>" +
                "<Plate Code=\"ZXG\" Name=\"自选股\" ReadOnly=\"True\" Color=\"#ff02e2f4\"><Goods Exchange=\"17\" Code=\"600602\"/><Goods Exchange=\"81\" Code=\"00939\"/></Plate></configuration>");
            UserManager.LoadUserCustomPlate(dir);
            QuoteListForm list = QuoteListManager.OpenQuoteList();
            Form host = CachedServer.ShowMdi(list);
            try
            {
                Assert.Equal("行情报价-自选股", list.Text);
                // Sorted because only membership, not the list's order, is asserted.
                Assert.Equal(new[] { "17 600602", "81 00939" }, Codes(list.DataSource).OrderBy(c => c).ToArray());
                Assert.Equal(QuoteCategory.CustomPlate, list.DataSource.QuoteCategory);
                WaitForPrices(list);
            }
            finally
            {
                host.Close();
                // Puts back the plate collection that was current before, so later tests see the
                // shared state unchanged.
                QuoteCategoryManager.CustomPlate = before;
            }
        }

        [Fact]
        public void PagingShowsTheNextGoodsAndQuotesThem()
        {
            QuoteListForm list = QuoteListManager.OpenQuoteList("全部", "Exchange='81' Or Exchange='17'");
            Form host = CachedServer.ShowMdi(list);
            try
            {
                // A normal window 160 pixels high makes a page hold fewer rows than there are
                // goods; DoEvents lets the layout recompute the page size.
                list.WindowState = FormWindowState.Normal;
                list.Height = 160;
                Application.DoEvents();
                IQuoteListOperate operate = list;
                int all = operate.GoodsRow.Length;
                string[] first = Codes(operate.DataSource);
                // At least one row and fewer than all proves paging is in effect.
                Assert.InRange(first.Length, 1, all - 1);
                WaitForPrices(operate);

                operate.MoveNextPage();
                Application.DoEvents();
                string[] second = Codes(operate.DataSource);
                Assert.NotEmpty(second);
                Assert.Empty(second.Intersect(first));
                // Row keys are built as Exchange + " " + SecCode; with a page of 5, the second
                // page must begin at GoodsRow[5].
                Assert.Equal((string)operate.GoodsRow[first.Length]["Exchange"] + " " + operate.GoodsRow[first.Length]["SecCode"], second[0]);
                WaitForPrices(operate);

                operate.MoveLast();
                Application.DoEvents();
                // The last page must end with the final row of GoodsRow.
                Assert.Equal((string)operate.GoodsRow[all - 1]["Exchange"] + " " + operate.GoodsRow[all - 1]["SecCode"], Codes(operate.DataSource).Last());
                operate.MoveFirst();
                Application.DoEvents();
                // MoveFirst must bring back exactly the first page.
                Assert.Equal(first, Codes(operate.DataSource));
                // 下一个 goes down every row of the page, then from its last row back to the first.
                var grid = Ui.Field<Zalrilia.Apis.CommonControl.Quote.QuoteList>(list, "quoteGrid1").quoteGrid1;
                for (int i = 1; i <= first.Length; i++)
                {
                    operate.MoveNext();
                    // With a page of 4 rows the focus goes 1, 2, 3, then 0: the modulo checks the
                    // wrap from the last row back to the first.
                    Assert.Equal(i % first.Length, grid.FocusedRowHandle);
                }
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void ColumnDialogChangesTheListsColumns()
        {
            // Selects demo so the column choice is saved in that user's configuration folder,
            // which is read back below.
            UsersTests.SelectDemo();
            // A copy of the column source, restored in finally because the dialog changes it for
            // every later list.
            var saved = new Dictionary<QuoteCategoryHead, Collection<QuoteCategoryDetail>>(QuoteCategoryManager.CurrentSource);
            QuoteListForm list = QuoteListManager.OpenQuoteList("港股主板", "( Exchange='81' And Sort='10' )");
            Form host = CachedServer.ShowMdi(list);
            try
            {
                string[] shown = list.Columns.Cast<GridColumn>().Where(c => c.Visible).Select(c => c.FieldName).ToArray();
                Assert.True(shown.Length >= 4);
                // The handler is private, so it is invoked by reflection; Drive runs it and polls
                // the step until it returns true.
                UsersTests.Drive(
                    () => typeof(QuoteListForm).GetMethod("tsmCustomListHead_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty }),
                    () =>
                    {
                        var dialog = Application.OpenForms.OfType<SetQuoteColumnForm>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return false;
                        var columns = (CheckedListBox)dialog.Controls[0];
                        // The dialog's checked items must match the columns visible before it
                        // opened.
                        Assert.Equal(shown.Length, columns.CheckedItems.Count);
                        // Drop the second column and move the third one to the top.
                        columns.SetItemChecked(1, false);
                        columns.SelectedIndex = 2;
                        Button up = dialog.Controls.OfType<Button>().First(b => b.Text == "上移");
                        up.PerformClick();
                        up.PerformClick();
                        ((Button)dialog.AcceptButton).PerformClick();
                        return true;
                    });
                string[] now = list.Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.FieldName).ToArray();
                // The trace above with s1 dropped: s2, s0, then everything from s3 on.
                string[] expected = new[] { shown[2], shown[0] }.Concat(shown.Skip(3)).ToArray();
                Assert.Equal(expected, now);
                // The choice is the user's from now on.
                var file = XDocument.Load(Path.Combine(UserManager.UserConfigDirectory, "QuoteCategoryDetail.xml"));
                // The saved Field names must list the same columns in the same order.
                Assert.Equal(expected, file.Descendants("Field").Select(f => (string)f.Attribute("Name")).ToArray());
            }
            finally
            {
                host.Close();
                // Refilled in place, so any holder of the same dictionary instance sees the
                // restored entries.
                QuoteCategoryManager.CurrentSource.Clear();
                foreach (var pair in saved) QuoteCategoryManager.CurrentSource.Add(pair.Key, pair.Value);
            }
        }
    }
}
