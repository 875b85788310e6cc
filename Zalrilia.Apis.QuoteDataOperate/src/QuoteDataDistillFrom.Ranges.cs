/*
 * Turns ticked tree nodes into stock lists and adds chosen factors as columns in the result grid.
 * GetCheckedNodeWares splits a node tag of the form group;kind;value and picks stocks in one of
 * three ways: a filter string passed to GetStocksFromWareBasic, a cached table, or the user's
 * custom plates. The tree helpers keep lstSheetValues in step with the check marks, so a checked
 * parent's tag stands for its whole subtree. AddSectors builds those nested nodes by code prefix
 * and writes the tags that GetCheckedNodeWares later reads. The double-click handler adds one
 * factor at a time to dtSelectedFactors, dtTable, the banded grid and, when shown, the statistics
 * grid.
 */
using System;
using System.Windows;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Users;
using DevExpress.XtraGrid.Views.Grid;

namespace Zalrilia.Apis.QuoteDataOperate {
  /// <summary>
  /// 指标数据提炼功能界面
  /// </summary>
  public partial class QuoteDataDistillFrom : Form {
    #region 函数

    ///新版股票板块关联处理
    private StockSimpleInfo[] GetCheckedNodeWares(string strTag) {
      //此处控制要显示的个股板块数据
      string[] ss = strTag.Split(';');
      // ss[0] picks the group, ss[1] the kind of child node and ss[2] its value; an empty ss[1]
      // means the group's own node was ticked. Many branches index ss[1] and ss[2], so the tag
      // needs its semicolons even when parts are empty. Any case that does not return, such as an
      // unknown group or an empty cache, falls through to the null at the end.
      string[] strWare;
      string strTemp;
      string strBFilter;
      DataTable abTable;
      DataRow[] strAB;
      int i;
      TimeSpan ts;
      int iListingDate;
      int iDate;
      int iInputDate;
      DataTable Ht;
      DataRow[] drs;
      int j;
      DataRow dr;
      StockSimpleInfo[] sss;
      List<Goods> goodslst;

      // Only the Domestic and HKStock distill types are handled here; every other type returns
      // null.
      if (DistillType == DataDistillType.Domestic) {
        #region 沪深A股
        switch (ss[0]) {
          case "0":
            if (String.IsNullOrEmpty(ss[1])) {
              return GetStocksFromWareBasic("( Exchange='17' Or Exchange='18' ) And ( Sort='1' Or Sort='2' Or Sort='9' ) And ListingStatus='1'");
            }
            // Kind "0": ss[2] is a comma list of Exchange_Sort pairs, and each pair becomes an And
            // clause joined by Or. Example: "17_1,18_2" builds " ( ( Exchange='17' And Sort ='1')
            // Or ( Exchange='18' And Sort ='2') ) And ListingStatus='1'". Entries that are blank
            // after removing spaces are skipped.
            if (ss[1] == "0") {
              strWare = ss[2].Split(',');
              strTemp = "";
              foreach (string t in strWare) {
                if (!String.IsNullOrEmpty(t.Replace(" ", ""))) {
                  string[] strPart = t.Split('_');
                  strTemp += " ( Exchange='" + strPart[0] + "' And Sort ='" + strPart[1] + "') Or";
                }
              }
              // Cuts the trailing "Or" that the loop leaves after the last clause.
              if (strTemp.Length > 2) strTemp = strTemp.Remove(strTemp.Length - 2, 2);
              strTemp = " ( " + strTemp + " ) And ListingStatus='1'";
              return GetStocksFromWareBasic(strTemp);
            }
            // Kind "1" keeps listed Sort='2' stocks whose code is not found as BCode in the AB
            // table from the cache. When that table is null, the full Sort='2' list is returned
            // unfiltered.
            if (ss[1] == "1") {
              strBFilter = "Sort='2' And ListingStatus='1'";
              StockSimpleInfo[] bStocks = GetStocksFromWareBasic(strBFilter);
              abTable = Zalrilia.Apis.CommonControl.Caches.GetABGoods();
              if (abTable != null) {
                List<StockSimpleInfo> Besss = new List<StockSimpleInfo>();
                foreach (StockSimpleInfo stock in bStocks) {
                  strAB = abTable.Select("BCode='" + stock.StockCode + "'");
                  if (strAB.Length == 0) {
                    Besss.Add(stock);
                  }
                }
                return Besss.ToArray();
              }
              else {
                return bStocks;
              }
            }
            break;
          case "1":
            if (String.IsNullOrEmpty(ss[1])) {
              // ListingDate holds the server's date text, so the day 365 days back (a day count
              // from 1900-01-01) is compared as its yyyy-MM-dd text, which orders as the dates do.
              // Stocks whose ListingStatus is '3' are kept whatever their date.
              ts = DateTime.Now - DateTime.Parse("1900-01-01");
              // Example: if ts.Days is 45000, iListingDate is 44635, and AddDays gives the day
              // exactly 365 days before today.
              iListingDate = ts.Days - 365;
              return GetStocksFromWareBasic(" ( Exchange='17' Or Exchange='18' ) And ( ListingDate >= '" + DateTime.Parse("1900-01-01").AddDays(iListingDate).ToString("yyyy-MM-dd") + "' Or ListingStatus = '3' ) ");//近一年新上市
            }
            // Kind "2": ss[2] is a number of months, each counted as 30 days, so "6" gives a
            // 180-day window. An empty ss[2] keeps 365 days, and text that is not a number makes
            // Convert.ToInt32 throw. Unlike the parent filter, this one does not add stocks with
            // ListingStatus '3'.
            if (ss[1] == "2") {
              i = 365;
              if (!String.IsNullOrEmpty(ss[2])) {
                i = Convert.ToInt32(ss[2]) * 30;
              }
              ts = DateTime.Now - DateTime.Parse("1900-01-01");
              iDate = ts.Days - i;
              return GetStocksFromWareBasic("( Exchange='17' Or Exchange='18' ) And ListingDate >= '" + DateTime.Parse("1900-01-01").AddDays(iDate).ToString("yyyy-MM-dd") + "'");
            }
            // Kind "3" lists the stocks of the two exchanges by ListingStatus '3' alone, with no
            // date test.
            if (ss[1] == "3") {
              return GetStocksFromWareBasic(" ( Exchange='17' Or Exchange='18' ) And ListingStatus = '3'");
            }
            break;
          case "2":
            // Hot-plate rows come from the cache. A child tag narrows them to rows whose
            // conceptname equals ss[2]; the parent tag takes every row. Names are filled from the
            // Goods cache and stay unset when the lookup finds nothing. If no row matches, the
            // case breaks and the method returns null.
            Ht = Caches.GetHotPlate();
            if (Ht != null) {
              drs = null;
              if (!String.IsNullOrEmpty(ss[1])) {
                drs = Ht.Select("conceptname='" + ss[2] + "'");
              }
              else {
                drs = Ht.Select();
              }

              if (drs.Length > 0) {
                StockSimpleInfo[] sssHot = new StockSimpleInfo[drs.Length];
                for (j = 0; j < drs.Length; j++) {
                  sssHot[j] = new StockSimpleInfo();
                  sssHot[j].Exchange = drs[j]["exchange"].ToString();
                  sssHot[j].StockCode = drs[j]["stockcode"].ToString();
                  dr = Zalrilia.Apis.CommonControl.Caches.Find(MemoryCacheType.Goods, sssHot[j].Exchange,
                                                                sssHot[j].StockCode);
                  if (dr != null) {
                    sssHot[j].StockName = dr["Name"].ToString();
                  }
                }
                return sssHot;
              }
            }
            break;
          case "3":
            if (!String.IsNullOrEmpty(ss[1])) {
              // Group "3" children filter on Area alone, with no exchange or listing status
              // clause; the parent returns the full listed set.
              return GetStocksFromWareBasic("Area='" + ss[2] + "'");
            }
            return GetStocksFromWareBasic("( Exchange='17' Or Exchange='18' ) And ( Sort='1' Or Sort='2' Or Sort='9' ) And ListingStatus='1'");
          case "4":
            if (!String.IsNullOrEmpty(ss[1])) {
              // The trailing % makes this a prefix match, so a sector code also selects its
              // sub-sectors, whose codes start with it as AddSectors lays them out. Example: "12"
              // matches "12" and "1203".
              return GetStocksFromWareBasic(" ( Exchange='17' Or Exchange='18' ) And SectorCode like '" + ss[2] + "%'");
            }
            return GetStocksFromWareBasic("( Exchange='17' Or Exchange='18' ) And ( Sort='1' Or Sort='2' Or Sort='9' ) And ListingStatus='1'");
          case "5":
            if (!String.IsNullOrEmpty(ss[1])) {
              // Same prefix match as group "4", but on the OfficialSector column.
              return GetStocksFromWareBasic(" ( Exchange='17' Or Exchange='18' ) And  OfficialSector like '" + ss[2] + "%'");
            }
            return GetStocksFromWareBasic("( Exchange='17' Or Exchange='18' ) And ( Sort='1' Or Sort='2' Or Sort='9' ) And ListingStatus='1'");
          case "6":
            // Custom plates belong to the current user. A child tag picks the plate whose Code
            // equals ss[2]; if several match, the last one wins, and if none matches goodslst
            // stays null and the method returns null.
            if (UserManager.CustomPlate.Count > 0) {
              goodslst = null;
              if (!String.IsNullOrEmpty(ss[1])) {
                foreach (Plate pplate in UserManager.CustomPlate) {
                  if (pplate.Code == ss[2]) {
                    goodslst = pplate.GoodsList;
                  }
                }
              }
              else {
                // The parent's tag ("6;;") stands for every plate, so it takes their goods together.
                goodslst = new List<Goods>();
                foreach (Plate pplate in UserManager.CustomPlate) goodslst.AddRange(pplate.GoodsList);
              }
              if (goodslst != null && goodslst.Count > 0) {
                // Only goods with ExchangeCode 17 or 18 are copied; other goods are skipped by the
                // continue.
                sss = new StockSimpleInfo[goodslst.Count];

                for (j = 0; j < goodslst.Count; j++) {
                  if ((goodslst[j].ExchangeCode != "17") && (goodslst[j].ExchangeCode != "18"))
                    continue;

                  sss[j] = new StockSimpleInfo();
                  sss[j].Exchange = goodslst[j].ExchangeCode;
                  sss[j].StockCode = goodslst[j].GoodsCode;
                  sss[j].StockName = goodslst[j].Name;
                }
                return sss;
              }
            }
            break;
        }
        #endregion
      }
      else if (DistillType == DataDistillType.HKStock) {
        #region 香港股票
        // The HKStock branch uses the same tag layout with its own group numbers: "0" individual
        // stocks, "1" AH pairs, "2" new listings, "3" sectors, "4" and "5" custom plates.
        switch (ss[0]) {
          case "0":
            //个股
            if (String.IsNullOrEmpty(ss[1])) {
              return GetStocksFromWareBasic(" Exchange='81' And ( Sort='10' Or Sort='11' ) And ListingStatus='1'");
            }
            // Same Exchange_Sort pair list as the domestic kind "0", for example "81_10,81_11".
            if (ss[1] == "0") {
              strWare = ss[2].Split(',');
              strTemp = "";
              foreach (string t in strWare) {
                if (!String.IsNullOrEmpty(t.Replace(" ", ""))) {
                  string[] strPart = t.Split('_');
                  strTemp += " ( Exchange='" + strPart[0] + "' And Sort ='" + strPart[1] + "') Or";
                }
              }
              if (strTemp.Length > 2) strTemp = strTemp.Remove(strTemp.Length - 2, 2);
              strTemp = " ( " + strTemp + " ) And ListingStatus='1'";
              return GetStocksFromWareBasic(strTemp);
            }
            // Kind "1" reads the same pair list but matches the Sort2 column instead of Sort.
            // Blank entries are skipped with continue.
            if (ss[1] == "1") {
              strWare = ss[2].Split(',');
              strTemp = "";
              foreach (string t in strWare) {
                if (String.IsNullOrEmpty(t.Replace(" ", ""))) continue;
                string[] strPart = t.Split('_');
                strTemp += " ( Exchange='" + strPart[0] + "' And Sort2 ='" + strPart[1] + "') Or";
              }
              if (strTemp.Length > 2) strTemp = strTemp.Remove(strTemp.Length - 2, 2);
              strTemp = " ( " + strTemp + " ) And ListingStatus='1'";
              return GetStocksFromWareBasic(strTemp);
            }
            if (ss[1] == "2") {
              // Kind "2" treats ss[2], with spaces removed, as an index code and returns that
              // index's component stocks from the IndexComponent cache. Each stock's name is
              // filled from the Goods cache when found.
              drs = Zalrilia.Apis.CommonControl.Caches.Select(MemoryCacheType.IndexComponent, string.Format("IndexCode='{0}'", ss[2].Replace(" ", "")));

              if (drs.Length > 0) {
                var sssIndex = new StockSimpleInfo[drs.Length];
                for (j = 0; j < drs.Length; j++) {
                  sssIndex[j] = new StockSimpleInfo();
                  sssIndex[j].Exchange = drs[j]["Exchange"].ToString();
                  sssIndex[j].StockCode = drs[j]["GoodsCode"].ToString();
                  dr = Zalrilia.Apis.CommonControl.Caches.Find(MemoryCacheType.Goods, sssIndex[j].Exchange, sssIndex[j].StockCode);
                  if (dr != null) {
                    sssIndex[j].StockName = dr["Name"].ToString();
                  }
                }
                return sssIndex;
              }
            }
            break;
          case "1":
            // Group "1" ignores ss[1] and returns the H side (HExchange, HCode) of every row in
            // the AH table. A null or empty table gives null.
            DataTable dTmp = Zalrilia.Apis.CommonControl.Caches.GetAHGoods();
            if (dTmp == null)
              break;
            drs = dTmp.Select();
            if (drs.Length > 0) {
              StockSimpleInfo[] sssAHGoods = new StockSimpleInfo[drs.Length];
              for (j = 0; j < drs.Length; j++) {
                sssAHGoods[j] = new StockSimpleInfo();
                sssAHGoods[j].Exchange = drs[j]["HExchange"].ToString();
                sssAHGoods[j].StockCode = drs[j]["HCode"].ToString();
                DataRow DR = Zalrilia.Apis.CommonControl.Caches.Find(MemoryCacheType.Goods, sssAHGoods[j].Exchange, sssAHGoods[j].StockCode);
                if (DR != null) {
                  sssAHGoods[j].StockName = DR["Name"].ToString();
                }
              }
              return sssAHGoods;
            }
            break;
          case "2":
            if (String.IsNullOrEmpty(ss[1])) {
              // Same one-year window as the domestic group "1", limited to exchange 81, and also
              // keeping ListingStatus '3' stocks.
              ts = DateTime.Now - DateTime.Parse("1900-01-01");
              iListingDate = ts.Days - 365;
              return GetStocksFromWareBasic(" ( Exchange='81' ) And ( ListingDate >= '" + DateTime.Parse("1900-01-01").AddDays(iListingDate).ToString("yyyy-MM-dd") + "' Or ListingStatus = '3' ) ");//近一年新上市
            }

            if (ss[1] == "2") {
              iInputDate = 365;
              if (!String.IsNullOrEmpty(ss[2])) {
                // Months times 30 days, with 365 days when ss[2] is empty, as in the domestic kind
                // "2".
                iInputDate = Convert.ToInt32(ss[2]) * 30;
              }
              ts = DateTime.Now - DateTime.Parse("1900-01-01");
              iDate = ts.Days - iInputDate;
              return GetStocksFromWareBasic("( Exchange='81' ) And ListingDate >= '" + DateTime.Parse("1900-01-01").AddDays(iDate).ToString("yyyy-MM-dd") + "'");
            }

            if (ss[1] == "3") {
              return GetStocksFromWareBasic(" ( Exchange='81' ) And ListingStatus = '3'");
            }
            break;
          case "3":
            if (String.IsNullOrEmpty(ss[1])) {

              // The parent returns every listed Sort 10 or 11 stock of exchange 81; any child tag
              // uses a SectorCode prefix match on ss[2].
              return GetStocksFromWareBasic("( Exchange='81' ) And ( Sort='10' Or Sort='11' ) And ListingStatus='1'");
            }

            return GetStocksFromWareBasic(" ( Exchange='81') And SectorCode like '" + ss[2] + "%'");//新兴行业选
          case "4":
          case "5":
            // Groups "4" and "5" share the custom-plate logic of the domestic group "6", but copy
            // only goods whose ExchangeCode is 81.
            if (UserManager.CustomPlate.Count > 0) {
              goodslst = null;
              if (!String.IsNullOrEmpty(ss[1])) {
                foreach (Plate pplate in UserManager.CustomPlate) {
                  if (pplate.Code == ss[2]) {
                    goodslst = pplate.GoodsList;
                  }
                }
              }
              else {
                // The parent's tag ("4;;") stands for every plate, so it takes their goods together.
                goodslst = new List<Goods>();
                foreach (Plate pplate in UserManager.CustomPlate) goodslst.AddRange(pplate.GoodsList);
              }
              if (goodslst != null && goodslst.Count > 0) {
                sss = new StockSimpleInfo[goodslst.Count];

                for (j = 0; j < goodslst.Count; j++) {
                  if (goodslst[j].ExchangeCode != "81") continue;

                  sss[j] = new StockSimpleInfo();
                  sss[j].Exchange = goodslst[j].ExchangeCode;
                  sss[j].StockCode = goodslst[j].GoodsCode;
                  sss[j].StockName = goodslst[j].Name;
                }
                return sss;
              }
            }
            break;
        }
        #endregion
      }
      return null;
    }
    /// <summary>
    /// 分配子节点值到数组中
    /// </summary>
    /// <param name="treeNode"></param>
    /// <param name="lstStr"></param>
    private void DistrbuteListRange(TreeNode treeNode, List<string> lstStr) {
      // Every node's Tag must be set, or ToString throws here. The method keeps lstSheetValues
      // holding the highest checked tags: when a node and its parent are both checked, the
      // parent's tag replaces those of its descendants.
      string strTemp = treeNode.Tag.ToString();
      if (treeNode.Checked) {
        //当本节点被选且父节点也被选择时，先清除子节点的值，然后将父节点数据放入范围数组中
        if (treeNode.Parent != null && treeNode.Parent.Checked) {
          ClearChildNodesRange(treeNode.Parent, lstStr);
          // The Contains checks keep each tag in lstSheetValues only once.
          if (!lstSheetValues.Contains(treeNode.Parent.Tag.ToString()))
            lstSheetValues.Add(treeNode.Parent.Tag.ToString());
        }
        else {
          //清除子节点的值
          ClearChildNodesRange(treeNode, lstStr);
          if (!lstSheetValues.Contains(strTemp))
            lstSheetValues.Add(strTemp);
        }
      }
      else {
        //此处=0  全部清除子节点存储的值
        ClearChildNodesRange(treeNode, lstStr);
        //且父节点为选中状态时，存储父节点的值，且清除集合中此字节点的值
        if (treeNode.Parent != null && !treeNode.Parent.Checked &&
             treeNode.Parent.Tag != null &&
             lstSheetValues.Contains(treeNode.Parent.Tag.ToString())) {
          // Reached when the parent is now unchecked but its tag is still stored. The parent's tag
          // is swapped for the tags of all its direct children, and the removal after this block
          // then drops this node's own tag. Example: parent P stored with children A, B, C;
          // unchecking B leaves A and C in the list.
          lstSheetValues.Remove(treeNode.Parent.Tag.ToString());
          foreach (TreeNode node in treeNode.Parent.Nodes) {
            if (node.Tag != null && !lstSheetValues.Contains(node.Tag.ToString()))
              lstSheetValues.Add(node.Tag.ToString());
          }
        }
        if (lstSheetValues.Contains(strTemp))
          lstSheetValues.Remove(strTemp);
      }
    }
    /// <summary>
    /// 选中父节点中的所有子节点时，默认选中父节点
    /// </summary>
    /// <param name="treeNode"></param>
    private void CheckedParentNodes(TreeNode treeNode) {
      // The parent is checked only when every child, this node included, is checked; otherwise it
      // is unchecked. Only one level is updated, so grandparents keep their state. Setting
      // TreeNode.Checked raises the tree's BeforeCheck and AfterCheck events.
      if (treeNode.Parent != null) {
        bool bChecked = true;
        foreach (TreeNode node in treeNode.Parent.Nodes) {
          if (!node.Checked) {
            bChecked = false;
            break;
          }
        }
        treeNode.Parent.Checked = bChecked;
      }
    }
    /// <summary>
    /// 选中父节点要选中所有的子节点
    /// </summary>
    /// <param name="treeNode"></param>
    /// <param name="bChecked"></param>
    private void CheckedAllChildNodes(TreeNode treeNode, bool bChecked) {
      // Walks the whole subtree depth-first and gives every descendant the same check state.
      foreach (TreeNode node in treeNode.Nodes) {
        node.Checked = bChecked;
        if (node.Nodes.Count > 0)
          CheckedAllChildNodes(node, bChecked);
      }
    }
    /// <summary>
    /// 清除子节点集合中的值
    /// </summary>
    /// <param name="treeNode"></param>
    /// <param name="lstStr"></param>
    private void ClearChildNodesRange(TreeNode treeNode, List<string> lstStr) {
      // Removes the tags of all descendants of the node, at any depth, from lstStr. The node's own
      // tag stays, and each descendant must have a non-null Tag.
      string strTemp = "";
      foreach (TreeNode node in treeNode.Nodes) {
        strTemp = node.Tag.ToString();
        if (lstStr.Contains(strTemp))
          lstStr.Remove(strTemp);
        if (node.Nodes.Count > 0)
          ClearChildNodesRange(node, lstStr);
      }
    }
    /// <summary>
    /// 添加行业板块
    /// </summary>
    /// <param name="sector">行业板块项集合，指当前节点需要建立的子节点对象集合</param>
    /// <param name="code">字符，父节点的code</param>
    /// <param name="treeNode"></param>
    /// <param name="step">int,定义code的位数一般为1-4</param>
    /// <param name="strMainType"></param>
    /// <param name="strSecType"></param>
    private void AddSectors(Collection<Sector> sector, string code, TreeNode treeNode, int step, string strMainType, string strSecType) {
      //下个层级板块集合
      Collection<Sector> nextSectors = new Collection<Sector>();
      // A sector becomes a direct child only when its code is exactly step characters longer than
      // the parent code. Example: code "" with step 2 adds "01" here but not "0101"; the recursion
      // for "01" then adds "0101" under it.
      foreach (Sector item in sector) {
        // The one collection is reused for every item, so it is cleared each time; otherwise an
        // earlier item's descendants would also be passed down for later items.
        nextSectors.Clear();
        //节点编码
        string strCode = item.Code;
        //此处控制板块层次等级
        if (strCode.Length == (code.Length + step)) {
          TreeNode node = new TreeNode();
          node.Text = item.Name;
          // The tag uses the group;kind;code layout that GetCheckedNodeWares splits into ss[0],
          // ss[1] and ss[2]. The new node takes its parent's check state.
          node.Tag = strMainType + ";" + strSecType + ";" + item.Code;
          node.Checked = treeNode.Checked;
          treeNode.Nodes.Add(node);
          //找到需要增加的子节点指标代码
          foreach (Sector subItem in SectorManager.Sectors) {
            if (subItem.Code.StartsWith(item.Code) && subItem.Code != item.Code) {
              nextSectors.Add(subItem);
            }
          }
          if (nextSectors.Count > 0) {
            AddSectors(nextSectors, strCode, node, step, strMainType, strSecType);
          }
        }
      }
    }
    /// <summary>
    /// 添加行业板块
    /// </summary>
    /// <param name="treeNode"></param>
    /// <param name="step">指当前节点的子节点代码比父节点代码多出的位数</param>
    private void AddSectors(DataRow[] selectedRows, string code, TreeNode treeNode, int step, string strMainType, string strSecType) {
      // Same level rule as the Sector overload, with codes trimmed before their length is
      // compared. Descendants come from a Select on the row's own table: every code that starts
      // with this code, except the code itself.
      foreach (DataRow row in selectedRows) {
        string strCode = row["Code"].ToString().Trim();
        if (strCode.Length == (code.Length + step)) {
          TreeNode node = new TreeNode();
          node.Text = row["Name"].ToString().Trim();
          node.Tag = strMainType + ";" + strSecType + ";" + strCode;
          node.Checked = treeNode.Checked;
          treeNode.Nodes.Add(node);

          //找到需要增加的子节点指标代码，子节点是不一定能找到的
          DataRow[] drTemp = row.Table.Select("code like '" + strCode + "%' And Code <> '" + strCode + "'");
          if (drTemp.Length > 0) {
            AddSectors(drTemp, strCode, node, step, strMainType, strSecType);
          }
        }
      }
    }
    #endregion

