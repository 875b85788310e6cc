/*
 * Holds two process-wide static flags that any code may read or set, with no locking or reset
 * here.
 */
namespace Zalrilia.Apis.CommonControl
{
    public static class ControlParamater
    {
        /// <summary>
        /// 交易详细页是否打开,在打开期间不能再次打开
        /// </summary>
        public static bool TradeDetailOpened { get; set; }
        /// <summary>
        /// 涨跌色变换
        /// </summary>
        public static bool Black2White { get; set; }
    }
}
