/*
 * Drives the export dialog as a user would, reaching private fields and handlers through
 * reflection. It also reads the .xls file the dialog writes, by walking its BIFF8 records. Each UI
 * action is a Step: a poll that returns false while its window is not ready, true once it has
 * acted, and fails after 10 s. Clicks are posted with BeginInvoke so that they run on the UI
 * thread while a modal dialog holds it. The rows expected in each file come from the market data
 * of the server the fixture runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Stubs.QuoteServer;

namespace ZalriliaTests
{
    /// <summary>Export of a goods' history and trade list to .xls through the export dialog.</summary>
    public class ExportTests : IClassFixture<CachedServer>
    {
        /// <summary>
        /// Reaches both private and public instance members of the application's forms and of
        /// Mono's dialog classes.
        /// </summary>
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        private readonly CachedServer fixture;

        public ExportTests(CachedServer fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Looks the field up on the runtime type, so a private field declared only in a base class
        /// is not found.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        private static void Click(Form form, string button)
        {
            var b = Field<Control>(form, button);
            // The button is cast to IButtonControl so the field can be read as a plain Control;
            // BeginInvoke queues the click in the form's own message loop.
            form.BeginInvoke(new Action(() => ((IButtonControl)b).PerformClick()));
        }

        /// <summary>The step, failing when it has not gone through within 10 s.</summary>
        private static Func<bool> Step(string what, Func<bool> step)
        {
            // Each returned poll keeps its own start time, set on the first call, so the 10 s
            // count starts when the step is first tried. Example: first polled at t=0 and still
            // false at t=10.1, the assert fails with the message in what.
            DateTime? first = null;
            return () =>
            {
                first = first ?? DateTime.Now;
                if (step()) return true;
                Assert.True(DateTime.Now < first.Value.AddSeconds(10), what);
                return false;
            };
        }

        /// <summary>Answers the save dialog (Mono's own file dialog) with the file.</summary>
        private static Func<bool> SaveAs(ExportQuoteFrom form, string file)
        {
            return Step("no save dialog", () =>
            {
                SaveFileDialog dialog = Field<SaveFileDialog>(form, "saveFile");
                Form shown = (Form)typeof(CommonDialog).GetField("form", Any).GetValue(dialog);
                // The dialog's inner form is null or hidden until the dialog is shown, so the poll
                // waits for it.
                if (shown == null || !shown.Visible) return false;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
                // Calls the dialog's own save-button handler with a null sender, as a click on the
                // button would.
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
                return true;
            });
        }

        /// <summary>
        /// Answers the message box with OK and keeps its text, to be checked once the dialogs are down
        /// (closing Mono's message box from outside hangs, so a failing check must not leave one open).
        /// </summary>
        internal static Func<bool> Answer(List<string> messages)
        {
            return Step("no message box", () =>
            {
                // Matched by type name because Mono's message box form type is not public.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return false;
                messages.Add(Field<string>(box, "msgbox_text"));
                // The first button of the box is taken as OK.
                Button ok = Field<Button[]>(box, "buttons")[0];
                box.BeginInvoke(new Action(ok.PerformClick));
                return true;
            });
        }

        /// <summary>The cells of the one sheet of an Excel 97-2003 file, row by row (BIFF8 LABEL and NUMBER records).</summary>
        internal static List<string[]> XlsRows(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            byte[] bof = { 0x09, 0x08, 0x10, 0x00, 0x00, 0x06, 0x05, 0x00 };
            // The search starts at the first position where the bytes match the BOF record; First
            // throws if the file has none.
            int at = Enumerable.Range(0, b.Length - bof.Length).First(i => bof.Select((x, k) => b[i + k] == x).All(ok => ok));
            var cells = new SortedDictionary<int, SortedDictionary<int, string>>();
            // Reading stops at the second EOF record (0x000A), which in a one-sheet file closes
            // the sheet after the workbook's global records.
            int eofs = 0;
            while (eofs < 2)
            {
                // Every record is a 2-byte id, a 2-byte body length, then the body, so the next
                // record starts at body + len.
                int id = BitConverter.ToUInt16(b, at), len = BitConverter.ToUInt16(b, at + 2), body = at + 4;
                if (id == 0x000A) eofs++;
                // NUMBER (0x0203) has row, column and format index, then an 8-byte double at
                // body+6. LABEL (0x0204) has a 2-byte character count at body+6 and a flag byte,
                // then UTF-16 text from body+9; a 3-character label reads 6 bytes there.
                if (id == 0x0203 || id == 0x0204)
                {
                    int row = BitConverter.ToUInt16(b, body), col = BitConverter.ToUInt16(b, body + 2);
                    string value = id == 0x0203 ? BitConverter.ToDouble(b, body + 6).ToString(System.Globalization.CultureInfo.InvariantCulture)
                        : Encoding.Unicode.GetString(b, body + 9, 2 * BitConverter.ToUInt16(b, body + 6));
                    // Sorted by row, then by column, so cells come out in sheet order whatever
                    // order the records were in. Empty cells have no record, so a row can have
                    // fewer entries than the sheet has columns. The unit row checked below has 6
                    // entries for 7 columns because the date column has no unit cell.
                    if (!cells.ContainsKey(row)) cells[row] = new SortedDictionary<int, string>();
                    cells[row][col] = value;
                }
                at = body + len;
            }
            return cells.Values.Select(r => r.Values.ToArray()).ToList();
        }

        [Fact]
        public void HistoryOfAGoodsIsAskedForAndExportedWithItsRows()
        {
            // The expected bars come from the server's own data for this goods, looked up by the
            // id the category manager gives it.
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00001");
            GoodsData data = fixture.Server.Server.Market.Goods[goods.Id];
            // The range is the 20 days up to the last day bar the server holds.
            DateTime end = data.Days.Last().Time, start = end.AddDays(-20);
            string file = Path.Combine(TestPaths.NewTempDir(), "history.xls");
            var messages = new List<string>();
            ExportQuoteFrom form = ExportQuoteManager.OpenExportData();
            // A visible owner form for the modal dialog; it is closed in finally even when a step
            // fails.
            var owner = new Form { ShowInTaskbar = false };
            owner.Show();
            try
            {
                // The first argument shows the dialog modally and closes it once ShowDialog
                // returns; the remaining arguments are the steps that act inside it.
                UsersTests.Drive(() => { form.ShowDialog(owner); form.Close(); },
                    Step("the export dialog did not show", () =>
                    {
                        if (!form.Visible) return false;
                        // Typing into the goods box opens the keyboard wizard.
                        TextBox box = Field<TextBox>(form, "textBox1");
                        // The private key-press handler is called with '0' on the UI thread; that
                        // handler opens the wizard, with no real keystroke needed.
                        form.BeginInvoke(new Action(() => form.GetType().GetMethod("txtGoods_KeyPress", Any).Invoke(form, new object[] { box, new KeyPressEventArgs('0') })));
                        return true;
                    }),
                    Step("the wizard did not show", () =>
                    {
                        Form w = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "WizardForm" && f.Visible);
                        if (w == null) return false;
                        // The code is entered through the wizard's public SetInput, and its
                        // private Choose confirms it.
                        w.GetType().GetMethod("SetInput").Invoke(w, new object[] { "00001" });
                        w.GetType().GetMethod("Choose", Any).Invoke(w, null);
                        return true;
                    }),
                    Step("the goods was not chosen", () =>
                    {
                        // The wizard must have closed before the goods box holds the chosen name
                        // and code.
                        if (Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "WizardForm" && f.Visible)) return false;
                        Assert.Equal("港岛实业 00001", Field<TextBox>(form, "textBox1").Text);
                        Field<DateTimePicker>(form, "dateStart").Value = start;
                        Field<DateTimePicker>(form, "dateEndTime").Value = end;
                        Click(form, "btnSeach");
                        return true;
                    }),
                    Step("the history did not arrive", () =>
                    {
                        var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "bandedGridView1");
                        // The grid stays empty until the history reply arrives, so exporting is
                        // held back until then.
                        if (view.RowCount == 0) return false;
                        Click(form, "btnChartExport");
                        return true;
                    }),
                    SaveAs(form, file),
                    Answer(messages),
                    () => { form.Close(); return true; });
            }
            finally
            {
                owner.Close();
                form.Dispose();
            }
            // Exactly one message box, the completion notice, was shown.
            Assert.Equal(new[] { "导出完成！" }, messages);

            // The day bars from the day before the start to the end, newest first, under the header rows the grid shows.
            string[] expected = data.Days.Where(d => d.Time >= start.Date.AddDays(-1) && d.Time <= end && d.Volume > 0)
                .OrderByDescending(d => d.Time).Select(d => d.Time.ToString("yyyy-MM-dd") + " " + ((decimal)d.Close).ToString("f3")).ToArray();
            // Guards against the row comparison passing on too few bars.
            Assert.True(expected.Length > 5);
            List<string[]> rows = XlsRows(file);
            // The title, then 日期 and 开盘 最高 最低 收盘 成交量 成交额, these under their unit bands: the goods' currency for
            // prices and turnover.
            Assert.StartsWith(goods.Name + "日线数据", rows[0].Single());
            Assert.Equal(new[] { "日期", "开盘", "最高", "最低", "收盘", "成交量", "成交额" }, rows[1]);
            string unit = "(" + goods.PriceCurrency + ")";
            Assert.Equal(new[] { unit, unit, unit, unit, "", unit }, rows[2]);
            const int date = 0, close = 4;
            Assert.Equal(expected, rows.Skip(3).Select(r => r[date] + " " + r[close]).ToArray());
        }

        [Fact]
        public void TradeListOfADetailFormIsExportedWithItsRows()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00939");
            GoodsData data = fixture.Server.Server.Market.Goods[goods.Id];
            // The trade detail form for 00939 is hosted in an MDI parent, as MainForm shows it.
            Form detail = TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.GoodsChange);
            Form host = CachedServer.ShowMdi(detail);
            string file = Path.Combine(TestPaths.NewTempDir(), "trades.xls");
            List<GoodsChangeDetail> trades;
            try
            {
                // As MainForm's 导出报价文件 does for the active detail form.
                // The form may already hold trades pushed earlier in the run, beyond the day's ticks of this server.
                var operate = (IQuoteDetailOperate)detail;
                // At least the server's tick count is awaited, not exactly that count, because
                // trades pushed earlier may already be there.
                Ui.WaitFor(() => operate.DataSource is List<GoodsChangeDetail> && ((List<GoodsChangeDetail>)operate.DataSource).Count >= data.Ticks.Count, "the trades did not arrive");
                trades = (List<GoodsChangeDetail>)operate.DataSource;
                var messages = new List<string>();
                using (ExportQuoteFrom form = ExportQuoteManager.OpenGoodsChangeDetail(trades, goods))
                    UsersTests.Drive(() => { form.ShowDialog(host); form.Close(); },
                        Step("the export dialog did not show", () => { if (!form.Visible) return false; Click(form, "btnMikExport"); return true; }),
                        SaveAs(form, file),
                        Answer(messages),
                        () => { form.Close(); return true; });
                Assert.Equal(new[] { "导出完成！" }, messages);
            }
            finally
            {
                // Closing the host also takes down the detail form it holds.
                host.Close();
            }

            // The title band, then the column captions.
            List<string[]> rows = XlsRows(file);
            DateTime first = trades.Min(t => t.Time), last = trades.Max(t => t.Time);
            // The title is built from the earliest and latest trade times. Example: trades from
            // 09:30 to 16:08 on 2026-12-11 give "…分笔数据—20261211(0930-1608)".
            Assert.Equal(goods.Name + "分笔数据—" + first.ToString("yyyyMMdd(HHmm-") + last.ToString("HHmm)"), rows[0].Single());
            // Columns are found by caption, not position; on failure the message lists the
            // captions found.
            int time = Array.IndexOf(rows[1], "时间"), price = Array.IndexOf(rows[1], "价格"), volume = Array.IndexOf(rows[1], "成交量");
            Assert.True(time >= 0 && price >= 0 && volume >= 0, string.Join(",", rows[1]));
            // Both sides are sorted as strings, so row order does not matter. Prices go through
            // decimal.Parse and "0.###", so "12.5" and "12.500" compare equal.
            Assert.Equal(trades.Select(t => t.Time.ToString("HH:mm:ss") + " " + t.Price.ToString("0.###") + " " + t.Volume).OrderBy(s => s).ToArray(),
                rows.Skip(2).Select(r => r[time] + " " + decimal.Parse(r[price]).ToString("0.###") + " " + r[volume]).OrderBy(s => s).ToArray());
        }
    }
}