    #region 按钮事件

    private void tvFactors_MouseDoubleClick(object sender, MouseEventArgs e) {
      #region 双击载入指标
      // Double-clicking a factor node adds that factor as a new grid column, once per factor and
      // argument set.
      if (tvFactors.SelectedNode != null && tvFactors.SelectedNode.Tag != null) {
        // The selection table is created on first use, with PID as its primary key so that
        // Rows.Find can spot duplicates.
        if (dtSelectedFactors == null) {
          dtSelectedFactors = new DataTable();
          dtSelectedFactors.Columns.Add("ID");
          dtSelectedFactors.Columns.Add("Factor1");
          dtSelectedFactors.Columns.Add("Factor2");
          dtSelectedFactors.Columns.Add("Unit");
          dtSelectedFactors.Columns.Add("FactorName");
          //提炼表所属表或知金对应界面模块名称
          dtSelectedFactors.Columns.Add("TableName");
          dtSelectedFactors.Columns.Add("CodeName");
          dtSelectedFactors.Columns.Add("PID");
          dtSelectedFactors.Columns.Add("IsFilled");//是否手工填充，换日期、市场、代码刷新数据
          dtSelectedFactors.Columns.Add("TimeName");//存储知金时间字段
          dtSelectedFactors.PrimaryKey = new DataColumn[] { dtSelectedFactors.Columns["PID"] };
        }

        string strId = tvFactors.SelectedNode.Tag.ToString();

        // The node Tag is the catalog ID and must parse as an int; Convert.ToInt32 throws
        // otherwise.
        DataRow drFactorModel = ConditionSelecedManage.DistillDataCatalog.Rows.Find(Convert.ToInt32(strId));
        if (drFactorModel != null) {
          string strFactor1 = "";
          string strFactor2 = "";
          string strUnit = "";
          string strFactors = "";
          FactorModelManage.GetFactorArgs(strId, ref strFactor1, ref strFactor2, ref strUnit, false, ref strFactors);
          // PID joins the ID with the two factor arguments, so the same factor with different
          // arguments gets its own column. Example: ID 5 with arguments X and Y gives "5,X,Y".
          string strPID = drFactorModel["ID"].ToString() + "," + strFactor1 + "," + strFactor2;

          // A PID that is already present is ignored, so a repeat double-click adds nothing.
          if (dtSelectedFactors.Rows.Find(strPID) == null) {
            dtSelectedFactors.Rows.Add(strId, strFactor1, strFactor2, strUnit, drFactorModel["FieldName"].ToString(),
                                        drFactorModel["TableName"].ToString(), drFactorModel["CodeName"].ToString(),
                                        strPID, "", GetZxTimeField(drFactorModel["DateParameter"].ToString(), drFactorModel["ModelCode"].ToString()));

            // The grid is unbound while the new column is added to dtTable and bound again after
            // the band is built, so the view picks up the new field.
            gridControl1.DataSource = null;
            // Only the field types numeric and int become decimal columns; every other type is
            // stored as string.
            if (drFactorModel["FieldType"].ToString().ToLower() == "numeric" || drFactorModel["FieldType"].ToString().ToLower() == "int") {
              dtTable.Columns.Add(strPID, typeof(decimal));
            }
            else {
              dtTable.Columns.Add(strPID, typeof(string));
            }
            // The leading comma is removed so that the split below lines up the argument values
            // with the DateName entries by position.
            if (strFactors.StartsWith(",")) {
              strFactors = strFactors.Remove(0, 1);
            }
            string strChinese = drFactorModel["ChinField"].ToString();
            string[] unitName = strFactors.Split(',');

            if (!string.IsNullOrEmpty(strFactors)) {
              // Each DateName label is paired by position with an argument value. Example:
              // DateName "A,B" with values "x,y" appends " [A]x [B]y". Labels without a value are
              // skipped.
              string[] aDate = drFactorModel["DateName"].ToString().Split(',');
              for (int i = 0; i < aDate.Length; i++) {
                if (unitName.Length > i && !string.IsNullOrEmpty(unitName[i])) {
                  strChinese += " [" + aDate[i] + "]" + unitName[i];
                }
              }
            }
            #region 计算指标名称
            // A non-empty FieldUnit adds a unit part to the caption. When GetFactorArgs returned a
            // unit and FieldUnit contains 元, the argument values that contain 元 are appended
            // instead of FieldUnit.
            string strUnitValue = drFactorModel["FieldUnit"].ToString();
            if (!string.IsNullOrEmpty(strUnitValue)) {
              strChinese = strChinese + " [单位]";
              if (!string.IsNullOrEmpty(strUnit) && strUnitValue.Contains("元")) {
                foreach (string sUnit in unitName) {
                  if (sUnit.Contains("元")) {
                    strChinese += sUnit;
                  }
                }
              }
              else {
                strChinese += strUnitValue;
              }
            }
            #endregion
            BandedGridColumn newColumn = new BandedGridColumn();
            newColumn.Caption = "";
            newColumn.FieldName = strPID;
            newColumn.Name = strPID;
            newColumn.Visible = true;
            advBandedGridView1.Columns.Add(newColumn);

            GridBand band = new GridBand();
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // bDisplayParmer chooses between the full caption and the text before its first space.
            // band.Tag always keeps the full text.
            if (bDisplayParmer) {
              band.Caption = strChinese;
            }
            else {
              band.Caption = GetPrexCaption(strChinese);
            }
            band.Tag = strChinese;
            // One header row for every 6 characters, capped at 5. Example: 14 characters gives
            // 14/6+1 = 3 rows; 40 characters gives 7, capped to 5.
            band.RowCount = band.Caption.Length / 6 + 1 > 5 ? 5 : band.Caption.Length / 6 + 1;
            band.Columns.Add(newColumn);
            band.Name = strPID;
            advBandedGridView1.Bands.Add(band);

            gridControl1.DataSource = dtTable.DefaultView;

            // The statistics table and the combo box are kept in step only while the statistics
            // panel is visible.
            if (panelStat.Visible) {
              AddStatSourceColumn(strPID);
              AddItemsToJQYZ();
            }
            SetHScollBar();
          }
        }
      }
      #endregion
    }

