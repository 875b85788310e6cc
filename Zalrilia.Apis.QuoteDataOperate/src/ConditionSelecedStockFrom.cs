/*
 * Runs a condition-based stock screening window. The user picks a range (a fixed range or a custom
 * plate), collects factors into selecedIndexList shown in gridControl2, sets an operator, value
 * and related time for each factor, and runs the query. ExecuteQuery builds a request DataTable
 * whose first row describes the range and whose other rows describe one factor each, sends it
 * through ConditionSelecedManage.RequestIndexContent, locks the inputs and starts the 30-second
 * timer1. The reply comes back through the static ResponseInform event, is stored in ReponseTable
 * and is marshalled to the UI thread into FillGirdView. FillGirdView picks the first-selection,
 * added-factor or added-stock path from the state of dtViewSource and bAddFactor. Column names
 * built from a prefix, "tmp" and the factor code tie grid columns, DataTable columns and reply
 * rows together, and factorsHashtable keeps the "code;date" of each requested factor for later
 * add-stock and add-factor requests.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.Users;
using System.Xml;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using System.Collections;
using System.Collections.ObjectModel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;

namespace Zalrilia.Apis.QuoteDataOperate
{
    public partial class ConditionSelecedStockFrom : Form
    {
        /// <summary>
        /// Fixed ranges as "value:text" pairs joined by '|', parsed by AddRangeItems. None of these
        /// values contains '#', so ExecuteQuery sends them with range status "1" instead of
        /// expanding a plate.
        /// </summary>
        private readonly string strSolidRange = "1:港股|2:A+H|3:主板|4:创业板|5:国企股|6:红筹股|7:发行未上市|8:上市六个月";
        /// <summary>
        /// Lowercased index types that get the full comparison operator list in
        /// gridView2_FocusedRowChanged. The test is string.Contains on this whole text, so a type
        /// matches if it appears anywhere inside it, not only as a whole entry.
        /// </summary>
        private readonly string strCompareType = "numeric;decimal;double;int;long;smalldatetime;datetime";

        //作比较的指标类型
        private readonly string strNumType = "numeric;decimal;double;int;long";
        //是否关联日期
        private bool isRelateDate = false;
        //记录当前行的最大ID，用于以后添加一行时，做自动增长用。
        private int MaxId;
        //选股返回结果集
        private DataTable dtViewSource;
        //返回的数据
        private DataTable ReponseTable;
        //报告期相关的指标
        private string strTrlFactorCollections = "";
        // 保存当前的报告期
        private string strCurrentReport = "";
        //最新的交易日
        private string strCurrentExchangeDay = "";

        //选择的指标集
        private Collection<SelecedIndex> selecedIndexList = new Collection<SelecedIndex>();

        /// <summary>
        /// Factors added to an existing result through gridview_AddFactor. The list is cleared each
        /// time that dialog returns OK with items, and FillGirdView's added-factor path reads it to
        /// create the matching DataTable columns.
        /// </summary>
        private Collection<SelecedIndex> SuperAddIndexList = new Collection<SelecedIndex>();

        //超过时间没有得到数据，则超时
        private bool IsTimeOut = false;

        /// <summary>
        /// Size of the searched range as text. ExecuteQuery sets it to the number of custom plate
        /// goods, and the first-selection path of FillGirdView overwrites it with the reply
        /// header's ID when that is not empty. It is then passed to int.Parse, so by that point it
        /// must hold a number.
        /// </summary>
        private string allCount = "";
        /// <summary>
        /// Maps consecutive int keys starting at 0 to "IndexCode;querytext" for each requested
        /// factor. GetFactorIndex walks the keys 0..Count-1, so entries are only ever added with
        /// the next free number and the table is only ever cleared as a whole, in ExecuteQuery.
        /// </summary>
        private Hashtable factorsHashtable = new Hashtable();
        /// <summary>
        /// Set by gridview_AddFactor once it inserts a new column. FillGirdView reads it to take
        /// the added-factor path and then resets it.
        /// </summary>
        private bool bAddFactor = false;
        /// <summary>
        /// Numeric range size used as the divisor of the hit rate shown in lcStat. It is only
        /// replaced by a positive header count.
        /// </summary>
        private int iAllCount = 0;
        /// <summary>
        /// Code of the first stock chosen in the add-stock dialog. After the added-stock reply, the
        /// result row with this code gets the focus.
        /// </summary>
        private string firstGood = string.Empty;

        /// <summary>
        /// Exchange code copied from the reply header's StockCode. btnSaveSheet_Click uses it to
        /// look up goods and does nothing while it is empty.
        /// </summary>
        private string exchangecode = "";

        /// <summary>
        /// The designer layout must exist before RegisterEvent, because the handlers it attaches
        /// touch the form's controls.
        /// </summary>
        public ConditionSelecedStockFrom()
        {
            // Builds the controls and wires their designer events, including the 30 000 ms timer1
            // and the FormClosed hook that unregisters the static handlers.
            InitializeComponent();

            // Subscribes at construction rather than in OnLoad, so replies and user-change notices
            // can arrive even before the window is shown.
            RegisterEvent();
        }

        /// <summary>
        /// The three events are static, so each subscription keeps this form reachable until
        /// UnRegisterEvent removes it again.
        /// </summary>
        private void RegisterEvent()
        {
            ConditionSelecedManage.ResponseInform += new EventHandler<ResponseInformArg>(ConditionSelecedManage_ResponseInform);
            UserManager.CustomFactorChanged += new EventHandler(UserManager_CustomFactorChanged);
            UserManager.CustomPlateChanged += new EventHandler(UserManager_CustomPlateChanged);
        }

        /// <summary>
        /// Runs from both FormClosed and Dispose. Removing a delegate that is no longer in an
        /// event's invocation list leaves the event unchanged, so the second run only repeats the
        /// CallBackOperate call.
        /// </summary>
        private void UnRegisterEvent()
        {
            ConditionSelecedManage.ResponseInform -= new EventHandler<ResponseInformArg>(ConditionSelecedManage_ResponseInform);
            UserManager.CustomFactorChanged -= new EventHandler(UserManager_CustomFactorChanged);
            UserManager.CustomPlateChanged -= new EventHandler(UserManager_CustomPlateChanged);
            ConditionSelecedManage.CallBackOperate();
        }

        /// <summary>
        /// Reloads the range list and factor group list after the user's custom factors change
        /// elsewhere in the program.
        /// </summary>
        private void UserManager_CustomFactorChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Reloads the lists after the user's custom plates change, so new or renamed plates show
        /// up in cbeRange.
        /// </summary>
        private void UserManager_CustomPlateChanged(object sender, EventArgs e)
        {
            LoadData();
        }


        #region 后台数据处理的回调函数

        /// <summary>
        /// The manager may raise ResponseInform off the UI thread, so every branch that touches
        /// controls goes through Invoke. Invoke is synchronous, so the raising thread waits until
        /// the UI work is done.
        /// </summary>
        private void ConditionSelecedManage_ResponseInform(object sender, ResponseInformArg e)
        {
            switch (e.Reponsetype)
            {
                // The handle and disposal checks keep Invoke from being called on a closed form
                // for this reply type. Without InvokeRequired the call is already on the UI thread
                // and runs directly.
                case ResponseType.FactorList:
                    if (this.lbcFList.IsHandleCreated && !this.lbcFList.IsDisposed && this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(LoadData));
                    }
                    else
                    {
                        LoadData();
                    }
                    break;
                // Rebuilds strTrlFactorCollections from the freshly delivered FactorSelectedInfo
                // on the UI thread.
                case ResponseType.FactorUnit:
                    this.Invoke(new MethodInvoker(InitXmlDoc));
                    break;
                case ResponseType.IndexContent:
                    {
                        // The table is stored in a field before the synchronous Invoke, because
                        // FillGirdView takes no argument and reads it from there.
                        this.ReponseTable = (DataTable)e.Data;
                        this.Invoke(new MethodInvoker(FillGirdView));
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region 初始化操作
        /// <summary>
        /// Prepares the manager and fills the lists under a wait cursor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ConditionSelecedManage.SetCursorWait();
            // Init runs before LoadData, which reads ConditionSelecedManage.FactorsIndex and
            // FactorSelectedInfo.
            ConditionSelecedManage.Init();

            LoadData();
            // Starts with no chosen factors and MaxId 0, so the first added factor gets Id 1.
            this.selecedIndexList.Clear();
            this.MaxId = 0;
            ConditionSelecedManage.SetCursorDefault();
        }

        /// <summary>
        /// 初始化范围，指标，指标选项
        /// </summary>
        private void LoadData()
        {
            // AddRangeItems clears cbeRange first, so repeated LoadData calls from the change
            // events do not duplicate entries.
            AddRangeItems();

            // Fills the factor group combo from the manager's index data. Selecting a group fills
            // lbcFList through cbeFactors_SelectedIndexChanged.
            ConditionSelecedManage.AddFactors(ConditionSelecedManage.FactorsIndex, this.cbeFactors, true);

            // Each custom plate is appended after the fixed ranges with '#' after its code;
            // ExecuteQuery uses that '#' to tell plates from fixed ranges. For example, a plate
            // with code P is stored with value "P#".
            foreach (Plate plate in UserManager.CustomPlate)
            {
                comboboxitem comboboxitem1 = new comboboxitem();
                comboboxitem1.value = plate.Code + "#";
                comboboxitem1.text = plate.Name;
                cbeRange.Items.Add(comboboxitem1);
            }

            // Refreshes the list of factors that have predefined option values.
            InitXmlDoc();
        }

        /// <summary>
        /// 将默认的范围值，填充到范围下拉列表中
        /// </summary>
        private void AddRangeItems()
        {
            // Each entry splits at ':', so "1:港股" becomes value "1" and text "港股". An entry
            // without ':' would make arrtmpItem[1] throw.
            this.cbeRange.Items.Clear();
            string STRrANGE = strSolidRange;
            foreach (string item in STRrANGE.Split('|'))
            {
                string[] arrtmpItem = item.Split(':');
                comboboxitem comboboxitem1 = new comboboxitem();
                comboboxitem1.value = arrtmpItem[0];
                comboboxitem1.text = arrtmpItem[1];
                cbeRange.Items.Add(comboboxitem1);
            }
            // Selects the first fixed range, so cbeRange always has a selection before
            // ExecuteQuery reads SelectedItem.
            this.cbeRange.SelectedIndex = 0;
        }

        /// <summary>
        /// 解析相关时间的指标选项值
        /// </summary>
        private void InitXmlDoc()
        {
            // Builds a comma-wrapped list such as ",12,123,". Lookups search for "," + code + ",",
            // so code 12 does not match inside 123. When FactorSelectedInfo is null the previous
            // list is kept.
            if (ConditionSelecedManage.FactorSelectedInfo != null)
            {
                XmlNodeList root = ConditionSelecedManage.FactorSelectedInfo.GetElementsByTagName("Row");

                strTrlFactorCollections = ",";
                foreach (XmlNode child in root)
                {
                    strTrlFactorCollections += child.Attributes["ID"].Value + ",";
                }
            }
        }

        /// <summary>
        /// 获取相关时间的指标选项值
        /// </summary>
        /// <param name="id">指标ID</param>
        /// <returns></returns>
        private comboboxitem[] GetFactorTrls(string id)
        {
            // Returns the options of one factor. Each child node's text is "value text", split at
            // spaces into value strs[0] and text strs[1], so words after a second space are
            // dropped. Returns null when no Row has this ID, and a node without a space makes
            // strs[1] throw.
            XmlNodeList root = ConditionSelecedManage.FactorSelectedInfo.GetElementsByTagName("Row");
            foreach (XmlNode child in root)
            {
                if (child.Attributes["ID"].Value.ToString() == id)
                {

                    XmlNodeList childs = child.ChildNodes;
                    comboboxitem[] items = new comboboxitem[childs.Count];
                    for (int i = 0; i < childs.Count; i++)
                    {
                        items[i] = new comboboxitem();
                        string[] strs = childs[i].InnerText.Split(new char[] { ' ' });
                        items[i].text = strs[1];
                        items[i].value = strs[0];
                    }
                    return items;
                }
            }
            return null;
        }
        #endregion

        #region 选择一个指标项，在指标信息栏相应的显示信息
        /// <summary>
        /// 选择指标项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbeFactors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The manager may show cbeDate while filling lbcFList. Its visibility is read here
            // only as a flag: a visible cbeDate means the group relates to a date, and
            // isRelateDate is set while the combo is hidden again. cbeDate.Tag is read later by
            // AddFactorToResultTable.
            ConditionSelecedManage.FactorsSelectedIndexChanged(ConditionSelecedManage.FactorsIndex, this.cbeFactors, this.cbeDate, this.lcDate, this.lbcFList);

            if (this.cbeDate.Visible)
            {
                this.cbeDate.Visible = false;
                this.lcDate.Visible = false;
                this.isRelateDate = true;
            }
            else
            {
                isRelateDate = false;
            }
            if (this.deExchangeDate.Visible)
            {
                this.deExchangeDate.Visible = false;
            }
            // Preselects the first factor so that the ">" button adds something without another
            // click.
            this.cbeFactors.Focus();
            this.lbcFList.SelectedItem = null;
            if (this.lbcFList.Items.Count > 0)
            {
                this.lbcFList.SelectedIndex = 0;
            }
        }
        #endregion

        #region 绑定选择的指标项
        /// <summary>
        /// 绑定选择的指标项
        /// </summary>
        private void BindSelecedList()
        {
            // Collection<T> raises no list-change notifications, so the grid is reassigned and
            // told to refresh after every add or remove.
            if (selecedIndexList != null)
            {
                this.gridControl2.DataSource = selecedIndexList;
                this.gridControl2.RefreshDataSource();
            }
        }
        #endregion

        #region 将指标添加到条件列表框
        /// <summary>
        /// 将指标添加到条件列表框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbcFList_DoubleClick(object sender, EventArgs e)
        {
            AddFactor();
        }

        /// <summary>
        /// Items in lbcFList carry a value of the form "code|type|unit". An item with an empty
        /// value is treated as non-selectable and ignored.
        /// </summary>
        private void AddFactor()
        {
            if (lbcFList.SelectedItem == null)
            {
                return;
            }
            else
            {
                comboboxitem item = this.lbcFList.SelectedItem as comboboxitem;
                if (item.value == "")
                {
                    return;
                }
                AddFactorToResultTable(item);
                this.lbcFList.Focus();

            }
        }

        /// <summary>
        /// Turns one list item into a SelecedIndex row. The value splits at '|' into IndexCode,
        /// IndexType and unit; for example "1001|decimal|元" gives code 1001, type decimal and unit
        /// 元. Every type branch starts the row with operator "仅显示" and an empty value, so a new
        /// factor only adds a display column until the user picks another operator.
        /// </summary>
        private void AddFactorToResultTable(comboboxitem item)
        {
            if (item == null || item.value == null || item.value == "")
            {
                return;
            }
            string strText = item.text;
            string strValue = item.value;
            string[] tempInfoArr = strValue.Split(new char[] { '|' });
            string strM_operator = "", strvalue = "", strUnit = "";
            if (tempInfoArr[1].ToLower() == "numeric" || tempInfoArr[1].ToLower() == "decimal" || tempInfoArr[1].ToLower() == "double")
            {
                strM_operator = "仅显示";
                strvalue = "";
            }
            else if (tempInfoArr[1].ToLower() == "int" || tempInfoArr[1].ToLower() == "long" || tempInfoArr[1] == "zdyzb")
            {
                strM_operator = "仅显示";
                strvalue = "";
            }
            else if (tempInfoArr[1].ToLower() == "smalldatetime" || tempInfoArr[1].ToLower() == "datetime")
            {
                strM_operator = "仅显示";
                strvalue = "";
            }
            else
            {
                strM_operator = "仅显示";
            }
            string strQuerTime = item.value + "|";
            string queryTime = "";
            string strDate = "";
            int nQueryTimeTag = 0;
            // For a date-related group, cbeDate.Tag "1" means a trading-day time: tag 1 and the
            // remembered or latest exchange day. Any other tag means a report period: tag 2 and
            // the remembered or current-year report, with strDate converted to its report value.
            if (isRelateDate)
            {
                // cbeDate.Tag is converted with ToString here, so it must be set whenever cbeDate
                // was shown.
                if (cbeFactors.SelectedItem != null && cbeDate.Tag.ToString() == "1")
                {
                    strQuerTime += "|1";
                    nQueryTimeTag = 1;
                    if (strCurrentExchangeDay == "")
                    {
                        strDate = ConditionSelecedManage.GetLastExchangeDay();
                    }
                    else
                    {
                        strDate = strCurrentExchangeDay;
                    }

                    queryTime = strDate;
                }
                else
                {
                    if (strCurrentReport == "")
                    {
                        queryTime = ConditionSelecedManage.GetNowYearReport();
                    }
                    else
                    {
                        queryTime = strCurrentReport;
                    }
                    strQuerTime += "|2";
                    nQueryTimeTag = 2;
                    strDate = ConditionSelecedManage.ConvertReportTextToReportValue(queryTime);
                }

            }
            else if (this.deExchangeDate.Visible && deExchangeDate.Text != null)
            {
                // Without a related date, an explicitly shown trading date is used with spaces and
                // a midnight time part removed.
                queryTime = this.deExchangeDate.Text.Replace(" ", "").Replace("0:00:00", "");
            }
            // Custom factors ("zdyzb") take their time kind from markers in the code. ",0}" or
            // ",1}" selects a report period with tag 1, and ",2}" or ",3}" selects a trading day
            // with tag 2. gridView2_FocusedRowChanged reads these markers directly for custom rows
            // instead of the tag.
            if (tempInfoArr[1] == "zdyzb")
            {
                if (tempInfoArr[0].Contains(",0}") || tempInfoArr[0].Contains(",1}"))
                {
                    strDate = ConditionSelecedManage.GetCurentReportText();
                    strQuerTime += strDate;
                    strQuerTime += "|1";
                    nQueryTimeTag = 1;
                    if (strCurrentReport == "")
                    {
                        queryTime = ConditionSelecedManage.GetNowYearReport();
                    }
                    else
                    {
                        queryTime = strCurrentReport;
                    }
                }
                else if (tempInfoArr[0].Contains(",2}") || tempInfoArr[0].Contains(",3}"))
                {
                    if (strCurrentExchangeDay == "")
                    {
                        strDate = ConditionSelecedManage.GetLastExchangeDay();
                    }
                    else
                    {
                        strDate = strCurrentExchangeDay;
                    }
                    strQuerTime += strDate;
                    strQuerTime += "|2";
                    nQueryTimeTag = 2;
                    queryTime = strDate;
                }
            }
            // The unit is the third field and is required. "N/A" and "NULL", in any case, become
            // an empty unit so no "(unit)" suffix is shown later.
            strUnit = tempInfoArr[2];
            strUnit = strUnit.Trim();
            if (strUnit.ToUpper() == "N/A" || strUnit.ToUpper() == "NULL")
            {
                strUnit = "";
            }

            SelecedIndex selectedIndex = new SelecedIndex();
            // MaxId only grows until btnClearFactor_Click resets it, so ids stay unique even after
            // rows are deleted.
            selectedIndex.Id = this.MaxId + 1;
            selectedIndex.IndexCode = tempInfoArr[0];
            selectedIndex.IndexType = tempInfoArr[1];
            selectedIndex.Name = strText;
            selectedIndex.M_operator = strM_operator;
            selectedIndex.Value = strvalue;
            selectedIndex.Unit = strUnit;
            selectedIndex.Querytime = queryTime;
            selectedIndex.QuerytimeTag = nQueryTimeTag;
            selecedIndexList.Add(selectedIndex);
            this.MaxId++;
            BindSelecedList();
            // Remembers the chosen time for the next added factor: text with '-' counts as a
            // trading day, anything else as a report period. An empty queryTime has no '-', so it
            // resets strCurrentReport to "".
            if (!queryTime.Contains("-"))
            {
                this.strCurrentReport = queryTime;
            }
            else if (queryTime.Contains("-"))
            {
                strCurrentExchangeDay = queryTime;
            }
        }

        /// <summary>
        /// Returns the removed entry, or null when no entry has this id.
        /// </summary>
        private SelecedIndex DeleteSelectedIndexById(int id)
        {
            SelecedIndex result = null;
            foreach (SelecedIndex selectedIndex in selecedIndexList)
            {
                if (selectedIndex.Id == id)
                {
                    result = selectedIndex;
                    // The loop must stop right after Remove, because changing the collection
                    // invalidates the foreach enumerator.
                    selecedIndexList.Remove(selectedIndex);
                    break;
                }
            }
            return result;
        }
        #endregion


        /// <summary>
        /// Columns 2, 3 and 5 are M_operator, Value and Querytime by the designer's column order.
        /// The repository editors are set per column, so they are swapped each time focus moves to
        /// a row of another kind. Option factors get only equal or not-equal, numeric, date and
        /// custom types get the full comparison list, and other types get contains or not-contains.
        /// </summary>
        private void gridView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (e.FocusedRowHandle > -1)
            {
                SelecedIndex selectedIndex = this.gridView2.GetRow(e.FocusedRowHandle) as SelecedIndex;
                if (strTrlFactorCollections.Contains("," + selectedIndex.IndexCode.ToString() + ","))
                {
                    this.gridView2.Columns[2].ColumnEdit = this.compareFactorTrlComboBox;
                }
                else if (this.strCompareType.Contains(selectedIndex.IndexType.ToString().ToLower()) || selectedIndex.IndexType.ToString() == "zdyzb")
                {
                    this.gridView2.Columns[2].ColumnEdit = this.tlcCpmpareComboBox;
                }
                else
                {
                    this.gridView2.Columns[2].ColumnEdit = this.tlcContainComboBox;
                }
                // Reads the operator after the editor is chosen. "仅显示" clears the value and locks
                // the Value column, since a display-only factor has nothing to compare.
                string moperator = this.gridView2.GetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[2]).ToString();
                if (moperator == "仅显示")
                {
                    this.gridView2.Columns[3].ColumnEdit = this.tlcTextEditor;
                    this.gridView2.SetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[3], "");
                    gcValue.OptionsColumn.AllowEdit = false;
                }
                else
                {
                    if (strTrlFactorCollections.Contains("," + selectedIndex.IndexCode + ","))
                    {
                        // Each time an option factor row gets focus, the value list is rebuilt
                        // from GetFactorTrls and Value is reset to the first option.
                        tlcValueCombox.Items.Clear();
                        tlcValueCombox.Items.AddRange(GetFactorTrls(selectedIndex.IndexCode));
                        this.gridView2.Columns[3].ColumnEdit = this.tlcValueCombox;
                        if (tlcValueCombox.Items.Count > 0)
                        {
                            this.gridView2.SetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[3], this.tlcValueCombox.Items[0].ToString());
                        }
                    }
                    else if (selectedIndex.IndexType.ToLower() == "smalldatetime" || selectedIndex.IndexType.ToLower() == "datetime")
                    {
                        this.gridView2.Columns[3].ColumnEdit = this.tlcDateEditor;
                        // Date factors get a date editor, and today's short date is filled in only
                        // while the operator cell is empty.
                        if (this.gridView2.GetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[2]) == null || this.gridView2.GetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[2]).ToString() == "")
                        {
                            this.gridView2.SetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[3], DateTime.Now.ToShortDateString());
                        }

                    }
                    else
                    {
                        this.gridView2.Columns[3].ColumnEdit = this.tlcTextEditor;
                        if (this.gridView2.GetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[2]) == null || this.gridView2.GetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[2]).ToString() == "")
                        {
                            this.gridView2.SetRowCellValue(e.FocusedRowHandle, this.gridView2.Columns[3], "");
                        }
                    }

                    this.gridView2.Columns[3].OptionsColumn.AllowEdit = true;
                }

                //报告期//
                if (selectedIndex.QuerytimeTag == 2)
                {
                    this.gridView2.Columns[5].OptionsColumn.AllowEdit = true;
                    if (tlcDateReportComboBox.Items.Count < 1)
                    {
                        this.tlcDateReportComboBox.Items.AddRange(ConditionSelecedManage.GetDateStrItem());
                    }
                    this.gridView2.Columns[5].ColumnEdit = this.tlcDateReportComboBox;

                }
                else if (selectedIndex.QuerytimeTag == 1)
                {
                    this.gridView2.Columns[5].OptionsColumn.AllowEdit = true;
                    this.gridView2.Columns[5].ColumnEdit = this.tlcDateEditor;
                }
                else
                {
                    this.gridView2.Columns[5].OptionsColumn.AllowEdit = false;
                    this.gridView2.Columns[5].ColumnEdit = this.tlcTextEditor;
                }
                // Custom factors overrule the choices above: they always get the full comparison
                // list, and their time editor is chosen from the ",0}".. ",3}" markers in the
                // code.
                if (selectedIndex.IndexType == "zdyzb")
                {
                    this.gridView2.Columns[2].ColumnEdit = this.tlcCpmpareComboBox;
                    if (selectedIndex.IndexCode.Contains(",0}") || selectedIndex.IndexCode.Contains(",1}"))
                    {
                        this.gridView2.Columns[5].OptionsColumn.AllowEdit = true;
                        if (tlcDateReportComboBox.Items.Count < 1)
                        {
                            this.tlcDateReportComboBox.Items.AddRange(ConditionSelecedManage.GetDateStrItem());
                        }
                        this.gridView2.Columns[5].ColumnEdit = this.tlcDateReportComboBox;

                    }
                    else if (selectedIndex.IndexCode.Contains(",2}") || selectedIndex.IndexCode.Contains(",3}"))
                    {
                        this.gridView2.Columns[5].OptionsColumn.AllowEdit = true;
                        this.gridView2.Columns[5].ColumnEdit = this.tlcDateEditor;
                    }
                    else
                    {
                        this.gridView2.Columns[5].OptionsColumn.AllowEdit = false;
                        this.gridView2.Columns[5].ColumnEdit = this.tlcTextEditor;
                    }

                }
            }
        }

        /// <summary>
        /// Only edits to the operator column matter. The handler's own SetRowCellValue on Value
        /// raises this event again but returns at the column check.
        /// </summary>
        private void gridView2_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.RowHandle < 0)
            {
                return;
            }
            if (e.Column != this.gridView2.Columns[2])
            {
                return;
            }
            SelecedIndex selectedIndex = this.gridView2.GetRow(e.RowHandle) as SelecedIndex;

            // Takes the operator from the row object bound to this row, then applies the same
            // Value editor rules as gridView2_FocusedRowChanged.
            string moperator = selectedIndex.M_operator;
            if (moperator == "仅显示")
            {
                this.gridView2.Columns[3].ColumnEdit = this.tlcTextEditor;
                this.gridView2.SetRowCellValue(e.RowHandle, this.gridView2.Columns[3], "");
                this.gcValue.OptionsColumn.AllowEdit = false;
            }
            else
            {
                if (strTrlFactorCollections.Contains("," + selectedIndex.IndexCode + ","))
                {
                    tlcValueCombox.Items.Clear();
                    tlcValueCombox.Items.AddRange(GetFactorTrls(selectedIndex.IndexCode));
                    this.gridView2.Columns[3].ColumnEdit = this.tlcValueCombox;
                    if (this.tlcValueCombox.Items.Count > 0)
                    {
                        this.gridView2.SetRowCellValue(e.RowHandle, this.gridView2.Columns[3], this.tlcValueCombox.Items[0].ToString());
                    }
                }
                else if (selectedIndex.IndexType.ToLower() == "smalldatetime" || selectedIndex.IndexType.ToLower() == "datetime")
                {
                    this.gridView2.Columns[3].ColumnEdit = this.tlcDateEditor;
                    if (this.gridView2.GetRowCellValue(e.RowHandle, this.gridView2.Columns[2]) == null || this.gridView2.GetRowCellValue(e.RowHandle, this.gridView2.Columns[2]).ToString() == "")
                    {
                        this.gridView2.SetRowCellValue(e.RowHandle, this.gridView2.Columns[3], DateTime.Now.ToShortDateString());
                    }
                }
                else
                {
                    this.gridView2.Columns[3].ColumnEdit = this.tlcTextEditor;
                    if (this.gridView2.GetRowCellValue(e.RowHandle, this.gridView2.Columns[2]) == null || this.gridView2.GetRowCellValue(e.RowHandle, this.gridView2.Columns[2]).ToString() == "")
                    {
                        this.gridView2.SetRowCellValue(e.RowHandle, this.gridView2.Columns[3], "");
                    }
                }
                this.gcValue.OptionsColumn.AllowEdit = true;
            }
        }

        /// <summary>
        /// The designer wires this to the "&lt;" button rather than to a grid double-click. It
        /// removes the focused factor; MaxId is not lowered, so later ids keep growing.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {

            if (this.gridView2.FocusedRowHandle != -1)
            {
                SelecedIndex selectedIndex = this.gridView2.GetRow(this.gridView2.FocusedRowHandle) as SelecedIndex;
                if (selectedIndex == null) return;
                DeleteSelectedIndexById(selectedIndex.Id);
                BindSelecedList();
            }
        }
        #region 清空列表
        /// <summary>
        /// Resets all selection and result state. Clearing the remembered report and trading day
        /// makes the next added factor fall back to the manager's defaults.
        /// </summary>
        private void btnClearFactor_Click(object sender, EventArgs e)
        {
            selecedIndexList.Clear();
            MaxId = 0;
            this.gridControl1.DataSource = null;
            if (dtViewSource != null)
            {
                dtViewSource.Rows.Clear();
            }
            BindSelecedList();
            strCurrentReport = "";
            strCurrentExchangeDay = "";
            // Removes every result column except code and name, matching the emptied dtViewSource.
            ClearColumns();
            lcStat.Text = "";
        }
        #endregion

        #region  执行查询
        private void btnsbExecuteQuery_Click(object sender, EventArgs e)
        {
            ExecuteQuery();
        }

        /// <summary>
        /// Allows one to ten factors. Request layout: the first row carries the range status in ID
        /// ("0" for a custom plate code list, "1" for a fixed range) and the range in Compare. Each
        /// later row is Type ("1" for custom), ID code, Compare operator code, Value and Date.
        /// </summary>
        private void ExecuteQuery()
        {
            if (selecedIndexList.Count == 0)
            {
                MessageDialog.Show(this, "请您至少选择一个指标后进行查询！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (selecedIndexList.Count > 10)
            {
                MessageDialog.Show(this, "您请求的指标个数不能超过10个！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ConditionSelecedManage.SetCursorWait();
            string strExchangeCode = "";
            comboboxitem comboboxitem1 = this.cbeRange.SelectedItem as comboboxitem;
            strExchangeCode = comboboxitem1.value;
            string strrangeStatus = "";
            // A '#' value is a custom plate. Only its goods with ExchangeCode "81" are sent, as a
            // quoted list; for example goods A and B with "81" and C without give "'A','B'" and a
            // count of 2.
            if (strExchangeCode.Contains("#"))
            {
                strrangeStatus = "0";
                string code1 = strExchangeCode.Replace("#", "");
                strExchangeCode = "";
                int num = 0;
                foreach (Plate plate in UserManager.CustomPlate)
                {
                    if (plate.Code == code1)
                    {
                        foreach (QuoteGoods item in plate.GoodsList)
                        {
                            if (item.ExchangeCode == "81")
                            {
                                strExchangeCode += "'" + item.GoodsCode + "',";
                                num++;
                            }
                        }
                        break;
                    }
                }
                allCount = num.ToString();
                iAllCount = num;
                if (strExchangeCode != "")
                {
                    // Drops the trailing comma left by the loop.
                    strExchangeCode = strExchangeCode.Substring(0, strExchangeCode.Length - 1);
                }
            }
            else
            {
                strrangeStatus = "1";
            }
            // A plate with no matching goods stops before anything is sent.
            if (strrangeStatus == "0" && strExchangeCode == "")
            {
                MessageDialog.Show(this, "没数据！");
                return;
            }
            DataTable dt = new DataTable();
            dt.Columns.Add("Type");
            dt.Columns.Add("ID");
            dt.Columns.Add("Compare");
            dt.Columns.Add("Value");
            dt.Columns.Add("Date");
            // Header row of the request, read before all factor rows.
            dt.Rows.Add("", strrangeStatus, strExchangeCode, "", "");
            this.gridControl1.DataSource = null;
            ClearColumns();
            // The table is reused but rebuilt with StockCode and StockName first. FillGirdView
            // fills rows by position, so factor columns must follow in selecedIndexList order.
            if (this.dtViewSource == null)
            {
                this.dtViewSource = new DataTable();
            }
            else
            {
                this.dtViewSource.Columns.Clear();
                this.dtViewSource.Rows.Clear();
            }
            this.dtViewSource.Columns.Add(new DataColumn("StockCode", System.Type.GetType("System.String")));
            this.dtViewSource.Columns.Add(new DataColumn("StockName", System.Type.GetType("System.String")));
            factorsHashtable.Clear();
            string strQuerytTime = "";
            int NoColumnIndex = 0;
            int idxIndex = 0;
            foreach (SelecedIndex selectedIndex in selecedIndexList)
            {
                if (selectedIndex.Querytime != null)
                {
                    strQuerytTime = selectedIndex.Querytime;
                }
                DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
                column.Caption = strQuerytTime + selectedIndex.Name;
                if (selectedIndex.Unit != "" && selectedIndex.Unit != "%" && selectedIndex.Unit != "N/A")
                {
                    column.Caption += "(" + selectedIndex.Unit + ")";
                }
                // Grid column and DataColumn share the name "<n>tmp<code>"; for example the second
                // factor with code 1001 gives "1tmp1001". The position prefix keeps names unique
                // when one code is chosen twice, and the added-stock path recovers the code from
                // the text after "tmp".
                column.Name = NoColumnIndex + "tmp" + selectedIndex.IndexCode;
                column.Visible = true;
                column.VisibleIndex = NoColumnIndex + 3;
                column.FieldName = NoColumnIndex + "tmp" + selectedIndex.IndexCode;
                column.Width = 150;
                column.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                this.gridView1.Columns.Add(column);
                // Reset so that a later factor with a null Querytime does not inherit this caption
                // prefix.
                strQuerytTime = "";
                //结果表增加列
                if (strTrlFactorCollections.Contains("," + selectedIndex.IndexCode + ","))
                {
                    this.dtViewSource.Columns.Add(new DataColumn(NoColumnIndex + "tmp" + selectedIndex.IndexCode, typeof(string)));
                }
                else
                {
                    this.dtViewSource.Columns.Add(new DataColumn(NoColumnIndex + "tmp" + selectedIndex.IndexCode, System.Type.GetType(GetTypeString(selectedIndex.IndexType))));
                }
                NoColumnIndex++;
                #region 查询参数
                string m_operator = selectedIndex.M_operator;
                string tmpvalue = selectedIndex.Value;
                string querytext = "";
                string iszdy = "0";
                string strIndexCode = selectedIndex.IndexCode;
                // A factor with an empty code still gets a column, but no request row and no
                // factorsHashtable entry.
                if (selectedIndex.IndexCode == "")
                {
                    continue;
                }
                // Option factors are edited by display text; the request needs the matching option
                // value.
                if (strTrlFactorCollections.Contains("," + strIndexCode + ",") && tmpvalue != "")
                {
                    tmpvalue = GetFactorTrlValue(strIndexCode, tmpvalue);
                }
                // Operator captions become codes 1-9; for example "大于等于" becomes "2".
                string caption = GetCompareValue(m_operator);
                if (selectedIndex.IndexType == "zdyzb")
                {
                    iszdy = "1";
                    // Custom factors are marked with Type "1" and sent without their '#'
                    // characters.
                    strIndexCode = strIndexCode.Replace("#", "");
                }
                querytext = ConditionSelecedManage.ConvertReportTextToReportValue(selectedIndex.Querytime);
                querytext = querytext.Replace(" ", "");
                // ToDBC turns full-width characters typed into Value into their ASCII forms before
                // sending.
                dt.Rows.Add(iszdy, strIndexCode, caption, ToDBC(tmpvalue), querytext);
                #endregion
                // Remembers "code;date" under the next consecutive key for later add-stock and
                // add-factor requests.
                factorsHashtable.Add(idxIndex, strIndexCode + ";" + querytext);
                idxIndex++;
            }
            this.gridView1.UpdateColumnsCustomization();
            lcStat.Text = "";
            // The request is sent before the UI is locked. The reply or timer1_Tick unlocks it
            // again.
            ConditionSelecedManage.RequestIndexContent(dt);
            // Places the progress bar 200 pixels left of the window's middle.
            this.marqueeProgressBarControl1.Left = this.Width / 2 - 200;
            IsTimeOut = false;
            this.marqueeProgressBarControl1.Visible = true;
            this.btnsbExecuteQuery.Enabled = false;
            this.gridControl2.Enabled = false;
            this.btnClearFactor.Enabled = false;
            // Starts the 30-second countdown; timer1_Tick marks the request as timed out if no
            // reply stops the timer first.
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// The index only advances when a column is kept, because Remove shifts later columns down
        /// into the current slot.
        /// </summary>
        private void ClearColumns()
        {
            for (int i = 0; i < this.gridView1.Columns.Count; )
            {
                DevExpress.XtraGrid.Columns.GridColumn col = this.gridView1.Columns[i];
                if (col.Name != "gvCode" && col.Name != "gvName")
                {
                    this.gridView1.Columns.Remove(col);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Maps full-width forms to ASCII: U+3000 (12288) becomes a space, and 65281..65374 are
        /// shifted down by 65248 to 33..126. For example '１' (65297) becomes '1' (49).
        /// </summary>
        public string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        #region 返回屈求数据表的某列的类型
        /// <summary>
        /// 返回屈求数据表的某列的类型
        /// </summary>
        /// <param name="type"> 数据类型</param>
        /// <returns></returns>
        private string GetTypeString(string type)
        {
            // Maps an index type name to a .NET type name for Type.GetType. Date types map to
            // System.String, so date values keep their text form in the result table.
            string sIntString = "long|int";
            string strString = "numeric;decimal;double";
            string dateString = "smalldatetime;datetime";
            // Substring matching applies here as well. "long" maps to Int64 and "int" to Int32.
            if (type.ToLower() == "long")
            {
                return "System.Int64";
            }
            if (sIntString.Contains(type.ToLower()))
            {
                return "System.Int32";
            }
            else if (strString.Contains(type.ToLower()) || type == "zdyzb")
            {
                return "System.Double";
            }
            else if (dateString.Contains(type.ToLower()))
            {
                return "System.String";
            }
            return "System.String";
        }
        #endregion
        #region 根据列的类型返回列的默认值
        /// <summary>
        /// Gives the fallback text for a missing or "N/A" value. Case three passes index types, so
        /// "int" gives "0" and "decimal" gives "0.0". Case two passes lowercased DataType names:
        /// "double" gives "0.0", while "int32", "int64" and "string" match no list and give "".
        /// </summary>
        private string GetDefaultValueByType(string type)
        {
            string sIntString = "long|int";
            string strString = "numeric;decimal;double";
            string dateString = "smalldatetime;datetime";
            if (sIntString.Contains(type.ToLower()))
            {
                return "0";
            }
            else if (strString.Contains(type.ToLower()))
            {
                return "0.0";
            }
            else if (type == "zdyzb")
            {
                return "0";
            }
            else if (dateString.Contains(type.ToLower()))
            {
                return "";
            }
            return "";
        }
        #endregion
        #endregion

        #region 获取查询指标的值

        /// <summary>
        /// Reverse of GetFactorTrls: finds the option whose display text equals text and returns
        /// its value. Returns "" when FactorSelectedInfo is missing, when there is no match, or on
        /// any exception such as a node text without a space.
        /// </summary>
        private string GetFactorTrlValue(string factorid, string text)
        {
            try
            {
                if (ConditionSelecedManage.FactorSelectedInfo == null)
                {
                    return "";
                }
                XmlNodeList root = ConditionSelecedManage.FactorSelectedInfo.GetElementsByTagName("Row");
                foreach (XmlNode child in root)
                {
                    if (child.Attributes["ID"].Value.ToString() == factorid)
                    {
                        XmlNodeList childs = child.ChildNodes;
                        foreach (XmlNode node in childs)
                        {
                            string[] strs = node.InnerText.Split(new char[] { ' ' });
                            if (strs[1] == text)
                            {
                                return strs[0];
                            }
                        }
                    }
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 字符串判断大于小于
        /// <summary>
        /// 将中文的大于小于转为相应的符号方便后面查询调用
        /// </summary>
        /// <param name="caption"></param>
        /// <returns></returns>
        private string GetCompareValue(string caption)
        {
            // Any caption not listed, including an empty one, maps to "1", the same code as "大于".
            switch (caption)
            {
                case "大于":
                    return "1";
                case "大于等于":
                    return "2";
                case "小于":
                    return "3";
                case "小于等于":
                    return "4";
                case "等于":
                    return "5";
                case "不等于":
                    return "6";
                case "包含":
                    return "7";
                case "不包含":
                    return "8";
                case "仅显示":
                    return "9";
                default:
                    return "1";
            }
        }
        #endregion

        #region 后台返回各指标的值
        /// <summary>
        /// 后台返回各指标的值
        /// </summary>
        private void FillGirdView()
        {
            // Runs on the UI thread through Invoke. A reply after a timeout is ignored, as are
            // null and empty tables, which also leave timer1 running.
            if (IsTimeOut)
            {
                return;
            }
            DataTable data = this.ReponseTable;
            if (data == null)
            {
                return;
            }
            if (data.Rows.Count == 0)
            {
                return;
            }
            ConditionSelecedManage.SetCursorWait();
            // Any reply with rows stops the timeout before processing.
            this.timer1.Enabled = false;
            try
            {
                #region 第一种情况，添加一个指标
                // Added-factor path: a result already exists and gridview_AddFactor asked for new
                // columns. The reply header is deleted so that Select does not return it.
                if ((dtViewSource != null && dtViewSource.Rows.Count > 0) && bAddFactor)
                {
                    data.Rows[0].Delete();
                    if (data.Rows.Count < 1)
                    {
                        MessageDialog.Show(this, "没有获取到相应的指标数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    int i;
                    foreach (SelecedIndex selectedIndex in SuperAddIndexList)
                    {
                        // Each selectedIndex.Name was set by gridview_AddFactor to its grid column
                        // name, so the new DataColumn matches the grid column's FieldName.
                        dtViewSource.Columns.Add(new DataColumn(selectedIndex.Name, System.Type.GetType(GetTypeString(selectedIndex.IndexType))));
                    }
                    int intcount = dtViewSource.Rows.Count;
                    try
                    {
                        for (i = 0; i < intcount; i++)
                        {

                            DataRow drNew = dtViewSource.Rows[i];
                            // Matches reply rows to existing result rows by StockCode and rebuilds
                            // the target column name as Date + "l" + "tmp" + ID. For example, Date
                            // D and ID 1001 give "Dltmp1001", the same form gridview_AddFactor
                            // used.
                            DataRow[] dd = data.Select("StockCode='" + drNew["StockCode"] + "'");
                            foreach (DataRow dr in dd)
                            {
                                string column = dr["Date"].ToString() + 'l' + "tmp" + dr["ID"].ToString();
                                string value = dr["Value"].ToString();
                                // Skips reply rows for factors that were not added in this
                                // request.
                                if (!dtViewSource.Columns.Contains(column))
                                {
                                    continue;
                                }
                                if (value.ToUpper() == "N/A" || value == "NULL")
                                {
                                    // "N/A" cannot be stored in a numeric column, so it becomes 0
                                    // there. String columns receive the raw text.
                                    if (dtViewSource.Columns[column].DataType != typeof(string))
                                    {
                                        value = "0";
                                    }
                                }
                                drNew[column] = value;
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Resetting the data source to null first makes the grid rebind and pick up
                    // the new columns.
                    this.gridControl1.DataSource = null;
                    this.gridControl1.DataSource = dtViewSource;
                    bAddFactor = false;
                    return;
                }
                #endregion

                #region 第二种情况，添加股票
                // Added-stock path: a result exists and bAddFactor is false, so the reply holds
                // data for new stocks, which are appended as rows.
                if (dtViewSource != null && dtViewSource.Rows.Count > 0)
                {
                    // The header's StockCode is the exchange code used for name lookup and later
                    // saving.
                    string strCode = data.Rows[0]["StockCode"].ToString();
                    if (strCode != "")
                    {
                        exchangecode = strCode;
                    }

                    data.Rows[0].Delete();

                    DataTable resultTable = ConditionSelecedManage.SelectDistinct(data, "", "StockCode Asc", "System.String", new string[] { "StockCode" });
                    List<int> idList = new List<int>();
                    List<string> typeList = new List<string>();
                    // Recovers factor ids from the column names: "1tmp1001" gives 1001.
                    // int.TryParse sets the out value to 0 when the text is not a number, as with
                    // custom codes.
                    foreach (DataColumn dataColumn in dtViewSource.Columns)
                    {
                        if (dataColumn.ColumnName.Contains("tmp"))
                        {
                            int factorId = 1;
                            int start = dataColumn.ColumnName.IndexOf("tmp") + 3;
                            string strId = dataColumn.ColumnName.Substring(start, dataColumn.ColumnName.Length - start);
                            int.TryParse(strId, out factorId);
                            idList.Add(factorId);
                            // Lowercased DataType names such as "double", "int32" or "string",
                            // used for the numeric check below.
                            typeList.Add(dataColumn.DataType.Name.ToLower());
                        }
                    }
                    int selectLength = idList.Count;
                    int[] indexIds = idList.ToArray();
                    string[] indexTypes = typeList.ToArray();
                    List<string> dateList = new List<string>();
                    // For each id, collects the dates of factorsHashtable entries whose text
                    // starts with "id;".
                    for (int k = 0; k < indexIds.Length; k++)
                    {
                        foreach (object factor in factorsHashtable.Values)
                        {
                            if (factor.ToString().StartsWith(indexIds[k] + ";"))
                            {
                                dateList.Add(factor.ToString().Split(';')[1]);
                            }
                        }
                    }
                    string[] dates = dateList.ToArray();

                    // One result row per distinct StockCode in the reply, in ascending code order.
                    for (int j = 0; j < resultTable.Rows.Count; j++)
                    {
                        DataRow drTmp = resultTable.Rows[j];

                        string code = drTmp["StockCode"].ToString();

                        QuoteGoods goods = QuoteCategoryManager.FindGoods(strCode, code);
                        string goodsname = "";
                        if (goods != null)
                        {
                            goodsname = goods.Name;
                        }
                        object[] testObj = new object[selectLength];
                        DataTable resultTable2 = ConditionSelecedManage.SelectDistinct(data, "StockCode='" + code + "'", "ID Asc", "System.String", new string[] { "ID", "StockCode", "Value", "Date" });

                        for (int i = 0; i < selectLength; i++)
                        {
                            string expression = "";
                            // Filters by date when one is known, so the same factor requested for
                            // several dates lands in the right column.
                            if (i < dates.Length && !string.IsNullOrEmpty(dates[i]))
                            {
                                expression = "ID='" + indexIds[i] + "' And Date='" + dates[i] + "'";
                            }
                            else
                            {
                                expression = "ID='" + indexIds[i] + "'";
                            }
                            DataRow[] result = resultTable2.Select(expression);
                            if (result.Length > 0)
                            {
                                // The check is a substring test on strNumType. "double" passes,
                                // while "int32" and "int64" are not in the list and take the
                                // second branch.
                                if (strNumType.Contains(indexTypes[i]))
                                {
                                    if (result[0]["Value"] != null && result[0]["Value"].ToString().ToUpper() != "N/A" && result[0]["Value"].ToString().ToUpper() != "NULL")
                                    {
                                        if (result[0]["Value"].ToString().Contains("."))
                                        {
                                            // Values with a decimal point are stored as
                                            // three-place strings; for example "12.34567" becomes
                                            // "12.346".
                                            testObj[i] = Convert.ToDecimal(result[0]["Value"]).ToString("0.000");
                                        }
                                        else
                                        {
                                            testObj[i] = result[0]["Value"];
                                        }
                                    }
                                    else
                                    {
                                        testObj[i] = GetDefaultValueByType(indexTypes[i]);
                                    }
                                }
                                else
                                {
                                    if (result[0]["Value"].ToString() == "N/A")
                                    {
                                        testObj[i] = GetDefaultValueByType(indexTypes[i]);
                                    }
                                    else
                                    {
                                        testObj[i] = result[0]["Value"];
                                    }
                                }
                            }
                        }
                        DataRow datarow = dtViewSource.NewRow();
                        // ItemArray is filled by position: 0 is the code, 1 is the name, and the
                        // rest are factor values in dtViewSource column order.
                        object[] tmpvalues = new object[testObj.Length + 2];
                        tmpvalues[0] = code;
                        tmpvalues[1] = goodsname;
                        for (int j1 = 2; j1 < tmpvalues.Length; j1++)
                        {
                            tmpvalues[j1] = testObj[j1 - 2];
                        }
                        datarow.ItemArray = tmpvalues;
                        dtViewSource.Rows.Add(datarow);
                    }

                    // Focuses and scrolls to the first stock chosen in the add-stock dialog.
                    DataRow[] firstRows = dtViewSource.Select("StockCode='" + firstGood + "'");
                    if (firstRows.Length > 0)
                    {
                        int rowIndex = dtViewSource.Rows.IndexOf(firstRows[0]);
                        this.gridView1.FocusedRowHandle = rowIndex;
                        this.gridView1.MakeRowVisible(rowIndex, false);
                        this.gridView1.Focus();
                    }
                    return;
                }
                #endregion

                #region 第三种情况，选股
                // First-selection path: no previous result rows. The header's ID is the total size
                // of a fixed range; for a plate it is empty and the count from ExecuteQuery is
                // kept.
                if (dtViewSource == null || dtViewSource.Rows.Count == 0)
                {
                    string ID = data.Rows[0]["ID"].ToString();
                    if (ID != "")
                    {
                        allCount = ID;
                    }

                    int allnum = int.Parse(allCount);
                    if (allnum > 0)
                    {
                        iAllCount = allnum;
                    }
                    string strCode = data.Rows[0]["StockCode"].ToString();
                    if (strCode != "")
                    {
                        exchangecode = strCode;
                    }

                    data.Rows[0].Delete();


                    DataTable resultTable = ConditionSelecedManage.SelectDistinct(data, "", "StockCode Asc", "System.String", new string[] { "StockCode" });
                    int selectLength = 0;
                    selectLength = selecedIndexList.Count;
                    object[] indexObj = new object[selectLength];
                    object[] querytime = new object[selectLength];
                    object[] indextype = new object[selectLength];

                    // Builds parallel arrays in selecedIndexList order, the same order
                    // ExecuteQuery used for the result columns.
                    for (int i = 0; i < selecedIndexList.Count; i++)
                    {
                        indexObj[i] = selecedIndexList[i].IndexCode;
                        indextype[i] = selecedIndexList[i].IndexType;
                        if (i < querytime.Length)
                        {
                            if (selecedIndexList[i].Querytime != null)
                            {
                                querytime[i] = ConditionSelecedManage.ConvertReportTextToReportValue(selecedIndexList[i].Querytime);
                            }
                            else
                            {
                                querytime[i] = "";
                            }
                        }
                    }
                    #region 填充数据
                    for (int j = 0; j < resultTable.Rows.Count; j++)
                    {
                        DataRow drTmp = resultTable.Rows[j];

                        string code = drTmp["StockCode"].ToString();

                        QuoteGoods goods = QuoteCategoryManager.FindGoods(strCode, code);
                        string goodsname = "";
                        if (goods != null)
                        {
                            goodsname = goods.Name;
                        }
                        object[] testObj = new object[selectLength];
                        DataTable resultTable2 = ConditionSelecedManage.SelectDistinct(data, "StockCode='" + code + "'", "ID Asc", "System.String", new string[] { "ID", "StockCode", "Value", "Date" });

                        for (int i = 0; i < selectLength; i++)
                        {
                            string expression = "";
                            // Report texts are converted to report values so they compare equal to
                            // the reply's Date field.
                            if (i < querytime.Length && querytime[i].ToString() != "")
                            {
                                expression = "ID='" + indexObj[i] + "' And Date='" + querytime[i] + "'";
                            }
                            else
                            {
                                expression = "ID='" + indexObj[i] + "'";
                            }
                            DataRow[] result = resultTable2.Select(expression);
                            if (result.Length > 0)
                            {
                                // Here the raw index type is tested, so lowercase "int" and "long"
                                // count as numeric, unlike the added-stock path.
                                if (strNumType.Contains(indextype[i].ToString()))
                                {
                                    if (result[0]["Value"] != null && result[0]["Value"].ToString().ToUpper() != "N/A" && result[0]["Value"].ToString().ToUpper() != "NULL")
                                    {
                                        if (result[0]["Value"].ToString().Contains("."))
                                        {
                                            testObj[i] = Convert.ToDecimal(result[0]["Value"]).ToString("0.000");
                                        }
                                        else
                                        {
                                            testObj[i] = result[0]["Value"];
                                        }
                                    }
                                    else
                                    {
                                        testObj[i] = GetDefaultValueByType(indextype[i].ToString());
                                    }
                                }
                                else
                                {
                                    if (result[0]["Value"].ToString() == "N/A")
                                    {
                                        testObj[i] = GetDefaultValueByType(indextype[i].ToString());
                                    }
                                    else
                                    {
                                        testObj[i] = result[0]["Value"];
                                    }
                                }
                            }
                        }
                        DataRow datarow = dtViewSource.NewRow();
                        object[] tmpvalues = new object[testObj.Length + 2];
                        tmpvalues[0] = code;
                        tmpvalues[1] = goodsname;
                        for (int j1 = 2; j1 < tmpvalues.Length; j1++)
                        {
                            tmpvalues[j1] = testObj[j1 - 2];
                        }
                        datarow.ItemArray = tmpvalues;
                        dtViewSource.Rows.Add(datarow);
                    }
                    #endregion
                    this.gridControl1.DataSource = dtViewSource;
                    // An empty selection is still bound, leaving only the headers, and the user is
                    // told.
                    if (resultTable.Rows.Count == 0)
                    {
                        MessageDialog.Show(this, "相关数据为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Hit rate as a percentage: 25 selected out of a range of 200 shows 12.50%.
                    double allNum = resultTable.Rows.Count;
                    double rangeCount = double.Parse(iAllCount + "");
                    if (rangeCount > 0)
                    {
                        double dd = allNum / rangeCount * 100;
                        lcStat.Text = "   范围 " + this.iAllCount + "   选中 " + resultTable.Rows.Count + "   选中率 " + dd.ToString("0.00") + "%";
                    }
                    else
                    {
                        lcStat.Text = "";
                    }
                }
                #endregion
                // Only the first-selection path reaches this line. The other two paths return from
                // inside the try, which still runs the finally block but skips the cursor reset
                // below.
                this.gridView1.BestFitColumns();
            }
            catch (Exception ex)
            {
                // Any failure while merging is shown to the user instead of propagating out of the
                // Invoke.
                MessageDialog.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Unlocks the inputs that ExecuteQuery or gridview_AddFactor disabled.
                btnClearFactor.Enabled = true;
                btnsbExecuteQuery.Enabled = true;
                this.marqueeProgressBarControl1.Visible = false;
                this.gridControl2.Enabled = true;
            }
            ConditionSelecedManage.SetCursorDefault();
        }
        #endregion

        #region 增加指标

        #region 选指标添加

        /// <summary>
        /// Needs a bound result, because the new factors are requested for the stocks already
        /// listed. Passing Columns.Count + 1 asks for the new columns after the last one.
        /// </summary>
        private void btnAddFactor_Click(object sender, EventArgs e)
        {

            if (this.dtViewSource == null || this.gridControl1.DataSource == null)
            {
                MessageBox.Show("请先执行选股", "提示");
                return;
            }
            gridview_AddFactor(this.gridView1.Columns.Count + 1);
        }
        /// <summary>
        /// Exact match on "code;date" text, so the same code with another date counts as a new
        /// factor.
        /// </summary>
        private bool IsHaveFactorData(string factorcontext)
        {
            foreach (object item in factorsHashtable.Values)
            {
                if (item != null && item.ToString() == factorcontext)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Looks up keys 0..Count-1 in order. When nothing matches it returns 0, the key of the
        /// first factor.
        /// </summary>
        private int GetFactorIndex(string factorcontext)
        {
            for (int i = 0; i < factorsHashtable.Count; i++)
            {
                if (factorsHashtable[i].ToString() == factorcontext)
                {
                    return i;
                }
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// 更改选择指标方式：增加指标改称选指标添加到结尾
        /// </summary>
        /// <param name="colIndex"></param>
        private void gridview_AddFactor(int colIndex)
        {
            // The insert position is at least 2, so new columns never go before code and name.
            int iindex = 2;
            iindex = colIndex;
            if (iindex <= 2)
            {
                iindex = 2;
            }
            AddFactorFrom addFactorFrom = new AddFactorFrom();
            addFactorFrom.ShowDialog();
            if (addFactorFrom.DialogResult == DialogResult.OK && addFactorFrom.selecedIndexList.Count > 0)
            {
                SuperAddIndexList.Clear();
                DataTable dt = new DataTable();

                dt.Columns.Add("Type");
                dt.Columns.Add("ID");
                dt.Columns.Add("Compare");
                dt.Columns.Add("Value");
                dt.Columns.Add("Date");
                string status = "0";
                string code = "";
                int i = 0;
                // The request header lists every current stock as a quoted, comma-separated code
                // list with status "0".
                for (; i < this.dtViewSource.Rows.Count; i++)
                {
                    code += "'" + this.dtViewSource.Rows[i]["StockCode"].ToString() + "',";
                }
                if (code.Length >= 1)
                {
                    code = code.Remove(code.Length - 1, 1);
                }
                dt.Rows.Add("", status, code, "", "");
                foreach (SelecedIndex selectedIndex in addFactorFrom.selecedIndexList)
                {
                    string strQuerytTime = ConditionSelecedManage.ConvertReportTextToReportValue(selectedIndex.Querytime).Replace(" ", "");
                    // Builds the "code;" key, adding the converted date only when the factor has a
                    // Querytime.
                    string strindexbacode = selectedIndex.IndexCode + ";";
                    if (selectedIndex.Querytime != null && selectedIndex.Querytime != "")
                    {
                        strindexbacode += strQuerytTime;
                    }
                    #region '添加示例列表已经存在指标处理代码'
                    if (IsHaveFactorData(strindexbacode))
                    {
                        // An already requested factor is not requested again. Its column (+2 for
                        // code and name) is shown again in case itemDel_Click hid it.
                        int colIndex2 = GetFactorIndex(selectedIndex.IndexCode + ";" + strQuerytTime) + 2;
                        if (this.gridView1.Columns[colIndex2].Visible != true)
                        {
                            this.gridView1.Columns[colIndex2].Visible = true;
                        }
                        continue;
                    }
                    #endregion
                    string strQuerytTimeDate = "";
                    if (selectedIndex.Querytime != null && selectedIndex.Querytime != "")
                    {
                        strQuerytTimeDate = strQuerytTime;
                    }
                    // Codes containing '{' are sent as custom factors (Type "1"). Operator "9" is
                    // display-only, so added factors never filter out stocks.
                    if (selectedIndex.IndexCode.Contains("{"))
                    {
                        dt.Rows.Add("1", selectedIndex.IndexCode, "9", "", strQuerytTimeDate);
                    }
                    else
                    {
                        dt.Rows.Add("0", selectedIndex.IndexCode, "9", "", strQuerytTimeDate);
                    }

                    DevExpress.XtraGrid.Columns.GridColumn gridColumn1 = this.gridView1.Columns.Insert(iindex);
                    // The column name uses the same "<date>l" + "tmp" + code form that
                    // FillGirdView's added-factor path rebuilds from reply rows.
                    gridColumn1.Name = strQuerytTimeDate + 'l' + "tmp" + selectedIndex.IndexCode;
                    gridColumn1.Caption = selectedIndex.Querytime + selectedIndex.Name;
                    if (selectedIndex.Unit != "" & selectedIndex.Unit != "%" && selectedIndex.Unit != "N/A")
                    {
                        gridColumn1.Caption += "(" + selectedIndex.Unit+")";
                    }
                    gridColumn1.Visible = true;
                    gridColumn1.VisibleIndex = iindex;
                    gridColumn1.Width = 150;
                    gridColumn1.FieldName = gridColumn1.Name;
                    gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    // Overwrites the dialog's display name with the column name; FillGirdView uses
                    // Name as the DataColumn name.
                    selectedIndex.Name = gridColumn1.Name; 
                    SuperAddIndexList.Add(selectedIndex);
                    this.bAddFactor = true;
                    // Keys continue the consecutive numbering that GetFactorIndex depends on.
                    factorsHashtable.Add(factorsHashtable.Count, selectedIndex.IndexCode + ";" + strQuerytTime);
                }
                // More than one row means at least one factor beyond the header, so a request is
                // needed.
                if (dt.Rows.Count > 1)
                {
                    ConditionSelecedManage.RequestIndexContent(dt);
                    this.marqueeProgressBarControl1.Left = this.Width / 2 - 200;
                    this.marqueeProgressBarControl1.Visible = true;
                    this.btnsbExecuteQuery.Enabled = false;
                    this.gridControl2.Enabled = false;
                    IsTimeOut = false;
                    this.timer1.Enabled = true;
                }
            }
            // The modal dialog is disposed only after its selecedIndexList has been read.
            addFactorFrom.Dispose();
        }
        #endregion

        #region 千分号的更改
        /// <summary>
        /// 对显示千分号的处理，但不对存贮数据做出改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Forces the grid to redraw, which raises gridView1_CustomColumnDisplayText again with
            // the new checkbox state.
            this.gridView1.UpdateColumnsCustomization();
            this.gridControl1.Refresh();
        }
        #endregion

        #region GRID自动序号
        /// <summary>
        /// GRID自动序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Row numbers in the indicator are 1-based row handles.
            if (e.Info.IsRowIndicator)
            {
                e.Info.DisplayText = Convert.ToString(e.RowHandle + 1);
                e.Info.ImageIndex = -1;
            }
        }
        /// <summary>
        /// 数据显示的控制列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // When checked, "N2" adds group separators; otherwise "f2" does not. For example
            // 1234567 shows as "1,234,567.00" or "1234567.00", with separators following the
            // current culture.
            try
            {
                if (e.Value == null)
                {
                    return;
                }
                // Only double, int and long cells are reformatted. Three-place strings from
                // FillGirdView are shown as they are.
                if (e.Value.GetType() == typeof(double) || e.Value.GetType() == typeof(int) || e.Value.GetType() == typeof(long))
                {
                    if (checkBox1.Checked)
                    {
                        e.DisplayText = Convert.ToDecimal(e.Value).ToString("N2");
                    }
                    else
                    {
                        e.DisplayText = Convert.ToDecimal(e.Value).ToString("f2");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 添加股票
        /// <summary>
        /// Needs a bound result. Stocks already in dtViewSource are skipped, and the reply goes
        /// through FillGirdView's added-stock path because dtViewSource has rows.
        /// </summary>
        private void btnAddStock_Click(object sender, EventArgs e)
        {
            if (dtViewSource == null || gridControl1.DataSource == null)
            {
                MessageBox.Show("请先执行选股", "提示");
                return;
            }
            AddGoodsFrom frm = new AddGoodsFrom();
            if (DialogResult.OK == frm.ShowDialog())
            {
                if (frm.WareItems == null || frm.WareItems.Length == 0)
                {
                    return;
                }
                // The first chosen stock is remembered even if it is already listed, so the focus
                // still moves to it.
                firstGood = frm.WareItems[0].value;
                string strgoodcode = "";
                foreach (comboboxitem item in frm.WareItems)
                {
                    if (dtViewSource != null)
                    {
                        DataRow[] rows = dtViewSource.Select("StockCode='" + item.value + "'");
                        if (rows.Length > 0)
                        {
                            continue;
                        }
                    }
                    strgoodcode += "'" + item.value + "',";
                }
                if (strgoodcode.Length > 1)
                {
                    strgoodcode = strgoodcode.Substring(0, strgoodcode.Length - 1);
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("Type");
                dt.Columns.Add("ID");
                dt.Columns.Add("Compare");
                dt.Columns.Add("Value");
                dt.Columns.Add("Date");
                // Header row with status "0" and the quoted list of new codes. If every chosen
                // stock was already listed, the list is empty.
                dt.Rows.Add("", "0", strgoodcode, "", "");

                // Re-requests every remembered factor as display-only ("9") with its date, so the
                // new rows get the same columns.
                foreach (object indexCode in factorsHashtable.Values)
                {
                    if (indexCode != null)
                    {
                        string[] tempArr = indexCode.ToString().Split(';');
                        dt.Rows.Add("0", tempArr[0], "9", "", tempArr[1]);
                    }
                }
                ConditionSelecedManage.RequestIndexContent(dt);
            }
        }
        #endregion

        #region 执行编辑自定义指标
        /// <summary>
        /// After the custom factor editor closes with OK, the manager writes the custom factors.
        /// </summary>
        private void btnCustomFactor_Click(object sender, EventArgs e)
        {
            CustomFactorFrom customFactorFrom = new CustomFactorFrom();
            if (customFactorFrom.ShowDialog() == DialogResult.OK)
            {
                ConditionSelecedManage.WriteCustomFactor();
            }
        }
        #endregion

        /// <summary>
        /// 条件选股保存为板块的功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveSheet_Click(object sender, EventArgs e)
        {
            //判断是否已经选股
            if (dtViewSource == null || dtViewSource.Rows.Count == 0)
            {
                // Saving needs at least one result row.
                MessageDialog.Show(this, "没有执行选股！");
                return;
            }
            if (this.exchangecode == "")
            {
                return;
            }
            Collection<QuoteGoods> code = new Collection<QuoteGoods>();
            foreach (DataRow dtRow in dtViewSource.Rows)
            {
                string goodCode = dtRow["StockCode"].ToString();
                // Rows whose code cannot be found under the remembered exchange code are left out
                // of the plate.
                QuoteGoods goods = QuoteCategoryManager.FindGoods(this.exchangecode, goodCode);
                if (goods != null)
                {
                    code.Add(goods);
                }
            }
            UserManager.ShowSaveStockToPlate(this, code);
        }
        #region 定时器
        /// <summary>
        /// Fires 30 seconds after a request that got no reply with rows. IsTimeOut makes
        /// FillGirdView ignore a late reply until the next request resets the flag.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.IsTimeOut = true;
            this.marqueeProgressBarControl1.Visible = false;
            this.timer1.Enabled = false;
            MessageDialog.Show(this, "请求超时！");
            this.btnsbExecuteQuery.Enabled = true;
            this.btnClearFactor.Enabled = true;
            this.gridControl2.Enabled = true;
        }
        #endregion

        #region 表格定制
        /// <summary>
        /// Built once on the first column-header right-click, then reused.
        /// </summary>
        private GridViewMenu viewMenu;

        /// <summary>
        /// Remembers the last menu event so the item handlers know which column was clicked.
        /// </summary>
        private GridMenuEventArgs gridmenuArgs;

        /// <summary>
        /// Only column headers other than code and name, identified by caption, get the custom
        /// menu.
        /// </summary>
        private void gridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            if (e.HitInfo.Column == null)
            {

                return;
            }
            if (e.HitInfo.Column.Caption.Equals("股票代码") || e.HitInfo.Column.Caption.Equals("股票名称"))
            {
                return;
            }
            if (e.HitInfo.InColumn)
            {
                if (viewMenu == null)
                {
                    viewMenu = new GridViewMenu(this.gridView1);
                    DevExpress.Utils.Menu.DXMenuItem itemAdd = new DevExpress.Utils.Menu.DXMenuItem("添加指标");
                    viewMenu.Items.Add(itemAdd);
                    itemAdd.Click += new EventHandler(itemAdd_Click);

                    DevExpress.Utils.Menu.DXMenuItem itemDel = new DevExpress.Utils.Menu.DXMenuItem("删除指标");
                    viewMenu.Items.Add(itemDel);
                    itemDel.Click += new EventHandler(itemDel_Click);
                }
                e.Menu = viewMenu;
                gridmenuArgs = e;
            }
        }

        private void itemAdd_Click(object sender, EventArgs e)
        {
            if (gridmenuArgs == null)
            {
                return;
            }
            // The clicked column's AbsoluteIndex becomes the insert position for the new factors.
            gridview_AddFactor(gridmenuArgs.HitInfo.Column.AbsoluteIndex);
        }

        private void itemDel_Click(object sender, EventArgs e)
        {
            if (gridmenuArgs == null)
            {
                return;
            }
            // Hides the column instead of removing it. Its data and factorsHashtable entry stay,
            // so adding the same factor again shows it again.
            gridmenuArgs.HitInfo.Column.Visible = false;
        }
        #endregion

        /// <summary>
        /// Detaches the static handlers as soon as the window closes.
        /// </summary>
        private void ConditionSelecedStockFrom_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEvent();
        }

        /// <summary>
        /// Shows the delete menu on right-click, and only while a factor row has focus.
        /// </summary>
        private void gridView2_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (this.gridView2.RowCount >= 0) && this.gridView2.FocusedRowHandle != -1)
            {
                this.contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
            }
        }

        /// <summary>
        /// Same removal as the "&lt;" button.
        /// </summary>
        private void CMDeleteIndex_Click(object sender, EventArgs e)
        {
            if (this.gridView2.FocusedRowHandle != -1)
            {
                SelecedIndex selectedIndex = this.gridView2.GetRow(this.gridView2.FocusedRowHandle) as SelecedIndex;
                if (selectedIndex == null) return;
                DeleteSelectedIndexById(selectedIndex.Id);
                BindSelecedList();
            }
        }

        /// <summary>
        /// Unregisters again on disposal, so the static events stop referencing this form even if
        /// FormClosed never ran.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnRegisterEvent();
            base.Dispose(disposing);
        }


    }
}
