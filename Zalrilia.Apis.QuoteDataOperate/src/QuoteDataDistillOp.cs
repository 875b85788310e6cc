/*
 * Declares internal enumerations: the kind of data source to distill, the aggregation applied to
 * each data element, the kind of response at each step, and factor control identifiers; no member
 * gets an explicit number, so values follow position.
 */
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using Zalrilia.Apis.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 功能注释    选择不同种类的数据源
    /// </summary>
    internal enum DataDistillType
    {
        /// <summary>
        /// None comes first, so it is 0, the value an unset field holds.
        /// </summary>
        None,
        Domestic,
        HKStock,
    }

    //各数据元计数方式    
    internal enum CountType
    {
        /// <summary>
        /// Inserting or reordering members shifts later values; ZH is 0, ZTFC is 10.
        /// </summary>
        ZH,    //总和
        JS,    //计数
        SSPJ, //算术平均
        ZWS,  //中位数
        JQPJ, //加权平均
        ZD,   //最大
        ZX,   //最小
        BZC,  //标准差
        ZTBZC,  //总体标准差
        FC,   //方差
        ZTFC,  //总体方差
    }

    internal enum ResponseType
    {
        None,
        IndexContent,  //第一步返回的字典内容
        FactorList,    //第二步返回子表factorlist的数据
        FactorUnit,    //第二步发送给后台的数据
        DataDistllCateoy,  //第二步的数据提大的类别
        DataDistllContent,  //数据提炼的结果，公式提炼
    }

    internal enum FactorControls
    {
        /// <summary>
        /// NULL is 0, the default for an unset field.
        /// </summary>
        NULL,
        QNNB,
        ZXNB,
        JNZB,
        QNZB,
        JNYJ,
        QNYJ,
        JNSJ,
        QNSJ,
        ZXZG,
        ZJ5N,
        YCND,
        NZJDB,
        HBDW,
        ZX,
        XZRQ,
        GDLX,
        JJLX,
        ZJYGY,
        ZJSGY,
        ZJLGY,
        ZJYN,
        WLYGY,
        WLSGY,
        WLLGY,
        WLYN,
        XZSJD,
        SYJYR,
        YZQ,
        YYQ,
        SGYQ,
        LGYQ,
        YNQ,
        SSSR,
        XZSJ,
        PXLB
    }
}
