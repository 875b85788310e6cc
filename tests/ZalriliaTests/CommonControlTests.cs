using System;
using System.Data;
using System.Drawing;
using System.IO;
using DevExpress.XtraBars;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace ZalriliaTests
{
    public class CommonControlTests
    {
        /// <summary>
        /// Resolves against the folder of the test assembly, not the working directory, so the
        /// config files copied next to the test output are the ones read.
        /// </summary>
        internal static string ShippedFile(string relative)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(CommonControlTests).Assembly.Location), relative);
        }

        [Fact]
        public void NominalAndServerListReadTheShippedConfig()
        {
            var nominal = new Nominal();
            nominal.Load(ShippedFile(@"Config\Nominal.config"));
            // The shipped Nominal.config must give a log-on title, allow choosing the server,
            // place the login panel at 120,80 and open the quote list first.
            Assert.False(string.IsNullOrEmpty(nominal.LogOnFormText));
            Assert.True(nominal.AllowSetServer);
            Assert.Equal(new Point(120, 80), nominal.LoginPanelLocation);
            Assert.Equal(NominalFirstPage.QuoteList, nominal.FirstPage);

            var servers = new ServerList();
            servers.Load(ShippedFile(@"Config\ServerList.config"));
            // The first shipped server is expected to be the selected one and not deletable, and
            // the shipped file sets no proxy.
            Assert.Equal("127.0.0.1", servers[0].Address);
            Assert.Same(servers[0], servers.Selected);
            Assert.False(servers[0].AllowDelete);
            Assert.Null(servers.Proxy);
        }

        /// <summary>帮助 → 手动更新: the running version against the log-on reply's MaxVersion (the server's users.xml).</summary>
        [Theory]
        [InlineData("1.0.0.0", "当前已是最新版本（1.0.0.0）。")]
        [InlineData("9.1.0.0", "发现新版本 9.1.0.0（当前版本 1.0.0.0）。")]
        public void TheManualUpdateCheckTellsWhetherTheServerOffersANewerVersion(string maxVersion, string said)
        {
            var messages = new System.Collections.Generic.List<string>();
            // The callback edits users.xml in the folder it is given. UserStore loads that
            // document once in its constructor and never reads it again, so the edit counts only
            // if it is made before the server is built.
            using (new TestServer(dir =>
            {
                var users = System.Xml.Linq.XDocument.Load(Path.Combine(dir, "users.xml"));
                users.Root.SetAttributeValue("MaxVersion", maxVersion);
                users.Save(Path.Combine(dir, "users.xml"));
            }))
            {
                try
                {
                    // The log-on must succeed first, because the update check compares against the
                    // version that the log-on reply carries.
                    Assert.Equal(LogOnState.Succeed, Zalrilia.Apis.CommBiz.LinkerManager.LogOn("demo", "demo").State);
                    // The update runs in manual mode. The answer callback collects the shown texts
                    // into messages, and the final assertion requires exactly one.
                    UsersTests.Drive(() => UpdateManager.Update(UpdateMode.Manual), ExportTests.Answer(messages));
                }
                finally
                {
                    // The links are closed in finally so that a failed assertion does not leave a
                    // link to the disposed server for later tests.
                    Zalrilia.Apis.CommBiz.LinkerManager.CloseAllLinker();
                }
            }
            Assert.Equal(said, Assert.Single(messages));
        }

        [Fact]
        public void ServerListReadsACustomServerAndAUserDefinedProxy()
        {
            string file = Path.Combine(TestPaths.NewTempDir(), "servers.config");
            // Selected names the custom entry by address:port. That entry, unlike the shipped
            // server, is expected to be deletable. Proxy UseMode 2 reads as UserDefine, and the
            // User attribute lands in UserName.
            File.WriteAllText(file, "<configuration><Servers Selected=\"10.0.0.9:7001\" AutoSelect=\"true\">" +
                "<Server Address=\"127.0.0.1\" Port=\"7000\" Name=\"a\" Level=\"0\"/><Custom Address=\"10.0.0.9\" Port=\"7001\" Name=\"b\" Level=\"0\"/></Servers>" +
                "<Proxy UseMode=\"2\" Protocol=\"1\" Address=\"127.0.0.1\" Port=\"1080\" User=\"u\" Password=\"p\"/></configuration>");
            var servers = new ServerList();
            servers.Load(file);
            Assert.True(servers.AutoSelect);
            Assert.Equal(7001, servers.Selected.Port);
            Assert.True(servers.Selected.AllowDelete);
            Assert.Equal(ProxyUseMode.UserDefine, servers.Proxy.UseMode);
            Assert.Equal((short)1080, servers.Proxy.Port);
            Assert.Equal("u", servers.Proxy.UserName);

            // Saved and read back, each server keeps its level.
            servers.Save();
            var saved = new ServerList();
            saved.Load(file);
            // Level="0" in the file reads back as ServerLevel.Normal for every entry, and the
            // selection survives the round trip.
            Assert.All(saved, s => Assert.Equal(ServerLevel.Normal, s.Level));
            Assert.Equal(7001, saved.Selected.Port);
        }

        [Fact]
        public void ApplicationOptionsSaveAndLoadBack()
        {
            string dir = TestPaths.NewTempDir();
            var saved = new ApplicationOptions { MdiLayoutMode = 2, ToolBarMode = BarDockStyle.Top, StatusBarVisible = false, NewsBarVisible = false };
            saved.Save(dir);

            var loaded = new ApplicationOptions();
            loaded.Load(dir);
            Assert.Equal(2, loaded.MdiLayoutMode);
            Assert.Equal(BarDockStyle.Top, loaded.ToolBarMode);
            Assert.False(loaded.StatusBarVisible);
            Assert.False(loaded.NewsBarVisible);

            // Loading from a folder with no saved options gives the defaults, where MdiLayoutMode
            // is 4.
            var missing = new ApplicationOptions();
            missing.Load(TestPaths.NewTempDir());
            Assert.Equal(4, missing.MdiLayoutMode);
        }

        [Fact]
        public void PremissionStringsDecideServersWarrantsAndNews()
        {
            // ServerPremission keeps the first two parts of each four-part entry, in order and
            // without duplicates. For example, 81_6_1_1 and 81_6_1_2 both give 81_6, so six
            // entries give five pairs. From those pairs HKWarrant picks 81_7, DomesticWarrant
            // picks 17_37 and HKFinancialData picks the three pairs beginning 81.
            PremissionHelper.QuotePremission = "81_6_1_1,81_6_1_2,81_7_1_1,17_37_1_1,17_2_1_1,81_17_1_1";
            // From these codes, rolling news gets 700001 and 700002, and nominal news gets
            // 700700001. Each code is wrapped in single quotes and joined with commas.
            PremissionHelper.NewsPremission = "700,700001,700002,700700,700700001";
            try
            {
                Assert.Equal("81_6,81_7,17_37,17_2,81_17", PremissionHelper.ServerPremission);
                Assert.Equal("81_7", PremissionHelper.HKWarrant);
                Assert.Equal("17_37", PremissionHelper.DomesticWarrant);
                Assert.Equal("81_6,81_7,81_17", PremissionHelper.HKFinancialData);
                Assert.True(PremissionHelper.ValidateServerType(new ServerInfo(ServerType.Quote, "127.0.0.1", 1, ServerLevel.Normal)));
                Assert.False(PremissionHelper.ValidateServerType(new ServerInfo(ServerType.经纪服务器, "127.0.0.1", 1, ServerLevel.Normal)));
                Assert.Equal("'700001','700002'", PremissionHelper.RollingNewsPremission);
                Assert.Equal("'700700001'", PremissionHelper.NominalNewsPremission);

                // With no quote permission, the server list is empty and even a Quote server fails
                // validation.
                PremissionHelper.QuotePremission = null;
                Assert.Equal(string.Empty, PremissionHelper.ServerPremission);
                Assert.False(PremissionHelper.ValidateServerType(new ServerInfo(ServerType.Quote, "127.0.0.1", 1, ServerLevel.Normal)));
            }
            finally
            {
                // The statics are reset here so that later tests do not inherit these permissions.
                PremissionHelper.QuotePremission = null;
                PremissionHelper.NewsPremission = null;
            }
        }

        /// <summary>
        /// Builds the Goods table from the cache's own column set, keyed on its first two columns.
        /// Each row is five strings in the order Exchange, SecCode, Name, Sort, DecimalPlace.
        /// </summary>
        internal static void LoadGoodsTable(params string[][] rows)
        {
            var table = new DataTable("Goods");
            table.Columns.AddRange(Caches.InitGoodsColumn());
            table.PrimaryKey = new[] { table.Columns[0], table.Columns[1] };
            foreach (string[] r in rows)
            {
                DataRow row = table.NewRow();
                row["Exchange"] = r[0]; row["SecCode"] = r[1]; row["Name"] = r[2]; row["Sort"] = r[3]; row["DecimalPlace"] = r[4];
                table.Rows.Add(row);
            }
            Caches.Add(MemoryCacheType.Goods, table);
        }

        [Fact]
        public void QuoteCategoryManagerFindsGoodsAndFiltersACategory()
        {
            LoadGoodsTable(new[] { "81", "00001", "港岛实业", "10", "3" }, new[] { "81", "00002", "中电控股", "10", "3" },
                           new[] { "81", "HSI", "恒生指数", "5", "2" }, new[] { "17", "600602", "云海电子", "1", "2" });

            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00001");
            Assert.Equal("港岛实业", goods.Name);
            // Sort 10 maps to GoodsType.HKMainBoard, and DecimalPlace feeds DecimalPlaces.
            Assert.Equal(GoodsType.HKMainBoard, goods.Sort);
            Assert.Equal(3, goods.DecimalPlaces);
            // The exchange is trimmed before lookup, and the same QuoteGoods instance comes back.
            // An unknown code gives null rather than throwing.
            Assert.Same(goods, QuoteCategoryManager.FindGoods(" 81 ", "00001"));
            Assert.Null(QuoteCategoryManager.FindGoods("81", "99999"));

            // Only rows with both the same exchange and the same sort (10) are returned. HSI, with
            // sort 5, and the exchange 17 row are left out. By exchange alone, three rows match.
            Assert.Equal(new[] { "00001", "00002" }, Array.ConvertAll(QuoteCategoryManager.SelectGoodsSortRow(goods), r => (string)r["SecCode"]));
            Assert.Equal(3, QuoteCategoryManager.SelectGoodsExchangeRow(goods).Length);
            // A raw row filter expression is accepted, and here it matches the single exchange 17
            // row.
            Assert.Single(QuoteCategoryManager.SelectGoodsRow("Exchange='17'", true));
        }

        [Fact]
        public void PriceSourcesFormatAndColourByTheGoodsDecimals()
        {
            var goods = new QuoteGoods("81", "00001", QuoteCategory.香港股票) { DecimalPlaces = 3 };
            // Prices use the goods' three decimals. The rate is cut to two decimals with a percent
            // sign.
            Assert.Equal("12.500", PriceSources.PriceFormat(12.5m, goods));
            Assert.Equal("1.23%", PriceSources.PriceRateFormat(1.234m, goods, true));
            // 54321 becomes 5.43万 (divided by 10,000), and 123,000,000 becomes 1.23亿 (divided by
            // 100,000,000). 999 is not scaled and keeps the goods' three decimals.
            Assert.Equal("5.43万", PriceSources.VolumeFormat(54321m, goods));
            Assert.Equal("1.23亿", PriceSources.AmountFormat(123000000m, goods));
            Assert.Equal("999.000", PriceSources.AmountFormat(999m, goods));

            Assert.Equal(PriceSources.DefaultColor.Up, PriceSources.CalcColor(10.5m, 10m));
            Assert.Equal(PriceSources.DefaultColor.Down, PriceSources.CalcColor(9.5m, 10m));
            Assert.Equal(PriceSources.DefaultColor.Normal, PriceSources.CalcColor(10m, 10m));
            // A zero price shows as Normal even though it is below the reference of 10, so an
            // empty price is not coloured as a fall.
            Assert.Equal(PriceSources.DefaultColor.Normal, PriceSources.CalcColor(0m, 10m));
            Assert.Equal(PriceSources.DefaultColor.Down, PriceSources.CalcColorByZero(-0.1m));
            Assert.NotEqual(PriceSources.DefaultColor.Up, PriceSources.DefaultColor.Down);
        }

        [Fact]
        public void KeysWizardMatchesGoodsByCodeAndBySpelling()
        {
            var table = new DataTable("KeysWizard");
            table.Columns.AddRange(Caches.InitKeysWizardColumn());
            // ChooseCode is filled with the same code as Value2. Type stores the WizardType as an
            // int, which the filter argument selects on.
            Action<string, string, string, string, WizardType> add = (value, value2, name, spell, type) =>
            {
                DataRow row = table.NewRow();
                row["Value"] = value; row["Value2"] = value2; row["ChooseCode"] = value2; row["Name"] = name; row["Spell"] = spell; row["Type"] = (int)type;
                table.Rows.Add(row);
            };
            add("81", "00700", "腾讯控股", "TXKG", WizardType.Goods);
            add("81", "00001", "港岛实业", "GDSY", WizardType.Goods);
            add("17", "600000", "浦发银行", "PFYH", WizardType.Goods);
            add("MACD", "MACD", "指数平滑异同平均线", "MACD", WizardType.Indicator);
            Caches.Add(MemoryCacheType.KeysWizardData, table);

            // "007" finds 00700 through its code. The lowercase "pf" finds only 600000 through the
            // spelling PFYH, so spelling matches ignore case.
            DataRow[] byCode = KeysWizard.Search("007", KeysWizardFilters.Goods, null);
            Assert.Equal("00700", byCode[0]["Value2"]);
            DataRow[] bySpelling = KeysWizard.Search("pf", KeysWizardFilters.Goods, null);
            Assert.Equal("600000", Assert.Single(bySpelling)["Value2"]);
            // The extra row filter keeps only exchange 81, which removes the 600000 match. MACD
            // exists only as an Indicator row, so the Goods filter finds nothing for it.
            Assert.Empty(KeysWizard.Search("pf", KeysWizardFilters.Goods, "Value='81'"));
            Assert.Empty(KeysWizard.Search("MACD", KeysWizardFilters.Goods, null));
            Assert.Single(KeysWizard.Search("MACD", KeysWizardFilters.Indicator, null));
            Assert.Empty(KeysWizard.Search("zzz", KeysWizardFilters.Goods, null));
        }

        [Fact]
        public void SystemFirstPageExtendConfigReadsVisibleItemsInOrder()
        {
            string file = Path.Combine(TestPaths.NewTempDir(), "FirstPage.xml");
            // There are three items. The one with Name 4 is invisible and dropped, and the other
            // two are listed by their order attribute, so Name 1 comes first. Point and size are
            // written as two numbers joined by "*".
            File.WriteAllText(file, "<configuration><windows Model=\"3\" OnlyViewMode=\"2\">" +
                "<item Name=\"2\" IsVisible=\"true\" order=\"2\" Point=\"120*80\" size=\"400*300\" CycleType=\"25\" goodsCode=\"00001\" Exchange=\"81\"/>" +
                "<item Name=\"1\" IsVisible=\"true\" order=\"1\" Point=\"0*0\" size=\"200*100\" CycleType=\"\" goodsCode=\"\" Exchange=\"\"/>" +
                "<item Name=\"4\" IsVisible=\"false\" order=\"0\" Point=\"\" size=\"\" CycleType=\"\" goodsCode=\"\" Exchange=\"\"/>" +
                "</windows></configuration>");
            SystemFirstPageExtendConfig.ReadExtendInfromForXmlFile(file);

            // Model 3 reads as InsideWindow, and OnlyViewMode 2 reads as KLine.
            Assert.Equal(FromShowModel.InsideWindow, SystemFirstPageExtendConfig.ShowModel);
            Assert.Equal(ChartViewType.KLine, SystemFirstPageExtendConfig.OnlyViewMode);
            Assert.Equal(2, SystemFirstPageExtendConfig.FunctionList.Count);
            FirstPageFrom second = SystemFirstPageExtendConfig.FunctionList[1];
            // Name 2 maps to QuoteView. The size 400*300 gives a height of 300, and CycleType 25
            // maps to Day.
            Assert.Equal(FunctionName.QuoteView, second.FunName);
            Assert.Equal(new Point(120, 80), second.Location);
            Assert.Equal(300, second.Height);
            Assert.Equal(CycleType.Day, second.DefaultCycle);
            Assert.Equal("81", second.Exchange);

            // Reading a file that does not exist clears the list loaded before instead of keeping
            // it.
            SystemFirstPageExtendConfig.ReadExtendInfromForXmlFile(Path.Combine(TestPaths.NewTempDir(), "none.xml"));
            Assert.Empty(SystemFirstPageExtendConfig.FunctionList);
        }
    }
}
