/*
 * Loads the home-page layout from an XML file into shared static state: a display mode, a default
 * chart view for graph-only mode, and the list of function panels to show.
 * ReadExtendInfromForXmlFile reads the windows element's attributes and builds one FirstPageFrom
 * per child element. It keeps only the visible items and sorts them by Order with OrderComparer.
 * The static properties expose that state, so callers read them after a load; each new load clears
 * and refills the same list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.IO;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 系统首页 扩展配置
    /// </summary>
    public static class SystemFirstPageExtendConfig
    {
        /// <summary>
        /// One list instance for the whole process; FunctionList hands out this object itself, so
        /// anyone holding it sees each reload and can change it.
        /// </summary>
        static List<FirstPageFrom> m_functionList = new List<FirstPageFrom>();
        /// <summary>
        /// A load that finds no file, or fails before reaching these fields, does not reset them;
        /// they keep values from an earlier load or their enum defaults.
        /// </summary>
        static FromShowModel showModel;
        static ChartViewType m_OnlyViewMode;
        /// <summary>
        /// 系统首页模式
        /// </summary>
        public static FromShowModel ShowModel
        {
            get { return SystemFirstPageExtendConfig.showModel; }
        }

        /// <summary>
        /// 只显示图形模式下 走势图的缺省模式
        /// </summary>
        public static ChartViewType OnlyViewMode
        {
            get { return m_OnlyViewMode; }
        }

        /// <summary>
        /// 功能列表
        /// </summary>
        public static List<FirstPageFrom> FunctionList
        {
            get { return m_functionList; }
        }

        /// <summary>
        /// 通过配置文件 得到所有 通过收集信息
        /// </summary>
        /// <param name="fileName"></param>
        public static void ReadExtendInfromForXmlFile(string fileName)
        {
            // Cleared before anything else, so a missing file leaves an empty list. If an
            // exception occurs inside the loop, the items added so far stay in the list unsorted,
            // because the exception skips the Sort.
            m_functionList.Clear();
            if (File.Exists(fileName))
            {
                XmlDocument document = new XmlDocument();
                try
                {
                    document.Load(fileName);
                    int model = (int)FromShowModel.Exchange;
                    showModel = (FromShowModel)model;
                    // The configuration and windows elements must exist. A missing one yields null
                    // here, and the next attribute read throws; the empty catch swallows that and
                    // the load ends.
                    XmlNode itemsNode = document["configuration"]["windows"];
                    // Model is cast to FromShowModel without a range check, so any integer is
                    // accepted; a non-numeric value falls back to ArrangeIcons.
                    if (int.TryParse(itemsNode.Attributes["Model"].Value.ToString(), out model))
                    {
                        showModel = (FromShowModel)model;
                    }
                    else
                    {
                        showModel = FromShowModel.ArrangeIcons;
                    }

                    FirstPageFrom item;
                    int itmp = 0;
                    bool btmp = true;
                    // OnlyViewMode is assigned only when the parse succeeds; otherwise the
                    // previous value stays.
                    if (int.TryParse(itemsNode.Attributes["OnlyViewMode"].Value.ToString(), out itmp))
                    {
                        m_OnlyViewMode = (ChartViewType)itmp;
                    }
                    Point pt;
                    string[] args;
                    // Every child of windows must be an element carrying all of Name, IsVisible,
                    // order, Point, size, CycleType, goodsCode and Exchange, with those exact
                    // cases. A missing attribute makes Attributes[...] null, and the .Value call
                    // then throws, abandoning this node and every later one.
                    foreach (XmlNode xn in itemsNode.ChildNodes)
                    {
                        item = new FirstPageFrom();
                        pt = new Point(0, 0);
                        //功能名称
                        if (int.TryParse(xn.Attributes["Name"].Value.ToString(), out itmp))
                        {
                            item.FunName = (FunctionName)itmp;
                        }
                        else
                        {
                            item.FunName = FunctionName.None;
                        }

                        //是否显示
                        if (bool.TryParse(xn.Attributes["IsVisible"].Value.ToString(), out btmp))
                        {
                            item.IsVisible = btmp;
                        }
                        else
                        {
                            item.IsVisible = false;
                        }

                        //排序
                        itmp = 0;
                        // An order value that does not parse falls back to 4.
                        if (int.TryParse(xn.Attributes["order"].Value.ToString(), out itmp))
                        {
                            item.Order = itmp;
                        }
                        else
                        {
                            item.Order = 4;
                        }

                        //位置
                        if (!string.IsNullOrEmpty(xn.Attributes["Point"].Value.ToString()))
                        {
                            // Point takes the form X*Y, so "120*45" gives (120, 45) and "12*3*9"
                            // gives (12, 3). Without a '*', Split returns one part and the
                            // location stays (0, 0); a half that fails to parse leaves that
                            // coordinate at 0.
                            args = xn.Attributes["Point"].Value.ToString().Split('*');
                            if (args.Length > 1)
                            {
                                itmp = 0;
                                if (int.TryParse(args[0], out itmp))
                                {
                                    pt.X = itmp;
                                }
                                itmp = 0;
                                if (int.TryParse(args[1], out itmp))
                                {
                                    pt.Y = itmp;
                                }
                            }
                        }
                        item.Location = pt;

                        //大小
                        if (!string.IsNullOrEmpty(xn.Attributes["size"].Value.ToString()))
                        {
                            // Uses the same X*Y form as Point: "300*200" sets Width to 300 and
                            // Height to 200, and a part that fails to parse leaves that dimension
                            // at 0.
                            args = xn.Attributes["size"].Value.ToString().Split('*');
                            if (args.Length > 1)
                            {
                                itmp = 0;
                                if (int.TryParse(args[0], out itmp))
                                {
                                    item.Width = itmp;
                                }
                                itmp = 0;
                                if (int.TryParse(args[1], out itmp))
                                {
                                    item.Height = itmp;
                                }
                            }
                        }

                        //默认周期
                        if (!string.IsNullOrEmpty(xn.Attributes["CycleType"].Value.ToString()))
                        {
                            itmp = -1;
                            // If the parse fails, DefaultCycle keeps its initial CycleType.None; a
                            // number that parses is cast without a range check.
                            if (int.TryParse(xn.Attributes["CycleType"].Value.ToString(), out itmp))
                            {
                                item.DefaultCycle = (CycleType)itmp;
                            }
                        }

                        //商品代码
                        if (!string.IsNullOrEmpty(xn.Attributes["goodsCode"].Value.ToString()))
                        {
                            // Empty goodsCode and Exchange values leave those properties null.
                            item.GoodsCode = xn.Attributes["goodsCode"].Value.ToString();
                        }
                        //交易所
                        if (!string.IsNullOrEmpty(xn.Attributes["Exchange"].Value.ToString()))
                        {
                            item.Exchange = xn.Attributes["Exchange"].Value.ToString();
                        }

                        //如果要显示 收集并加序列表
                        if (item.IsVisible)
                        {
                            m_functionList.Add(item);
                        }
                    }
                    // Sorts in ascending Order. List.Sort is not stable, so items with the same
                    // Order, such as several that fell back to 4, may come out in any relative
                    // order.
                    m_functionList.Sort(new OrderComparer());
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// 首页 扩展模式 具体 功能区域列表
    /// </summary>
    public class FirstPageFrom
    {
        /// <summary>
        /// Holds one panel's settings as read from one child element. The reader sets FunName,
        /// IsVisible, Order and Location on every item; size, cycle, goods code and exchange keep
        /// these initial values when their attributes are empty or do not parse.
        /// </summary>
        FunctionName m_FunName;
        bool m_IsVisible = true;
        int m_order;
        Point m_Location;
        int m_Height;
        int m_Width;
        CycleType m_DefaultCycle = CycleType.None;
        string m_goodsCode;
        string m_Exchange;

        /// <summary>
        /// 功能名称
        /// </summary>
        public FunctionName FunName
        {
            get { return m_FunName; }
            set { m_FunName = value; }
        }

        /// <summary>
        /// 是否可视的
        /// </summary>
        public bool IsVisible
        {
            get { return m_IsVisible; }
            set { m_IsVisible = value; }
        }

        /// <summary>
        /// 顺序
        /// </summary>
        public int Order
        {
            get { return m_order; }
            set { m_order = value; }
        }

        /// <summary>
        /// 坐标点
        /// </summary>
        public Point Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        /// <summary>
        /// 默认周期 只是针对 走势图
        /// </summary>
        public CycleType DefaultCycle
        {
            get { return m_DefaultCycle; }
            set { m_DefaultCycle = value; }
        }

        /// <summary>
        /// 商品代码
        /// </summary>
        public string GoodsCode
        {
            get { return m_goodsCode; }
            set { m_goodsCode = value; }
        }

        /// <summary>
        /// 交易所
        /// </summary>
        public string Exchange
        {
            get { return m_Exchange; }
            set { m_Exchange = value; }
        }
    }

    /// <summary>
    /// 顺序比较
    /// </summary>
    class OrderComparer : IComparer<FirstPageFrom>
    {
        #region IComparer<FirstPageFrom> 成员

        /// <summary>
        /// Compares Order only, in ascending order; equal orders return 0, which leaves their
        /// placement to the sort.
        /// </summary>
        public int Compare(FirstPageFrom x, FirstPageFrom y)
        {
            return x.Order.CompareTo(y.Order);
        }

        #endregion
    }
}
