using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using Zalrilia.Apis.Data;
using DevExpress.XtraEditors.Repository;

namespace Zalrilia.Apis.QuoteDataOperate
{
    public partial class QuoteDataDistillFrom : System.Windows.Forms.Form
    {
        /// <summary>
        /// Kept as a comma-separated string rather than a number, so parsing it depends on callers
        /// that split on commas and allow empty fields.
        /// </summary>
        static string CoinUnitID = "75,,";
    }

    /// <summary>
    /// Holds only the exchange, code and name of a stock; nothing here checks them, so any field
    /// may be null.
    /// </summary>
    internal class StockSimpleInfo
    {
        /// <summary>
        /// 交易所
        /// </summary>
        internal string Exchange;
        /// <summary>
        /// 股票编码
        /// </summary>
        internal string StockCode;
        /// <summary>
        /// 股票名称
        /// </summary>
        internal string StockName;
    }
    /// <summary>
    /// 数据提炼的源数据内容
    /// </summary>
    internal class SourceContent
    {
        /// <summary>
        /// 日期聚合数据源
        /// </summary>
        internal DataTable dtSourceTable;
        /// <summary>
        /// 指标聚合数据源
        /// </summary>
        internal DataTable dtStatTable;
        /// <summary>
        /// 列头变化后的因子数据源
        /// </summary>
        internal DataTable dtSelectedFactors;
        /// <summary>
        /// 选择的视图
        /// </summary>
        internal List<ViewSchema> lstSchema;
        /// <summary>
        /// 提取数据的数据源的名称
        /// </summary>
        internal List<string> lstSheetValues;
    }
}
