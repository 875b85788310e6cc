/*
 * Walks one price alert end to end. The alert is added through the settings dialog and read back
 * from the user's saved settings. It is then fired by pushing a new tick into the server's goods
 * and asking for a quote notification. The test registers its goods with QuoteGoodsManager under
 * itself as owner, makes them the main goods for a while, and hooks QuoteScoutOption.AlarmEvent;
 * finally undoes each of these so the static managers are left as found.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.QuoteScout.DataModel;
using Zalrilia.Stubs.QuoteServer;

namespace ZalriliaTests
{
    public class QuoteScoutTests : IClassFixture<CachedServer>
    {
        private readonly CachedServer fixture;

        public QuoteScoutTests(CachedServer fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AnAlertAddedInTheSettingsIsSavedAndFiresOnATickThatCrossesIt()
        {
            UsersTests.SelectDemo();
            QuoteScoutOption.Init();
            // Pushed ticks stay with the goods for the run, so each test that pushes one uses a goods of its own.
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "12345");
            GoodsData data = fixture.Server.Server.Market.Goods["81 12345"];
            // The day's last price on the server; the alert limit and the expected alarm price are
            // both derived from it.
            decimal dayLast = (decimal)data.Ticks.Last().Price;
            var visible = new GoodsKeyedCollection(QuoteCategory.Stock) { goods };
            // Registered under this test as owner so the goods get quotes; Remove(this) in finally
            // drops them again.
            QuoteGoodsManager.AddGoods(this, visible);
            QuoteGoods mainGoods = QuoteGoodsManager.MainGoods;
            var alarms = new List<ConditionResponseType>();
            // Locked because the handler may run off the test thread while the test reads the
            // list.
            EventHandler<AlarmArg> onAlarm = (s, e) => { lock (alarms) alarms.Add(e.AlarmItem); };
            ConditionVigilanceForm panel = null;
            try
            {
                Ui.WaitFor(() => goods.Last == dayLast, "the snapshot did not arrive");

                // As MainForm opens the settings: a new alert starts on the main goods; its upper limit lies above the last price.
                QuoteGoodsManager.MainGoods = goods;
                // Set first because the new alert starts on the main goods, as the comment above
                // says.
                QuoteVigilanceTermForm settings = QuoteScontManager.OpenVigilanceSet();
                // Drive runs the dialog and polls each step in turn until it returns true.
                UsersTests.Drive(() => settings.ShowDialog(),
                    () => { UsersTests.Click(settings, "btnAdd"); return true; },
                    () =>
                    {
                        Form add = UsersTests.Top<AddVigilanceItemForm>();
                        if (add == null) return false;
                        // The limit lies 0.25 above the last price, so the tick pushed later at
                        // +0.5 crosses it: last 10.00 gives a limit of 10.25 and a tick of 10.50.
                        Ui.Field<NumericUpDown>(add, "numUpLimit").Value = dayLast + 0.25m;
                        Ui.Field<ComboBox>(add, "cmbUpBargaining").SelectedIndex = 1;   // 交易提示 买入
                        // Posted with BeginInvoke so the accept click runs after this step has
                        // returned.
                        add.BeginInvoke(new Action(() => ((Button)add.AcceptButton).PerformClick()));
                        return true;
                    },
                    () =>
                    {
                        // Waits until the add dialog has closed before pressing OK in the
                        // settings.
                        if (UsersTests.Top<AddVigilanceItemForm>() != null) return false;
                        UsersTests.Click(settings, "btnOk");
                        return true;
                    });

                // Saved to the user's file: read back afresh.
                QuoteScoutOption.ClearAll();
                QuoteScoutOption.Init();
                PredictVigilance alert = Assert.Single(QuoteScoutOption.PredictVigilanceList);
                Assert.Equal(new[] { "81", "12345" }, new[] { alert.ExchangeCode, alert.GoodCode });
                Assert.Equal(dayLast + 0.25m, alert.UpLimitPrice);
                Assert.Equal(BargainingType.Buy, alert.UpLimitBargaining);

                // MainForm opens the alert panel, which starts watching the goods.
                QuoteScoutOption.AlarmEvent += onAlarm;
                panel = QuoteScontManager.OpenConditionVigilance();
                panel.Show();
                Assert.True(QuoteScoutOption.IsStartAlarm);
                lock (alarms) Assert.Empty(alarms);

                Tick last = data.Ticks.Last();
                // A tick 5 seconds after the last one at +0.5, above the limit set earlier.
                data.Ticks.Add(new Tick { Time = last.Time.AddSeconds(5), Price = last.Price + 0.5, Volume = 1000, Dir = 'B' });
                // Asks for a notification so the client fetches the new tick and the watcher sees
                // the crossing.
                LinkerManager.RequestNotifyQuote(new Collection<QuoteGoods> { goods });
                ListView rows = Ui.Field<ListView>(panel, "listView1");
                Ui.WaitFor(() => rows.Items.Count > 0, "the alert did not fire");
                ConditionResponseType fired;
                lock (alarms) fired = Assert.Single(alarms);
                Assert.Equal("价位上破　 交易提示:买入", fired.S_iterms_of_warning);
                // The alarm carries the price as text with two decimals, e.g. 10.50.
                Assert.Equal((dayLast + 0.5m).ToString("f2"), fired.D_price);
                Assert.Equal(goods.Name, rows.Items[0].SubItems[1].Text);
            }
            finally
            {
                QuoteScoutOption.AlarmEvent -= onAlarm;
                if (panel != null)
                {
                    // The close button is clicked only while alarming is on, before the form
                    // itself is closed.
                    if (QuoteScoutOption.IsStartAlarm) Ui.Field<Button>(panel, "btnClose").PerformClick();
                    panel.Close();
                }
                QuoteScoutOption.ClearAll();
                QuoteGoodsManager.MainGoods = mainGoods;
                QuoteGoodsManager.Remove(this);
            }
        }
    }
}
