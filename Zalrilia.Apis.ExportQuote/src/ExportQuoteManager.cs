/*
 * Connects a chart's export request to a modal export dialog, and provides factory methods that
 * each create an ExportQuoteFrom and fill it through one of its binding calls. Init subscribes a
 * handler to QuoteChartManager.OpenExportData. The handler skips requests that lack date bytes or
 * goods, builds the form through OpenChartExportData, shows it over the event's owner and disposes
 * it. The other factory methods return the form, and the caller shows and disposes it.
 * ExprotDataStruct copies raw bytes into one-byte-packed sequential structs: history K-line
 * records, a record header and tick records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.ExportQuote
{
    public static class ExportQuoteManager
    {
        /// <summary>
        /// 初始化图表数据窗口
        /// </summary>
        public static void Init()
        {
            // Each call adds another subscription, so calling Init twice would open the dialog
            // twice for one request. Call it once at startup.
            QuoteChartManager.OpenExportData += new EventHandler<ExportDataArgs>(QuoteChartManager_OpenExportData);
        }

        private static void QuoteChartManager_OpenExportData(object sender, ExportDataArgs e)
        {
            // If either the byte data or the goods is missing, the request is dropped silently and
            // no dialog appears.
            if (e.ArryDate == null || e.QuoteGood == null)
            {
                return;
            }

            // The cycle, export type, goods and bytes from the event are passed through unchanged.
            ExportQuoteFrom frm = OpenChartExportData(e.Cyc, e.ExportType, e.QuoteGood, e.ArryDate);
            frm.ShowInTaskbar = false;
            // ShowDialog blocks until the user closes the form, so the Dispose below runs only
            // after that.
            frm.ShowDialog(e.Owern);
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it has to
            // be released here.
            frm.Dispose();
        }

        /// <summary>
        /// 打开导出数据窗口
        /// </summary>
        /// <returns></returns>
        public static ExportQuoteFrom OpenExportData()
        {
            // Unlike the other factory methods, this returns a form with nothing bound to it.
            ExportQuoteFrom frm = new ExportQuoteFrom();

            return frm;
        }
        /// <summary>
        /// 导出图表数据
        /// </summary>
        /// <param name="cyc">要导出的周期</param>
        /// <param name="etype">导出的行情类型</param>
        /// <param name="goods">行情商品</param>
        /// <param name="arryDate">闭市后行情成交分钟数据</param>
        /// <returns></returns>
        public static ExportQuoteFrom OpenChartExportData(CycleType cyc, ExportType etype, QuoteGoods goods, byte[] arryDate)
        {
            ExportQuoteFrom frm = new ExportQuoteFrom();
            // Runs before BindChartData because that call is given no data of its own and can only
            // use what the form already holds.
            frm.InitChartExport(goods, cyc, etype, arryDate);
            frm.BindChartData();

            return frm;
        }

        /// <summary>
        /// 打开每个商品的成交明细
        /// </summary>
        /// <param name="changeDetail">成交明细集合</param>
        /// <param name="goods">商品代码</param>
        /// <returns></returns>
        public static ExportQuoteFrom OpenGoodsChangeDetail(IList<GoodsChangeDetail> changeDetail, QuoteGoods goods)
        {
            ExportQuoteFrom frm = new ExportQuoteFrom();
            frm.BindDateChangeDetail(changeDetail, goods);

            return frm;
        }

        /// <summary>
        /// 打开每个商品的量比数据
        /// </summary>
        /// <param name="changeDetail">量比明细</param>
        /// <param name="goods">商品代码</param>
        /// <returns></returns>
        public static ExportQuoteFrom OpenPriceVolum(PriceVolumeRate changeDetail, QuoteGoods goods)
        {
            ExportQuoteFrom frm = new ExportQuoteFrom();
            frm.BindDataPriceVolum(changeDetail, goods);

            return frm;
        }

        /// <summary>
        /// 用户行情list界面
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="Column"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static ExportQuoteFrom OpenQuoteListExport(GoodsKeyedCollection dataSource, GridColumnCollection Column, string text)
        {
            ExportQuoteFrom frm = new ExportQuoteFrom();
            frm.QuoteListDataBind(dataSource, Column, text);

            return frm;
        }
    }

    /// <summary>
    /// 行情数据结构处理
    /// </summary>
    public static class ExprotDataStruct
    {
        /// <summary>
        ///  二进制数据转结构体
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object BytesToStruct(byte[] bytes, Type type)
        {
            //得到结构体的大小
            int size = System.Runtime.InteropServices.Marshal.SizeOf(type);
            //byte数组长度小于结构体的大小
            if (size > bytes.Length)
            {
                //返回空
                return null;
            }
            //分配结构体大小的内存空间
            IntPtr structPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            //将byte数组拷到分配好的内存空间
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体
            object obj = System.Runtime.InteropServices.Marshal.PtrToStructure(structPtr, type);
            //释放内存空间
            System.Runtime.InteropServices.Marshal.FreeHGlobal(structPtr);
            //返回结构体
            return obj;
        }

        /// <summary>
        /// 历史行情K线数据结构
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct HisQuoteRep
        {
            /// <summary>
            /// With Pack = 1, five ints and two doubles take 20 + 16 = 36 bytes, and BytesToStruct
            /// returns null for shorter input.
            /// </summary>
            public int lDataTime;
            public int lOpen;
            public int lHigh;
            public int lLow;
            public int lClose;
            public double dVolume;
            public double dCash;
        }
        /// <summary>
        /// 行情数据头部
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct HisQuoteRepHead
        {
            /// <summary>
            /// ByValTStr with this size reserves 7 bytes for the code, and one of them holds the
            /// terminator, so at most 6 characters come back.
            /// </summary>
            public const int GOODSCODELEN = 7;

            /// <summary>
            /// With the default ANSI marshaling each char field takes one byte, so the header is 1
            /// + 1 + 7 + 1 = 10 bytes.
            /// </summary>
            public char		chType;					//行情数据类型：'i'代表分析图数据,'t'代表分时图数据
	        public char		chExchangeId;			//交易所编号
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=GOODSCODELEN)]
	        public string   strGoodsCode;			//商品代码
	        public char     nDecPoint;				//小数点
        }

        /// <summary>
        /// 历史行情成交明细
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct HisQuoteTikRep
        {
            /// <summary>
            /// Two ints with no padding make each tick record 8 bytes.
            /// </summary>
            public int lDataTime;
            public int lLast;
        }
    }
}