    /// <summary>
    /// Rebuilds the combo box from the grid bands, leaving out the code and name bands. Each item's
    /// value is the band name, which is the PID for factor bands, and the first item is selected.
    /// </summary>
    private void AddItemsToJQYZ() {
      cmbAddRightGene.Items.Clear();
      comboboxitem citem;
      foreach (GridBand band in advBandedGridView1.Bands) {
        if (band.Name == "bandStockCode" || band.Name == "bandStockName") continue;
        citem = new comboboxitem();
        citem.value = band.Name;
        citem.text = band.Caption;
        cmbAddRightGene.Items.Add(citem);
      }
      if (cmbAddRightGene.Items.Count > 0) cmbAddRightGene.SelectedIndex = 0;
    }
    /// <summary>
    /// 统计源表添加指标：
    /// </summary>
    /// <param name="colName"></param>
    private void AddStatSourceColumn(string colName) {
      // Nothing happens until the statistics table exists. New columns are string-typed, and a
      // column already present is not added again.
      if (dtStatTable == null)
        return;
      gridControl2.DataSource = null;
      if (!dtStatTable.Columns.Contains(colName))
        dtStatTable.Columns.Add(colName, typeof(string));
      dtStatTable.AcceptChanges();

      // The view's columns are cleared before rebinding, so the view rebuilds them from the table.
      // ReSetStatViewColumns then needs a "StatName" column, or the indexer returns null and the
      // styling throws.
      gridView1.Columns.Clear();
      gridControl2.DataSource = dtStatTable.DefaultView;
      ReSetStatViewColumns();
      gridControl2.RefreshDataSource();
    }
    private void ReSetStatViewColumns() {
      // StatName is the label column, so it is styled bold, centred and not focusable.
      gridView1.Columns["StatName"].OptionsColumn.AllowFocus = false;
      gridView1.Columns["StatName"].AppearanceCell.BackColor = SystemColors.Control;
      gridView1.Columns["StatName"].AppearanceCell.Options.UseFont = true;
      gridView1.Columns["StatName"].AppearanceCell.Font = new Font("Tahoma", 9F, FontStyle.Bold);
      gridView1.Columns["StatName"].AppearanceCell.Options.UseTextOptions = true;
      gridView1.Columns["StatName"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

      SetStatViewColumnWidth();
    }

    private void SetStatViewColumnWidth() {
      // StatName is as wide as the main view's Code and SSSName columns plus its indicator, so
      // each statistics column sits under the main column of the same field name.
      gridView1.Columns["StatName"].Width = advBandedGridView1.Columns["Code"].Width +
                                            advBandedGridView1.Columns["SSSName"].Width +
                                            advBandedGridView1.IndicatorWidth;
      // Exchange, Code and SSSName are skipped because the StatName width covers them. Main
      // columns with no match in gridView1 are ignored.
      foreach (BandedGridColumn col in advBandedGridView1.Columns) {
        if (col.FieldName == "Exchange" ||
             col.FieldName == "Code" ||
             col.FieldName == "SSSName")
          continue;

        if (gridView1.Columns[col.FieldName] != null)
          gridView1.Columns[col.FieldName].Width = col.Width;
      }
    }


    /// <summary>
    /// 取得显示的标题前缀
    /// </summary>
    private string GetPrexCaption(string bandCaption) {
      // Returns the text before the first space, for example "Revenue [A]x" gives "Revenue". When
      // there is no space, or the text starts with one, the whole string is returned.
      int index = bandCaption.IndexOf(" ");
      return bandCaption.Substring(0, index > 0 ? index : bandCaption.Length);
    }
    #endregion
  }
}
