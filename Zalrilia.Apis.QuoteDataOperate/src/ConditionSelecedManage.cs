/*
 * Keeps shared, in-memory copies of two server catalogs: the factor list and the data-extraction
 * catalog. Each is a DataTable cached on disk as gzip-compressed XML with its schema, stored under
 * Data beside the executable. The Request methods load the cache and send its "cachtime" stamp
 * through LinkerManager so the server can reply with changes. Replies arrive on
 * LinkerManager.Response, are merged into the table by primary key, written back to disk and
 * announced through ResponseInform. Init or InitDetaDistill must run first, because they attach
 * the handler and build the tables. Helpers fill WinForms lists from the factor table and turn
 * report-period labels into quarter-end dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.IO.Compression;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Data;
using System.Collections.ObjectModel;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.IO;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// All state is static, so every form using these members shares one set of tables, one
    /// selection document and one custom-factor collection.
    /// </summary>
    public static class ConditionSelecedManage
    {
        #region 私有变量
        /// <summary>
        /// 指标列表
        /// </summary>
        static DataTable m_FactorsIndex = new DataTable("FactorList");
        /// <summary>
        /// Stays null until Config/FactorUnit.config is loaded or the server's index-config reply
        /// is handled. Either of these replaces the whole document.
        /// </summary>
        static XmlDocument m_FactorSelectedInfo;
        /// <summary>
        /// LoadCustomFactor replaces this collection with whatever UserManager returns.
        /// CallBackOperate sets it to null.
        /// </summary>
        static Collection<CustomFactor> m_CustomFactors = new Collection<CustomFactor>();
        /// <summary>
        /// RequestDistllCateoy and InitDataDistllTable assign a new table here. A caller that kept
        /// the old DistillDataCatalog reference keeps reading the old table after a reload.
        /// </summary>
        static DataTable m_DistillDataCatalog= new DataTable("DataExtractorList");
        #endregion
        #region 公开属性
        /// <summary>
        /// 用户自定义指标
        /// </summary>
        public static Collection<CustomFactor> CustomFactors
        {
            get { return m_CustomFactors; }
            set { m_CustomFactors = value; }
        }
        /// <summary>
        /// 数据提取类别索引
        /// </summary>
        public static DataTable DistillDataCatalog
        {
            get { return ConditionSelecedManage.m_DistillDataCatalog; }
        }

        /// <summary>
        /// 指标目录索引
        /// </summary>
        public static DataTable FactorsIndex
        {
            // RequestConditionIndex reads into the table through this property right after
            // assigning a new table. The read therefore fills the fresh table.
            get { return m_FactorsIndex; }
        }
        /// <summary>
        /// 指标选中情况
        /// </summary>
        public static XmlDocument FactorSelectedInfo
        {
            get { return m_FactorSelectedInfo; }
        }
        #endregion
        /// <summary>
        /// Raised with a null sender after a server reply has been handled. The argument's Data is
        /// null for catalog and config replies, whose results live in the static tables, and
        /// carries the raw payload for content replies.
        /// </summary>
        internal static event EventHandler<ResponseInformArg> ResponseInform;

        #region 公共方法
        /// <summary>
        /// InitFactor runs first so a table with columns and key exists. RegisterEvent comes before
        /// any request so no reply is missed. The selection config and custom factors are then read
        /// locally.
        /// </summary>
        public static void Init()
        {
            InitFactor();
            RegisterEvent();
            RequestConditionIndex();

            RequestConditionIndex();
            LoadFactorSelectedInfo();
            LoadCustomFactor();
        }

        /// <summary>
        /// Prepares only the extraction catalog. The factor table, the selection document and the
        /// custom factors are left untouched.
        /// </summary>
        public static void InitDetaDistill()
        {

            RegisterEvent();
            RequestDistllCateoy();
        }

        /// <summary>
        /// After unsubscribing, no further replies are merged or saved. FactorsIndex,
        /// FactorSelectedInfo and CustomFactors return null until Init runs again.
        /// DistillDataCatalog keeps its table.
        /// </summary>
        public static void CallBackOperate()
        {
            UnRegisterEvent();
            m_CustomFactors = null;
            m_FactorsIndex = null;
            m_FactorSelectedInfo = null;
        }
        #endregion

        #region 私有方法
        private static void RegisterEvent()
        {
            // Removing first makes the subscription idempotent. Init and InitDetaDistill both call
            // this, and without the removal each call would add another handler, so every reply
            // would be merged, saved and announced once per call.
            LinkerManager.Response -= LinkerManager_Response;
            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
        }

        private static void UnRegisterEvent()
        {
            LinkerManager.Response -= LinkerManager_Response;
        }

        private static void LoadFactorSelectedInfo()
        {
            // This path is relative to the working directory, unlike the data caches, which are
            // built from Application.StartupPath.
            string loadFileName = Path.Combine("Config", "FactorUnit.config");
            // A missing file leaves m_FactorSelectedInfo as it was, either null or a document
            // already set by a server reply.
            if (File.Exists(loadFileName))
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(loadFileName);
                m_FactorSelectedInfo = xmldoc;
            }
        }

        private static void LoadCustomFactor()
        {
            // Clear empties the old collection for anyone still holding it, before the reference
            // is replaced with the loaded one.
            if (CustomFactors != null && CustomFactors.Count > 0)
            {
                CustomFactors.Clear();
            }
            CustomFactors = UserManager.LoadCustomFactor();
        }

        private static void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            // Only replies from the public quote server are handled. The function code then
            // selects which table or event the reply feeds.
            if (e.ServerType != ServerType.Public_QuoteServer)
                return;
            AppFunction fun = (AppFunction)e.FunCode;
            CacheResponseData resData;
            switch (fun)
            {
                case AppFunction.QuoteServerGetFactorsList:
                    resData = e.Data as CacheResponseData;
                    // A catalog reply with no records changes neither the table nor the cache file
                    // and raises no event, so listeners are not told about empty updates.
                    if (resData.DataCollection.Count == 0)
                        break;
                    SaveData(resData, m_FactorsIndex, @"FactorList.dat");
                    if (ResponseInform != null)
                        ResponseInform(null, new ResponseInformArg(ResponseType.FactorList, null));
                    break;
                case AppFunction.QuoteServerGetIndexConfig:
                    // The document is kept in memory and also written to the same config file that
                    // LoadFactorSelectedInfo reads on the next start.
                    m_FactorSelectedInfo = e.Data as XmlDocument;
                    SaveFactorSelectedInfo(e.Data as XmlDocument);
                    if (ResponseInform != null)
                        ResponseInform(null, new ResponseInformArg(ResponseType.FactorUnit, null));
                    break;
                case AppFunction.QuoteServerLoadFactorValue:
                    // Factor values are not cached. The payload is passed straight to listeners,
                    // and with no listener the reply is dropped.
                    if (ResponseInform == null)
                        break;
                    ResponseInform(null, new ResponseInformArg(ResponseType.IndexContent, e.Data));
                    break;
                case AppFunction.QuoteServerGetExtractionCatalog:
                    resData = e.Data as CacheResponseData;
                    if (resData.DataCollection.Count == 0)
                        break;
                    SaveData(resData, m_DistillDataCatalog, @"DataDistllCateoy.dat");
                    if (ResponseInform != null)
                        ResponseInform(null, new ResponseInformArg(ResponseType.DataDistllCateoy, null));
                    break;
                case AppFunction.QuoteServerGetExtractionContent:
                    // Extraction content is forwarded like factor values, without caching.
                    if (ResponseInform != null)
                        ResponseInform(null, new ResponseInformArg(ResponseType.DataDistllContent, e.Data));
                    break;
                default:
                    break;
            }
        }

        public static void RequestIndexContent(DataTable table)
        {
            // A null or empty table sends no request and raises no later event.
            if (table==null)
            {
                return;
            }
            if (table.Rows.Count==0)
            {
                return;
            }
            LinkerManager.RequestIndexContent(table);
        }


        private static void SaveFactorSelectedInfo(XmlDocument info)
        {
            string FileName = Path.Combine("Config", "FactorUnit.config");
            // XmlDocument.Save does not create directories, so a Config folder must already exist
            // under the working directory. SaveData creates its own folder, but nothing here does.
            info.Save(FileName);
        }

        public static void RequestConditionIndex()
        {
            string FileName = Path.Combine("Data", "FactorList.dat");
            FileName = Path.Combine(Application.StartupPath, FileName);
            string timestr = "";
            // The file holds the data together with its schema, so ReadXml restores the columns,
            // the key and the extended property read below.
            if (File.Exists(FileName))
            {
                m_FactorsIndex = new DataTable("FactorList");
                using (FileStream fs = new FileStream(FileName, FileMode.Open))
                {
                    using (GZipStream gz = new GZipStream(fs , CompressionMode.Decompress))
                    {
                        FactorsIndex.ReadXml(gz);
                    }
                }
                // timestr carries the time of the last merged reply, which lets the server send
                // only newer records. Without a cache it stays empty, which asks for the full
                // list.
                timestr = m_FactorsIndex.ExtendedProperties["cachtime"].ToString();
            }
            else
            {
                // A schema-only table gives SaveData the columns and primary key it needs to merge
                // the first full reply.
                InitFactor();
            }
            // The factor list is requested on every call. The extraction catalog, by contrast, is
            // skipped when it was already refreshed today.
            LinkerManager.RequestConditionIndex(timestr);
        }

        public static void RequestDistllCateoy()
        {
            string FileName = Path.Combine("Data", "DataDistllCateoy.dat");
            FileName = Path.Combine(Application.StartupPath, FileName);
            string timestr = "";
            if (File.Exists(FileName))
            {
                m_DistillDataCatalog = new DataTable("DataExtractorList");
                using (FileStream fs = new FileStream(FileName, FileMode.Open))
                {
                    using (GZipStream gz = new GZipStream(fs , CompressionMode.Decompress))
                    {
                        m_DistillDataCatalog.ReadXml(gz);
                    }
                }
                timestr = m_DistillDataCatalog.ExtendedProperties["cachtime"].ToString();
            }
            else
            {
                InitDataDistllTable();
            }
            DateTime timelast = DateTime.Now;
            // When parsing fails, TryParse sets timelast to DateTime.MinValue, so an empty stamp
            // never matches today and the request is sent. When the stamp parses to today's date,
            // the method returns without asking the server.
            DateTime.TryParse(timestr, out timelast);
            if (timelast.Date == DateTime.Now.Date)
                return;
            LinkerManager.RequestDataDistillCatalog(timestr);
        }



        public static void RequestDistllContent(DataRow[] dtRow,string goodlist)
        {
            // Nothing is sent unless at least one catalog row is selected and the goods list is
            // non-empty.
            if (dtRow == null)
            {
                return;
            }
            if (dtRow.Length<1)
            {
                return;
            }
            if (string.IsNullOrEmpty(goodlist))
                return ;
            LinkerManager.RequestDistllContent(dtRow, goodlist);
        }


        /// <summary>
        /// Merges server records into the table, where each record is a field-name to string-value
        /// map, and then rewrites the cache file. The same routine serves both catalogs, since it
        /// relies only on the table's primary key and column names.
        /// </summary>
        private static void SaveData(CacheResponseData cachdata, DataTable table, string fileName)
        {
            if (cachdata.DataCollection.Count == 0)
                return;
            foreach (Dictionary<string, string> datasetting in cachdata.DataCollection)
            {
                DataRow row = null;
                // The default of 1 means valid. A present but non-numeric IsValid makes TryParse
                // set 0. For example, "x" counts as invalid and deletes an existing row.
                int IsValid = 1;
                if (datasetting.ContainsKey("IsValid"))
                {
                    int.TryParse(datasetting["IsValid"], out IsValid);
                }
                if (table.PrimaryKey.Length > 0)
                {
                    object[] keys = new object[table.PrimaryKey.Length];
                    for (int i = 0; i < table.PrimaryKey.Length; i++)
                    {
                        DataColumn key = table.PrimaryKey[i];
                        // Every record must contain each key column, or the dictionary indexer
                        // throws. Values stay strings, and Find compares them against the typed
                        // key column.
                        keys[i] = datasetting[key.ColumnName];
                    }
                    row = table.Rows.Find(keys);
                }
                if (row == null)
                {
                    // A key not yet in the table gets a new row even when the record is marked
                    // invalid, so such a record is stored with its IsValid value.
                    row = table.NewRow();
                }
                else if (IsValid == 0 && row != null)
                {
                    // An existing row with IsValid 0 is deleted, and its other fields are not
                    // copied.
                    row.Delete();
                    continue;
                }

                foreach (KeyValuePair<string, string> property in datasetting)
                {
                    // Fields with no matching column are ignored. Matching string values are
                    // converted to the column type, so "12" is stored as the integer 12 in ID.
                    if (table.Columns.Contains(property.Key))
                    {
                        row[property.Key] = property.Value;
                    }
                }
                // Only rows made by NewRow are still Detached, so found rows are updated in place
                // and are not added a second time.
                if (row.RowState == DataRowState.Detached)
                {
                    table.Rows.Add(row);
                }
            }
            // cachtime comes from the server's stamp and is sent back on the next request.
            // ResponseTime records the local time of the merge.
            table.ExtendedProperties["cachtime"] = cachdata.CacheTime.ToString();
            table.ExtendedProperties["ResponseTime"] = DateTime.Now.ToString();

            string FileName = Path.Combine("Data", fileName);

            FileName = Path.Combine(Application.StartupPath, FileName);
            // Creates Data under the startup path if it is missing. FileMode.Create then truncates
            // any earlier cache.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (FileStream stream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                using (MemoryStream mem = new MemoryStream())
                {
                    // The schema is written with the data so the load methods can rebuild the key
                    // and extended properties. The stream is rewound so Zipper reads it from the
                    // start.
                    table.WriteXml(mem, XmlWriteMode.WriteSchema);
                    mem.Seek(0, System.IO.SeekOrigin.Begin);
                    // The load methods read this file through GZipStream, so Zipper's output must
                    // use that format.
                    Zipper.Compress(mem, stream);
                }
            }

        }

        #region 初始化数据表
        private static void InitFactor()
        {
            // Only ID is typed, as an int. The other columns hold strings. The key on ID is what
            // lets SaveData find existing rows to update or delete.
            m_FactorsIndex = new DataTable("FactorList");
            m_FactorsIndex.Columns.AddRange(new DataColumn[] {
                new DataColumn("ID",typeof(int)),
                new DataColumn("Order"),
                new DataColumn("IdxGroupName"),
                new DataColumn("HaveDate"),
                new DataColumn("IdxName"),
                new DataColumn("Type"),
                new DataColumn("Unit"),
                new DataColumn("IsDefined"),
                new DataColumn("IsValid")});
            m_FactorsIndex.PrimaryKey = new DataColumn[] { m_FactorsIndex.Columns["ID"] };
            // Empty stamps mean no data has been merged yet. RequestConditionIndex sends this
            // empty value until a reply arrives.
            m_FactorsIndex.ExtendedProperties.Add("cachtime", "");
            m_FactorsIndex.ExtendedProperties.Add("ResponseTime", "");
        }

        private static void InitDataDistllTable()
        {
            // Built the same way as the factor table: an int ID key, string columns and empty
            // stamps.
            m_DistillDataCatalog = new DataTable("DataExtractorList");
            m_DistillDataCatalog.Columns.AddRange(new DataColumn[] {
                new DataColumn("ID",typeof(int)),
                new DataColumn("Sort"),
                new DataColumn("ModelCode"),
                new DataColumn("GroupName"),
                new DataColumn("DateParameter"),
                new DataColumn("DateName"),
                new DataColumn("TableName"),
                new DataColumn("ChinTable"),
                new DataColumn("FieldNO"),
                new DataColumn("ChinField"),
                new DataColumn("FieldName"),
                new DataColumn("FieldType"),
                new DataColumn("CodeName"),
                new DataColumn("FieldUnit"),
                new DataColumn("IsValid")});
            m_DistillDataCatalog.PrimaryKey = new DataColumn[] { m_DistillDataCatalog.Columns["ID"] };
            m_DistillDataCatalog.ExtendedProperties.Add("cachtime", "");
            m_DistillDataCatalog.ExtendedProperties.Add("ResponseTime", "");
        }
        #endregion
        #endregion

        #region 数据结构操作方法
        /// <summary>
        /// 查询DataTable中各行不重复的数据
        /// </summary>
        /// <param name="SourceTable">DataTable</param>
        /// <param name="FieldNames">列名数组</param>
        /// <returns>返回一个根据字段的具体类型来确定TableType类型为全部列的值，但值不重复的DataTable</returns>
        public static DataTable SelectDistinct(DataTable SourceTable, string Filters, string Sequence, string typeName, params string[] FieldNames)
        {
            // Drops only consecutive duplicates, since each row is compared just with the last row
            // kept. Values A, A, B, A give A, B, A, so Sequence decides how complete the result
            // is. Every output column gets the type named by typeName.
            if (FieldNames == null || FieldNames.Length == 0) throw new ArgumentNullException("FieldNames");

            // Starts as all nulls, which makes FieldValuesAreEqual report a difference, so the
            // first selected row is always kept.
            object[] lastValues = new object[FieldNames.Length];

            DataTable newTable = new DataTable();

            // 构造列
            foreach (string name in FieldNames)
            {
                newTable.Columns.Add(name, Type.GetType(typeName));
            }
            DataRow[] rows;
            // An empty Sequence selects in table order without sorting.
            if (Sequence != "")
            {
                rows = SourceTable.Select(Filters, Sequence);
            }
            else
            {
                rows = SourceTable.Select(Filters);
            }

            foreach (DataRow row in rows)
            {
                if (!FieldValuesAreEqual(lastValues, row, FieldNames))
                {
                    newTable.Rows.Add(CreateRowClone(row, newTable.NewRow(), FieldNames));
                    SetLastValues(lastValues, row, FieldNames);
                }
            }
            return newTable;
        }

        /// <summary>
        /// 判断上一行和当前行的各个字段的值是否相等
        /// </summary>
        /// <param name="lastValues">上一行各个字段的值组成的数组</param>
        /// <param name="currentRow">当前行</param>
        /// <param name="fieldNames">各个字段的名字</param>
        /// <returns></returns>
        private static bool FieldValuesAreEqual(object[] lastValues, DataRow currentRow, string[] fieldNames)
        {
            // Compares trimmed string forms, so " A" equals "A", and a DBNull value compares as an
            // empty string. A null slot counts as a difference.
            bool ret = true;
            for (int i = 0; i < fieldNames.Length; i++)
            {
                if (lastValues[i] == null)
                {
                    ret = false;
                    break;
                }
                if (lastValues[i].ToString().Trim() != currentRow[fieldNames[i]].ToString().Trim())
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 生成一个新行
        /// </summary>
        /// <param name="sourceRow">要从中复制数据的行</param>
        /// <param name="newRow">要粘贴数据的新行</param>
        /// <param name="fieldNames">各个字段的名字</param>
        /// <returns></returns>
        private static DataRow CreateRowClone(DataRow sourceRow, DataRow newRow, string[] fieldNames)
        {
            foreach (string field in fieldNames)
            {
                // Copies only the listed fields. newRow must come from a table that has those
                // columns.
                newRow[field] = sourceRow[field];
            }
            return newRow;
        }

        /// <summary>
        /// 将lastValues中各个字段的值替换成sourceRow中各个字段的值
        /// </summary>
        /// <param name="lastValues">上一行各个字段的值组成的数组</param>
        /// <param name="sourceRow">源数据行</param>
        /// <param name="fieldNames">各个字段的名字</param>
        private static void SetLastValues(object[] lastValues, DataRow sourceRow, string[] fieldNames)
        {
            for (int i = 0; i < fieldNames.Length; i++)
            {
                // Stores the row's raw values, which FieldValuesAreEqual later compares by their
                // trimmed string forms.
                lastValues[i] = sourceRow[fieldNames[i]];
            }
        }
        #endregion

        #region 加载下拉列表
        public static void AddFactors(DataTable dtFactors, ComboBox cbeFactors, bool isAddZdyzb)
        {
            if (dtFactors == null)
            {
                return;
            }
            // The combo is cleared even when the result is empty. A null table, by contrast,
            // returns before this and leaves the old items.
            cbeFactors.Items.Clear();
            string filter = "";
            if (!isAddZdyzb)
            {
                // When custom factors are not wanted, only rows whose IsDefined is 'Y' contribute
                // group names.
                filter = "IsDefined='Y'";
            }
            // Group names come in ID order with consecutive repeats removed. A group whose IDs are
            // not contiguous therefore shows up more than once.
            DataTable dt = SelectDistinct(dtFactors, filter, "ID ASC", typeof(string).FullName, new string[] { "IdxGroupName" });
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                cbeFactors.Items.Add(dt.Rows[i]["IdxGroupName"].ToString());
            }
            if (cbeFactors.Items.Count == 0)
                return;
            if (isAddZdyzb && CustomFactors.Count > 0)
            {
                // The custom group goes last, and its value "zdyzb" is what
                // FactorsSelectedIndexChanged checks. The Tag marks its presence but is never
                // reset here.
                comboboxitem citem = new comboboxitem();
                citem.text = "自定义指标组";
                citem.value = "zdyzb";
                cbeFactors.Items.Add(citem);
                cbeFactors.Tag = "havezdyzb";
            }
            if (cbeFactors.Items.Count > 0)
            {
                // Setting SelectedIndex raises the combo's SelectedIndexChanged event, so any
                // handler attached to it runs at this point.
                cbeFactors.SelectedIndex = 0;
            }
        }
        #endregion

        #region 获取和转换报告时间
        /// <summary>
        /// 获取当前报告期
        /// </summary>
        /// <returns>返回当前报告期报告期</returns>
        public static string GetCurentReportText()
        {
            return GetCurentReportText("");
        }
        /// <summary>
        ///  获取当前报告期
        /// </summary>
        /// <param name="datevalue">当前时间</param>
        /// <returns>返回当前报告期报告期</returns>
        public static string GetCurentReportText(string datevalue)
        {
            // datevalue must start with "yyyy-MM" split by '-'; otherwise int.Parse throws. Months
            // 4–6 give the first quarter report, 7–9 the interim, and 10–12 the third quarter.
            // Months 1–3 give the previous year's annual report.
            string strNowBaogao = "";
            if (datevalue != "")
            {
                strNowBaogao = datevalue;
            }
            else
                strNowBaogao = DateTime.Now.ToString("yyyy-MM-dd");

            string[] BaoDate = strNowBaogao.Split('-');  //yyyy-MM-dd
            // Parsing happens only to choose the period. The label reuses the year text exactly as
            // it appeared in the input, except in the annual case.
            int YearText = int.Parse(BaoDate[0]);
            int MonText = int.Parse(BaoDate[1]);

            int BaoGaoType = 0;
            if ((MonText >= 4) && (MonText < 7))
                BaoGaoType = 1;
            else if ((MonText >= 7) && (MonText < 10))
                BaoGaoType = 2;
            else if (MonText >= 10)
                BaoGaoType = 3;

            string baotext = "";
            if (BaoGaoType == 1)
                baotext = BaoDate[0] + "一季报";
            else if (BaoGaoType == 2)
                baotext = BaoDate[0] + "中报";
            else if (BaoGaoType == 3)
                baotext = BaoDate[0] + "三季报";
            else
                baotext = (YearText - 1).ToString() + "年报";
            return baotext;
        }

        /// <summary>
        /// 获取最近交易日
        /// </summary>
        /// <returns>返回最近交易日</returns>
        public static string GetLastExchangeDay()
        {
            return GetLastExchangeDay("");
        }

        /// <summary>
        /// 获取最近交易日
        /// </summary>
        /// <param name="SelectedDate">当前传入日</param>
        /// <returns>返回最近交易日日</returns>
        public static string GetLastExchangeDay(string SelectedDate)
        {

            string returnDate;
            try
            {

                // Stripping spaces and "0:00:00" reduces a DateTime string with a zero time part
                // to its date. The date must be given year first, separated by '-' or '/'.
                SelectedDate = SelectedDate.Replace(" ", "").Replace("0:00:00", "");
                DateTime PrevouDay = System.DateTime.Now;
                DateTime myDate = System.DateTime.Now;

                if (SelectedDate.Length > 0)
                {
                    string[] strTmp = SelectedDate.Split('-');
                    if (strTmp.Length < 3)
                    {
                        strTmp = SelectedDate.Split('/');
                    }
                    myDate = new DateTime(int.Parse(strTmp[0]),
                       int.Parse(strTmp[1]), int.Parse(strTmp[2]));
                }
                else
                    myDate = System.DateTime.Now;
                // DayOfWeek.ToString gives the English enum name in every culture, so the string
                // tests below do not depend on locale.
                string week = myDate.DayOfWeek.ToString().ToLower();

                int chuo = 0;
                //是周六或周日
                if (week == "saturday")
                {
                    // Weekends step back to Friday: one day from Saturday, two from Sunday.
                    // Weekdays are returned as they are, and holidays are not considered.
                    chuo = -1;
                }
                else if (week == "sunday")
                {
                    chuo = -2;
                }
                PrevouDay = myDate.AddDays(chuo);
                returnDate = PrevouDay.ToString("yyyy-MM-dd");
            }
            catch { returnDate = System.DateTime.Now.ToShortDateString(); }

            return returnDate;
        }

        /// <summary>
        /// 获取当前时间往前推了一年的年报
        /// </summary>
        /// <returns>返回前一年的年报时间</returns>
        public static string GetNowYearReport()
        {
            return (DateTime.Now.Year - 1).ToString() + "年报";
        }

        #endregion
       /// <summary>
        /// 加载组合下拉列表项
        /// </summary>
        /// <param name="dtFactors">指标集</param>
        /// <param name="cbeFactors">指标类组合下拉列表项</param>
        /// <param name="cbeDate">日期类组合下拉列表项</param>
        /// <param name="lbcFactorList">指标列表框</param>
        public static void FactorsSelectedIndexChanged(DataTable dtFactors, ComboBox cbeFactors, ComboBox cbeDate, Label lcDate, ListBox lbcFactorList)
        {
            // Passes false, so groups other than the custom one list all their rows regardless of
            // IsDefined.
            FactorsSelectedIndexChanged(dtFactors, cbeFactors, cbeDate, lcDate, lbcFactorList, false);
        }
        /// <summary>
        ///  加载组合下拉列表项
        /// </summary>
        /// <param name="dtFactors">指标集</param>
        /// <param name="cbeFactors">指标类组合下拉列表项</param>
        /// <param name="cbeDate">日期类组合下拉列表项</param>
        /// <param name="lbcFactorList">指标列表框</param>
        /// <param name="isZdyzb">是否是自定义指标</param>
        public static void FactorsSelectedIndexChanged(DataTable dtFactors, ComboBox cbeFactors, ComboBox cbeDate, Label lcDate, ListBox lbcFactorList, bool isZdyzb)
        {
            // Group names are plain strings, so this cast succeeds only for the custom-group item
            // added by AddFactors.
            comboboxitem selitem = cbeFactors.SelectedItem as comboboxitem;
            if (selitem != null && selitem.value.ToLower() == "zdyzb")
            {
                // Custom factors have no date choice. Each list value is the formula followed by
                // "|zdyzb|", which marks it as custom rather than an "ID|Type|Unit" entry.
                cbeDate.Visible = false;
                lcDate.Visible = false;
                lbcFactorList.Items.Clear();
                foreach (CustomFactor cus in CustomFactors)
                {
                    comboboxitem citem = new comboboxitem();
                    citem.text = cus.FactorName;
                    citem.value = cus.Formula + "|zdyzb|";
                    lbcFactorList.Items.Add(citem);
                }


                return;
            }
            else
            {
                // For a plain string item, ToString returns the group name itself.
                string filter = "IdxGroupName='" + cbeFactors.SelectedItem.ToString() + "'";
                if (isZdyzb)
                {
                    filter += "  And IsDefined='Y'";
                }
                DataRow[] drs = dtFactors.Select(filter);
                if (drs == null)
                    return;
                if (drs.Length == 0)
                    return;
                // The first matching row's HaveDate decides the date controls for the whole group.
                // "0" hides them, while "1" and any other value show them. cbeDate.Tag records
                // which of the three cases applied.
                if (drs[0]["HaveDate"] != null && drs[0]["HaveDate"].ToString() == "0")
                {
                    cbeDate.Visible = false;
                    lcDate.Visible = false;
                    cbeDate.Tag = "0";
                }
                else if (drs[0]["HaveDate"] != null && drs[0]["HaveDate"].ToString() == "1")
                {
                    cbeDate.Visible = true;
                    lcDate.Visible = true;
                    cbeDate.Tag = "1";
                }
                else
                {
                    cbeDate.Visible = true;
                    lcDate.Visible = true;
                    cbeDate.Tag = "2";
                }

                lbcFactorList.Items.Clear();
                for (int i = 0; i < drs.Length; i++)
                {
                    comboboxitem citem = new comboboxitem();
                    string idxname = drs[i]["IdxName"].ToString();
                    // Both ASCII spaces and the full-width space are removed, then two leading
                    // spaces are added as an indent. For example, "A B" becomes "  AB".
                    if (idxname.Contains(" ") || idxname.Contains("　"))
                    {

                        idxname = idxname.Replace(" ", "").Replace("　", "");
                        idxname = "  " + idxname;
                    }
                    citem.text = idxname;
                    // The value format is "ID|Type|", followed by the unit. A unit whose text is
                    // "null" is left off, and a DBNull unit adds an empty string.
                    citem.value = drs[i]["ID"].ToString() + "|" + drs[i]["Type"].ToString() + "|";
                    if (drs[i]["Unit"] != null && drs[i]["Unit"].ToString().ToLower() != "null")
                    {
                        citem.value += drs[i]["Unit"].ToString();
                    }
                    lbcFactorList.Items.Add(citem);
                }
            }
        }
        /// <summary>
        /// 转换报告中文名为报告名
        /// </summary>
        /// <param name="reportText">报告文本</param>
        /// <returns></returns>
        public static string ConvertReportTextToReportValue(string reportText)
        {
            // Texts shorter than 4 characters give an empty string.
            if (reportText.Length < 4)
            {
                return "";
            }
            string rpValue = reportText;
            // Period labels become quarter-end dates by replacing the suffix. For example, "Y中报"
            // becomes "Y-06-30" and "Y年报" becomes "Y-12-31".
            if (reportText.Contains("一季报"))
            {
                rpValue = rpValue.Replace("一季报", "-03-31");
            }
            else if (reportText.Contains("中报"))
            {
                rpValue = rpValue.Replace("中报", "-06-30");
            }
            else if (reportText.Contains("三季报"))
            {
                rpValue = rpValue.Replace("三季报", "-09-30");
            }
            else if (reportText.Contains("年报"))
            {
                rpValue = rpValue.Replace("年报", "-12-31");
            }
            else
            {
                // Any other text must be a '-'-separated year, month and day, which is re-emitted
                // zero-padded, so "Y-5-1" becomes "Y-05-01". A value that cannot be parsed throws
                // to the caller.
                rpValue = rpValue.Replace("0:00:00", "").Replace(" ", "");
                string[] values = rpValue.Split('-');
                DateTime dateTime = new DateTime(int.Parse(values[0]), int.Parse(values[1]), int.Parse(values[2]));
                rpValue = dateTime.ToString("yyyy-MM-dd");
            }
            return rpValue;
        }

        /// <summary>
        /// 设置游标为忙碌状态
        /// </summary>
        public static void SetCursorWait()
        {
            // Pair this with SetCursorDefault once the long-running work ends.
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
        }

        /// <summary>
        /// 设置游标为默认状态
        /// </summary>
        public static void SetCursorDefault()
        {
            Cursor.Current = Cursors.Default;
            Cursor.Show();
        }

        /// <summary>
        /// 获取报告期(包括当前报告期，往前推5年的)
        /// </summary>
        /// <returns></returns>
        public static string[] GetDateStrItem()
        {
            string strNowBaogao = DateTime.Now.ToString("yyyy-MM-dd");
            string[] BaoDate = strNowBaogao.Split('-');  //yyyy-MM-dd
            // Six earlier years are listed, each with four reports.
            int NianYear = 6;//往前推数
            int YearText = int.Parse(BaoDate[0]);
            int MonText = int.Parse(BaoDate[1]);

            int BaoGaoType = 0;
            if ((MonText >= 4) && (MonText < 7))
            {
                BaoGaoType = 1;
            }
            else if ((MonText >= 7) && (MonText < 10))
            {
                BaoGaoType = 2;
            }
            else if (MonText >= 10)
            {
                BaoGaoType = 3;
            }
            // The length is the current year's reports already due, as counted by BaoGaoType, plus
            // four for each earlier year. For example, month 8 gives type 2 and 26 entries.
            string[] str = new string[4 * NianYear + BaoGaoType];
            // The current year's due reports come first, newest first. Months 1 to 3 add none
            // here, so the list opens with the previous year's annual report.
            if (BaoGaoType == 1)
                str[0] = BaoDate[0] + "一季报";
            else if (BaoGaoType == 2)
            {
                str[0] = BaoDate[0] + "中报";
                str[1] = BaoDate[0] + "一季报";
            }
            else if (BaoGaoType == 3)
            {
                str[0] = BaoDate[0] + "三季报";
                str[1] = BaoDate[0] + "中报";
                str[2] = BaoDate[0] + "一季报";
            }
            // BaoGaoType now serves as the next write index. In the month 8 example, years Y-1
            // down to Y-6 fill indexes 2 to 25, four per year from annual to first quarter.
            for (int i = 1; i <= NianYear; i++)
            {
                YearText = YearText - 1;
                str[BaoGaoType] = YearText.ToString() + "年报";
                BaoGaoType = BaoGaoType + 1;
                if (BaoGaoType > str.Length) { break; }
                str[BaoGaoType] = YearText.ToString() + "三季报";
                BaoGaoType = BaoGaoType + 1;
                if (BaoGaoType > str.Length) { break; }
                str[BaoGaoType] = YearText.ToString() + "中报";
                BaoGaoType = BaoGaoType + 1;
                if (BaoGaoType > str.Length) { break; }
                str[BaoGaoType] = YearText.ToString() + "一季报";
                BaoGaoType = BaoGaoType + 1;
                if (BaoGaoType > str.Length) { break; }
            }
            return str;
        }
        /// <summary>
        /// 判断自定义指标名称是否存在
        /// </summary>
        /// <param name="name">自定义指标名称</param>
        /// <returns>返回true存在该自定义指标名称，false则不存在</returns>
        public static bool IsExistCustomFactorName(string name)
        {
            bool returnvalue = false;
            foreach (CustomFactor cusname in CustomFactors)
            {
                // String == is an exact, case-sensitive ordinal comparison, so names differing
                // only in case or spacing count as different.
                if (cusname.FactorName == name)
                {
                    returnvalue = true;
                    break;
                }
            }
            return returnvalue;
        }
        /// <summary>
        /// 写自定义指标到本地
        /// </summary>
        public static void WriteCustomFactor()
        {
            // Saves the whole collection, so additions or removals made through CustomFactors
            // persist only after this call.
            UserManager.SaveCustomFactor(CustomFactors);
        }
    }

    #region 
    /// <summary>
    /// List item whose ToString returns text, so ComboBox and ListBox display it. value carries the
    /// encoded payload, either "ID|Type|Unit" or "Formula|zdyzb|".
    /// </summary>
    public class comboboxitem
    {
        private string _text;
        public string text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }

        private string _value;
        public string value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        public override string ToString()
        {
            return this._text;
        }
    }

    /// <summary>
    /// A plain holder for one chosen factor condition, with no behaviour of its own.
    /// </summary>
    public class SelecedIndex
    {
        public SelecedIndex()
        { }

        private int m_id;
        private string m_IndexCode;
        private string m_name;
        private string m_IndexType;
        private string m_operator;//操作符
        private string m_value;
        private string m_unit;
        private string m_querytime;
        private int m_QuerytimeTag;
        private bool m_IsCheck;
        /// <summary>
        /// 指标计算id
        /// </summary>
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        /// <summary>
        /// 指标Code
        /// </summary>
        public string IndexCode
        {
            get { return m_IndexCode; }
            set { m_IndexCode = value; }
        }
        /// <summary>
        /// 指标名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>
        /// 指标类型
        /// </summary>
        public string IndexType
        {
            get { return m_IndexType; }
            set { m_IndexType = value; }
        }
        /// <summary>
        /// 指标比较符
        /// </summary>
        public string M_operator
        {
            get { return m_operator; }
            set { m_operator = value; }
        }
        /// <summary>
        /// 指标
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return m_unit; }
            set { m_unit = value; }
        }

        /// <summary>
        /// 查询时间
        /// </summary>
        public string Querytime
        {
            get { return m_querytime; }
            set { m_querytime = value; }
        }
        /// <summary>
        /// 时间类型
        /// </summary>
        public int QuerytimeTag
        {
            get { return m_QuerytimeTag; }
            set { m_QuerytimeTag = value; }
        }

        public bool IsCheck
        {
            get { return m_IsCheck; }
            set { m_IsCheck = value; }
        }

    }

    /// <summary>
    /// Names what kind of reply was handled, and carries the server payload only for content
    /// replies.
    /// </summary>
    internal class ResponseInformArg : EventArgs
    {
        private ResponseType m_reponsetype;
        internal ResponseType Reponsetype
        {
            get { return m_reponsetype; }
            set { m_reponsetype = value; }
        }

        private object m_data;
        internal object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        internal ResponseInformArg(ResponseType responsetype,object data)
        {
            m_data = data;
            m_reponsetype = responsetype;
        }

    }
    #endregion
}
