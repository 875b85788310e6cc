/*
 * A Windows Forms dialog where the user picks security ranges and data factors from two trees, and
 * the chosen securities collect in a grid for a later extraction request. The constructor prepares
 * the shared catalog managers and subscribes to their ResponseInform event. InitData then fixes
 * the market kind (domestic or HK) and fills both trees, whose group nodes carry one untagged
 * placeholder child that the expand handlers replace with real children on first expansion. Each
 * check in the range tree diffs the checked range tags before and after, resolves the changed tags
 * to securities, and adds or deletes rows in dtTable, which is keyed by exchange and code. A
 * catalog reply reloads the trees, and a content reply unsubscribes and passes the returned table
 * to FillDataToSource, invoked on the UI thread when needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Users;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;

namespace Zalrilia.Apis.QuoteDataOperate
{
    public partial class QuoteDataDistillFrom : Form
    {
        /// <summary>
        /// Picks the domestic or HK branch in every loader and expand handler, so InitData must set
        /// it before any tree is filled.
        /// </summary>
        private DataDistillType DistillType;

        /// <summary>
        /// Range tags of the currently checked range nodes, kept up to date by DistrbuteListRange;
        /// tvRange_AfterCheck snapshots it before and after each change to find what was added or
        /// removed.
        /// </summary>
        private System.Collections.Generic.List<string> lstSheetValues = new List<string>();
        /// <summary>
        /// Reset to 2 by InitData at the same time as lstLabel is given labelSheet1 as its first
        /// entry.
        /// </summary>
        private int sheetIndex = 2;
        private bool bDisplayParmer = true;
        private int lastSelectedIndex = -1;
        private List<Label> lstLabel = new List<Label>();
        private System.Collections.ObjectModel.Collection<XtraTabPage> pages = new Collection<XtraTabPage>();

        /// <summary>
        /// When present, each row has an IsFilled flag that is set back to "0" whenever securities
        /// are added to the grid.
        /// </summary>
        private DataTable dtSelectedFactors;
        private Hashtable hSources = new Hashtable();

        /// <summary>
        /// Created once in SetDataSourceToView; its primary key (Exchange, Code) lets Rows.Find
        /// locate a security and stops duplicate rows.
        /// </summary>
        private DataTable dtTable;
        private DataTable dtStatTable;

        List<ViewSchema> lstSchema;
        /// <summary>
        /// Filled from a DataDistllContent reply just before FillDataToSource runs, which is why it
        /// is assigned ahead of the Invoke.
        /// </summary>
        DataTable ReponseData;
        bool bDataReturned = false;

        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TreeView tvRange;
        private TextBox txtInputCode;
        private TabControl tabControl2;
        private TabPage tabPage2;
        private TreeView tvFactors;
        private Panel panel1;
        private Panel panelLeft;
        private Panel panelResult;
        private Panel panel3;
        private Panel panelTop;
        private Panel panelStat;
        private Button btnSavePlate;
        private Button btnStatData;
        private Button btnHitParameter;
        private Button btnDefultParam;
        private Button btnModifParameter;
        private Button btnRemoveIndex;
        private Button btnRemoveRow;
        private Button btnClear;
        private Button btnExportExcel;
        private Button btnDistillData;
        private Button btnDoPlata;
        private Panel panelProcess;
        private ProgressBar progressBar1;
        private Button btnProcessCancel;
        private Label label1;
        private CheckBox cbCenterNumber;
        private CheckBox cbTakeCountOf;
        private CheckBox cbArithmeticAvage;
        private CheckBox cbToTal;
        private GroupBox groupBox1;
        private RadioButton rbnStatAll;
        private RadioButton rbnStatNotNull;
        private Label lblNewItem;
        private Label labelSheet1;
        private GroupBox groupBox2;
        private ComboBox cmbAddRightGene;
        private CheckBox cbAddRight;
        private CheckBox cbToTalDif;
        private CheckBox cbSquareDiff;
        private CheckBox cbTotalStandDif;
        private CheckBox cbMin;
        private CheckBox cbStanderDif;
        private CheckBox cbMax;
        private Label lblToTalNum;
        private RadioButton rabDisplayNotNull;
        private RadioButton rabDisplayAll;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem menuItemRename;
        private ToolStripMenuItem menuItemDelete;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private GridView gridView1;
        private System.Windows.Forms.Timer timerProcess;
        private System.Windows.Forms.Timer timerTimeOut;
        private TextBox textBox1;
        private Button btnClose;
        private DevExpress.XtraEditors.HScrollBar hScrollBar1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private AdvBandedGridView advBandedGridView1;
        private GridBand bandStockName;
        private GridBand bandStockCode;

        /// <summary>
        /// Runs InitializeComponent first so the trees and grids exist before the managers are
        /// prepared and before any reply can reach the handler registered last.
        /// </summary>
        public QuoteDataDistillFrom()
        {
            InitializeComponent();
            ConditionSelecedManage.InitDetaDistill();
            DataDistllRange.InitData();
            RegisterEvent();
        }

        #region 初始化
        /// <summary>
        /// Sets the market kind before LoadInitData because that value decides the window title,
        /// the range list and the catalog filter; it then clears the selection and sheet state.
        /// </summary>
        internal void InitData(DataDistillType dty)
        {   
            DistillType = dty;
            LoadInitData();
            //选择位置
            lstSheetValues = new List<string>();
            lastSelectedIndex = -1;

            //结果位置
            lstLabel = new List<Label>();
            sheetIndex = 2;
           
            //初始化统计信息
            panelResult.Height += panelStat.Height;
            panelStat.Visible = false;
            panelStat.Height = 0;
            this.gridControl2.Height = 0;

            // labelSheet1 becomes the first sheet label and the active one, matching sheetIndex
            // being reset to 2.
            lstLabel.Add(this.labelSheet1);
            ActiveSheet(this.labelSheet1);
        }
        #endregion

        #region 事件注册/释放
        private void RegisterEvent()
        {
            ConditionSelecedManage.ResponseInform += new EventHandler<ResponseInformArg>(ConditionSelecedManage_ResponseInform);
        }
        /// <summary>
        /// Removing a newly built delegate works because delegates compare equal by target and
        /// method, so the same handler that RegisterEvent added is detached.
        /// </summary>
        private void UnRegisterEvent()
        {
            ConditionSelecedManage.ResponseInform -= new EventHandler<ResponseInformArg>(ConditionSelecedManage_ResponseInform);
        }
        private void ConditionSelecedManage_ResponseInform(object sender, ResponseInformArg e)
        {
            if (e.Reponsetype == ResponseType.DataDistllCateoy)
            {
                // Invoke is used only when both trees have live handles and the call comes from
                // another thread; in every other case LoadInitData runs directly on the calling
                // thread.
                if (tvFactors.IsHandleCreated && tvRange.IsHandleCreated && !tvRange.IsDisposed && !tvFactors.IsDisposed && this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(LoadInitData));
                }
                else
                {
                    this.LoadInitData();
                }
            }
            if (e.Reponsetype == ResponseType.DataDistllContent)
            {
                // Unsubscribing before the fill means only the first content reply is handled;
                // later replies no longer reach this form.
                UnRegisterEvent();
                ReponseData = (DataTable)e.Data;
                if (this.InvokeRequired)
                {
                    // Invoke blocks until FillDataToSource has run on the UI thread, and the
                    // return stops a second, cross-thread call to it below.
                    this.Invoke(new MethodInvoker(FillDataToSource));
                    return;
                }
                FillDataToSource();
            }
        }
        #endregion

        #region 数据加载
        /// <summary>
        /// The two cases differ only in the window title; the range list and catalog filter are
        /// chosen again from DistillType inside the called loaders, and any other DistillType value
        /// leaves the trees and title unchanged.
        /// </summary>
        private void LoadInitData()
        {
            // The catalogue reply fills the trees on the network thread while the form is still being created (no
            // window to Invoke on yet), as InitData does on the UI thread: one at a time, each clearing first.
            lock (tvFactors)
            switch (DistillType)
            {
                case DataDistillType.Domestic:
                    #region 国内
                    this.Text = "国内数据提取";
                    this.tvFactors.Nodes.Clear();
                    this.tvRange.Nodes.Clear();
                    this.LoadChooseRange();
                    this.LoadIndexData();
                    #endregion
                    break;
                case DataDistillType.HKStock:
                    #region 港股
                    this.Text = "港股数据提取";
                    this.tvFactors.Nodes.Clear();
                    this.tvRange.Nodes.Clear();
                    this.LoadChooseRange();
                    this.LoadIndexData();
                    #endregion
                    break;
            }
        }
        /// <summary>
        /// Builds the range tree from the market's range list. Top nodes are tagged "Btype;;" and
        /// their listed children "Btype;Dtype;SeachTerm". For example, Btype 2 with an empty
        /// sub-list gives tag "2;;" and one placeholder child, which tvRange_AfterExpand later
        /// replaces with market entries.
        /// </summary>
        private void LoadChooseRange()
        {
            Collection<DistllType> lstRanger = null;
            if (DistillType == DataDistillType.Domestic)
            {
                lstRanger = DataDistllRange.GetDomesticRange;
            }
            else if (DistillType == DataDistillType.HKStock)
            {
                lstRanger = DataDistllRange.GetHKStockRange;
            }

            foreach (DistllType distype in lstRanger)
            {
                TreeNode node;
                node = new TreeNode();
                node.Text = distype.Name;
                node.Tag = distype.Btype + ";;";
                this.tvRange.Nodes.Add(node);
                if (distype.GdstillList.Count > 0)
                {
                    foreach (DistllType btype in distype.GdstillList)
                    {
                        TreeNode node1;
                        node1 = new TreeNode();
                        node1.Text = btype.Name;
                        node1.Tag = distype.Btype + ";" + btype.Dtype + ";" + btype.SeachTerm;
                        node.Nodes.Add(node1);
                    }
                }
                else
                {
                    // An HK top node tagged "1;;" gets no placeholder, so it stays a childless
                    // leaf with no expand arrow.
                    if (this.DistillType == DataDistillType.HKStock)
                    {
                        if (node.Tag.ToString() == "1;;")
                        {
                            continue;
                        }
                    }
                    // The placeholder has a null Tag, which is how the expand handler tells it
                    // apart from a real child.
                    TreeNode fictitiousNode = new TreeNode();
                    node.Nodes.Add(fictitiousNode);
                }
            }
        }
        /// <summary>
        /// Adds one factor-group node per distinct GroupName in the catalog, filtered by Sort '1'
        /// for domestic or '2' for HK and ordered by id, each with a placeholder child for lazy
        /// loading.
        /// </summary>
        private void LoadIndexData()
        {
            if (ConditionSelecedManage.DistillDataCatalog != null)
            {
                DataTable dt = null;
                if (this.DistillType == DataDistillType.Domestic)
                {
                    dt = ConditionSelecedManage.SelectDistinct(ConditionSelecedManage.DistillDataCatalog, "Sort='1'", "id asc", "System.String", "GroupName");
                }
                else if (this.DistillType == DataDistillType.HKStock)
                {
                    dt = ConditionSelecedManage.SelectDistinct(ConditionSelecedManage.DistillDataCatalog, "Sort='2'", "id asc", "System.String", "GroupName");
                }
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        TreeNode pNode;
                        pNode = new TreeNode();
                        pNode.Text = row["GroupName"].ToString();
                        this.tvFactors.Nodes.Add(pNode);
                        TreeNode fictitiousNode = new TreeNode();
                        pNode.Nodes.Add(fictitiousNode);
                    }
                }
            }
            // Called even when the catalog is not loaded yet, so the securities grid is bound to
            // dtTable in every case.
            SetDataSourceToView();
        }
        /// <summary>
        /// Builds the securities table only on the first call and binds it to the banded grid;
        /// later calls keep the existing table and its rows.
        /// </summary>
        private void SetDataSourceToView()
        {
            if (dtTable == null)
            {
                dtTable = new DataTable();
                dtTable.Columns.Add("Exchange", typeof(string));
                dtTable.Columns.Add("Code", typeof(string));
                dtTable.Columns.Add("SSSName", typeof(string));
                dtTable.PrimaryKey = new DataColumn[] { dtTable.Columns["Exchange"], dtTable.Columns["Code"] };
                gridControl1.DataSource = dtTable.DefaultView;
                // Exchange is hidden and taken out of the code band, so it serves only as half of
                // the key while Code and SSSName are shown in their bands.
                this.advBandedGridView1.Columns["Exchange"].Visible = false;
                if (this.advBandedGridView1.Columns["Exchange"] != null)
                {
                    this.bandStockCode.Columns.Remove(this.advBandedGridView1.Columns["Exchange"]);
                }
                this.bandStockCode.Columns.Add(this.advBandedGridView1.Columns["Code"]);
                this.bandStockName.Columns.Add(this.advBandedGridView1.Columns["SSSName"]);
            }
        }
        #endregion

        #region TreeView 选择、扩充事件
        /// <summary>
        /// Loads a factor group's children on first expansion only.
        /// </summary>
        private void tvFactors_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // More than one child, or a single child with a Tag, means the real children are
            // already there; a lone untagged child is the placeholder and is cleared. A group with
            // exactly one factor is not reloaded, because that factor's node carries its ID as
            // Tag.
            if (e.Node.Nodes.Count > 1 || (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag != null))
            {
                return;
            }
            else
            {
                e.Node.Nodes.Clear();
            }
            DataRow[] rows = null;
            // Single quotes are doubled so the group name stays one string literal inside the
            // DataTable.Select filter.
            string groupName = e.Node.Text.Replace("'", "''");
            if (DistillType == DataDistillType.Domestic)
            {
                rows = ConditionSelecedManage.DistillDataCatalog.Select("GroupName='" + groupName + "' And Sort='1'", "id asc");
            }
            else if (DistillType == DataDistillType.HKStock)
            {
                rows = ConditionSelecedManage.DistillDataCatalog.Select("GroupName='" + groupName + "' And Sort='2'", "id asc");
            }
            foreach (DataRow row in rows)
            {
                TreeNode node = new TreeNode();
                node.Text = row["ChinField"].ToString();
                // The catalog ID is kept as Tag; that non-null Tag is also what marks the group as
                // loaded.
                node.Tag = row["ID"].ToString();
                e.Node.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Fills a range node's children on first expansion, choosing the source by the prefix of
        /// the node's tag; nodes with no children at all are left alone.
        /// </summary>
        private void tvRange_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count > 1 || (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag != null))
            {
                return;
            }
            #region 国内证券
            if (DistillType == DataDistillType.Domestic)
            {
                if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
                {
                    e.Node.Nodes.Clear();
                    if (e.Node.Tag != null)
                    {
                        string str = e.Node.Tag.ToString();
                        if (str.StartsWith("2;"))
                        {
                            #region 市场
                            if (CategoryMenuManager.dtMarketDetail != null)
                            {
                                // The filter becomes "modecode like '0310%'", and each matching
                                // market is tagged "2;4;" plus its name.
                                String strcmd = String.Format("modecode like '{0}0%'", "031");
                                DataRow[] drs = CategoryMenuManager.dtMarketDetail.Select(strcmd);
                                foreach (DataRow dr in drs)
                                {
                                    TreeNode tnItem = new TreeNode();
                                    tnItem.Text = dr["modename"].ToString();
                                    tnItem.Tag = "2;4;" + dr["modename"].ToString();
                                    e.Node.Nodes.Add(tnItem);
                                }
                            }
                            #endregion
                        }
                        else if (str.StartsWith("4;"))
                        {
                            #region 行业
                            if (SectorManager.Sectors != null)
                            {
                                Collection<Sector> SubGroup = new Collection<Sector>();
                                foreach (Sector item in SectorManager.Sectors)
                                {
                                    SubGroup.Clear();
                                    // Sectors with codes of three characters or fewer become top
                                    // nodes tagged "4;6;code". Every other sector whose code
                                    // starts with that code, at any depth, goes to AddSectors with
                                    // a prefix length of 3, so "101" collects "10101" and
                                    // "1010101".
                                    if (item.Code.ToString().Length <= 3)
                                    {
                                        TreeNode n = new TreeNode();
                                        n.Text = item.Name;
                                        n.Tag = "4;6;" + item.Code;
                                        // Children copy the parent's check state, so expanding an
                                        // already-checked node shows its children as checked.
                                        n.Checked = e.Node.Checked;
                                        e.Node.Nodes.Add(n);

                                        foreach (Sector subItem in SectorManager.Sectors)
                                        {
                                            if (subItem.Code.StartsWith(item.Code) && subItem.Code != item.Code)
                                            {
                                                SubGroup.Add(subItem);
                                            }
                                        }
                                        if (SubGroup.Count > 0)
                                        {
                                            AddSectors(SubGroup, item.Code, n, 3, "4", "6");
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else if (str.StartsWith("5;"))
                        {
                            #region 中证行业
                            if (SectorManager.OfficialSectors != null)
                            {
                                Collection<Sector> SubGroup = new Collection<Sector>();
                                foreach (Sector item in SectorManager.OfficialSectors)
                                {
                                    SubGroup.Clear();
                                    // Official sectors use one-character codes as top nodes,
                                    // tagged "5;7;" plus the trimmed code, and a prefix length of
                                    // 2 for AddSectors.
                                    if (item.Code.ToString().Length <= 1)
                                    {
                                        TreeNode n = new TreeNode();
                                        n.Text = item.Name;
                                        n.Tag = "5;7;" + item.Code.ToString().Trim();
                                        n.Checked = e.Node.Checked;
                                        e.Node.Nodes.Add(n);

                                        foreach (Sector subItem in SectorManager.OfficialSectors)
                                        {
                                            if (subItem.Code.StartsWith(item.Code) && subItem.Code != item.Code)
                                            {
                                                SubGroup.Add(subItem);
                                            }
                                        }
                                        if (SubGroup.Count > 0)
                                        {
                                            AddSectors(SubGroup, item.Code, n, 2, "5", "7");
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else if (str.StartsWith("6;"))
                        {
                            #region 个人板块
                            // Each of the user's custom plates becomes a leaf tagged "6;8;code".
                            foreach (Plate item in UserManager.CustomPlate)
                            {
                                TreeNode n = new TreeNode();
                                n.Text = item.Name;
                                n.Tag = "6;8;" + item.Code;
                                n.Checked = e.Node.Checked;
                                e.Node.Nodes.Add(n);
                            }
                            #endregion 
                        }
                    }
                }
            }
            #endregion
            #region 港股
            else if (DistillType == DataDistillType.HKStock)
            {
                if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
                {
                    e.Node.Nodes.Clear();
                    if (e.Node.Tag != null)
                    {
                        string str = e.Node.Tag.ToString();
                        // The HK branch reads different tag prefixes: "3;" builds sector nodes
                        // tagged "3;1;code" through the same prefix grouping as the domestic
                        // sectors.
                        if (str.StartsWith("3;"))
                        {
                            #region 行业
                            if (SectorManager.Sectors != null)
                            {
                                Collection<Sector> SubGroup = new Collection<Sector>();
                                foreach (Sector item in SectorManager.Sectors)
                                {
                                    SubGroup.Clear();
                                    if (item.Code.ToString().Length <= 3)
                                    {
                                        TreeNode n = new TreeNode();
                                        n.Text = item.Name;
                                        n.Tag = "3;1;" + item.Code;
                                        n.Checked = e.Node.Checked;
                                        e.Node.Nodes.Add(n);

                                        foreach (Sector subItem in SectorManager.Sectors)
                                        {
                                            if (subItem.Code.StartsWith(item.Code) && subItem.Code != item.Code)
                                            {
                                                SubGroup.Add(subItem);
                                            }
                                        }
                                        if (SubGroup.Count > 0)
                                        {
                                            AddSectors(SubGroup, item.Code, n, 3, "3", "6");
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else if (str.StartsWith("4;"))
                        {
                            #region 个人板块
                            foreach (Plate item in UserManager.CustomPlate)
                            {
                                TreeNode n = new TreeNode();
                                n.Text = item.Name;
                                // The HK personal-board parent is tagged "4;;" and its children
                                // "5;1;code"; GetCheckedNodeWares reads both.
                                n.Tag = "5;1;" + item.Code;
                                n.Checked = e.Node.Checked;
                                e.Node.Nodes.Add(n);
                            }
                            #endregion 
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Only mouse clicks are handled. The checks made by CheckedAllChildNodes and
        /// CheckedParentNodes raise AfterCheck with a different action, and this early return stops
        /// them from re-entering.
        /// </summary>
        private void tvRange_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.ByMouse)
            {
                return;
            }
            // Makes sure a still-collapsed node has its real children before they are checked,
            // because otherwise only the placeholder would exist.
            tvRange_AfterExpand(null, e);

            TreeNode curNode = e.Node;
            CheckedAllChildNodes(curNode, curNode.Checked);
            CheckedParentNodes(curNode);

            String[] strLastSelectValue = lstSheetValues.ToArray();
            DistrbuteListRange(curNode, lstSheetValues);
            string[] strCurSelectValue = lstSheetValues.ToArray();
            int i; int j;
            // Pairs equal tags across the two snapshots and blanks both sides, each tag matching
            // at most once. For example, before [A, B] and after [B, C] leave [A, ""] (removed)
            // and ["", C] (added).
            for (i = 0; i < strLastSelectValue.Length; i++)
            {
                for (j = 0; j < strCurSelectValue.Length; j++)
                {
                    if (strLastSelectValue[i] == strCurSelectValue[j])
                    {
                        strLastSelectValue[i] = "";
                        strCurSelectValue[j] = "";
                        break;
                    }
                }
            }

            //筛选
            Hashtable htCheckValues = new Hashtable();
            foreach (string str in strLastSelectValue)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    StockSimpleInfo[] rows = GetCheckedNodeWares(str);
                    if (rows != null)
                    {
                        foreach (StockSimpleInfo r in rows)
                        {
                            if (r != null)
                            {
                                string ss = r.Exchange + " " + r.StockCode;
                                if (!htCheckValues.ContainsKey(ss))
                                {
                                    htCheckValues.Add(ss, r);
                                }
                            }
                        }
                    }
                }
            }
            Dictionary<string, object> htCurValues = new Dictionary<string, object>();
            foreach (string str in strCurSelectValue)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    StockSimpleInfo[] rows = GetCheckedNodeWares(str);
                    if (rows != null)
                    {
                        foreach (StockSimpleInfo r in rows)
                        {
                            if (r != null)
                            {
                                string ss = r.Exchange + " " + r.StockCode;
                                if (!htCurValues.ContainsKey(ss))
                                {
                                    htCurValues.Add(ss, r);
                                }
                            }
                        }
                    }
                }
            }

            // The grid is detached while rows change and rebound to the table's view at the end.
            gridControl1.DataSource = null;
            // When more securities drop out than come in, the change is handled as a removal;
            // otherwise it is handled as an addition. The two cases are not mixed in one pass.
            if (htCheckValues.Count > htCurValues.Count)//减少
            {
                Hashtable htAllCurValues = new Hashtable();
                // Resolves every range still checked, so that a security covered by another
                // checked range is not deleted. If stock S is in unchecked sector X and also in
                // checked plate Y, S stays.
                foreach (string str in lstSheetValues)//遍历界面上所有选中的范围的内容
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        StockSimpleInfo[] rows = GetCheckedNodeWares(str);
                        if (rows != null)
                        {
                            foreach (StockSimpleInfo r in rows)
                            {
                                if (r != null)
                                {
                                    string ss = r.Exchange + " " + r.StockCode;
                                    if (!htAllCurValues.Contains(ss))
                                    {
                                        htAllCurValues.Add(ss, r);
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (DictionaryEntry de in htCheckValues)
                {
                    if (!htAllCurValues.ContainsKey(de.Key))
                    {
                        StockSimpleInfo row = de.Value as StockSimpleInfo;
                        if (row != null)
                        {
                            DataRow r = dtTable.Rows.Find(new object[] { row.Exchange, row.StockCode });
                            if (r != null)
                            {
                                r.Delete();
                            }
                        }
                    }
                }
                // AcceptChanges removes the deleted rows from the table, so later Find calls and
                // row counts no longer see them.
                dtTable.AcceptChanges();
            }
            else
            {
                foreach (KeyValuePair<string, object> de in htCurValues)
                {
                    StockSimpleInfo row = de.Value as StockSimpleInfo;
                    if (row != null)
                    {
                        // Rows.Find on the key skips securities that are already listed, so
                        // overlapping ranges add each security once.
                        DataRow r = dtTable.Rows.Find(new object[] { row.Exchange, row.StockCode });
                        if (r == null)
                        {
                            dtTable.Rows.Add(new object[] { row.Exchange, row.StockCode, row.StockName });
                        }
                    }
                }
                // Only the adding path resets IsFilled; removals leave the factor rows' flags as
                // they were.
                if (dtSelectedFactors != null)
                {
                    foreach (DataRow dr in dtSelectedFactors.Rows)
                    {
                        dr["IsFilled"] = "0";//如果源表有变化,行情计算的结果就失效了
                    }
                }
            }
            gridControl1.DataSource = dtTable.DefaultView;
            this.UpdateDisplayRowsNum();
        }
        /// <summary>
        /// 通过SQL语句从基础表获取代码信息
        /// </summary>
        /// <param name="strSQL">SQL语句，只能返回(Exchange,SecCode,Name)等字段</param>
        /// <returns></returns>
        private StockSimpleInfo[] GetStocksFromWareBasic(String strSQL)
        {
            // Runs the text as a filter on the goods cache and maps Exchange, SecCode and Name to
            // StockSimpleInfo; when no row matches it returns null, not an empty array.
            DataRow[] rows = null;
            rows = Zalrilia.Apis.CommonControl.Caches.Select(MemoryCacheType.Goods, strSQL);
            if (rows.Length > 0)
            {
                StockSimpleInfo[] Stocks = new StockSimpleInfo[rows.Length];
                if (Stocks != null)
                {
                    for (int intIndex = 0; intIndex < rows.Length; intIndex++)
                    {
                        Stocks[intIndex] = new StockSimpleInfo();
                        Stocks[intIndex].Exchange = rows[intIndex]["Exchange"].ToString();
                        Stocks[intIndex].StockCode = rows[intIndex]["SecCode"].ToString();
                        Stocks[intIndex].StockName = rows[intIndex]["Name"].ToString();
                    }
                    return Stocks;
                }
            }
            return null;
        }
        #endregion

    }
}
