/*
 * Holds shared separator characters and format strings, keeps one instance each of a formatting
 * object and two comparers behind static read-only properties, and turns fixed-width digit strings
 * into DateTime values. The parsing methods read two- or four-digit fields at fixed offsets, fall
 * back to a default for any field that is missing or not numeric, and then build the DateTime in
 * one step. RateToString formats a decimal either as a percentage or as plain two-decimal text in
 * the current thread culture.
 */
using System;
using System.Collections.Generic;
namespace Zalrilia.Apis.Data{
	/// <summary>
	/// 格式化帮助类
	/// </summary>
	public static class FormatHelper{
		/// <summary>
		/// 一级分隔符：逗号
		/// </summary>
		public const char Level1SplitChar = ',';

		/// <summary>
		/// 二级分隔符：下划线
		/// </summary>
		public const char Level2SplitChar = '_';

		/// <summary>
		/// 三级分隔符：冒号
		/// </summary>
		public const char Level3SplitChar = ':';

        /// <summary>
        /// 日期格式：yyyy/MM/dd 方便字符串转换为DateTime
        /// </summary>
        public const string DateFormat = @"yyyy/MM/dd";

		/// <summary>
		/// 日期格式：yyyyMMdd 方便字符串转换为DateTime
		/// </summary>
		public const string DateFormat2 = @"yyyyMMdd";

		/// <summary>
		/// 日期格式：MM/dd
		/// </summary>
		public const string DateFormat3 = @"MM/dd";

		/// <summary>
		/// 时间格式：HH:mm:ss
		/// </summary>
		public const string TimeFormat = @"HH:mm:ss";

		/// <summary>
		/// 时间格式：HHmm
		/// </summary>
		public const string TimeFormat2 = @"HHmm";

		/// <summary>
		/// 时间格式：HH:mm
		/// </summary>
		public const string TimeFormat3 = @"HH:mm";

        /// <summary>
        /// 时间格式：yyyy-MM-dd HH:mm:ss 方便字符串转换为DateTime
        /// </summary>
        public const string DateTimeFormat = @"yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 时间格式：yyyy-MM-dd HH:mm:ss.fff 方便字符串转换为DateTime
        /// </summary>
        public const string DateTimeFormat2 = @"yyyy-MM-dd HH:mm:ss.fff";

		/// <summary>
		/// 时间格式：yyyyMMddHHmmss QD1文件夹写数据
		/// </summary>
		public const string DateTimeFormat3 = @"yyyyMMddHHmmss";

		/// <summary>
		/// 数字格式：f0 方便字符串转换为DoubleLong或UInt32
		/// </summary>
		public const string NumberFormat2 = @"f0";

        /// <summary>
        /// 数字格式：f2 方便字符串转换为Decimal
        /// </summary>
        public const string NumberFormat = @"f2";

		/// <summary>
		/// 数字格式：f{0}
		/// </summary>
		public const string NumberDecimalFormat = @"f{0}";

        /// <summary>
        /// 数字格式：0.000E+00（指数格式）
        /// </summary>
        public const string NumberNotationFormat = @"0.000E+00";
        /// <summary>
        /// 缓存价格
        /// </summary>
        private static VolumeFormatInfo volumeFormatInfo = new VolumeFormatInfo();

        /// <summary>
        /// 价格排序
        /// </summary>
        private static DecimalSortDescComparer decimalDescComparer = new DecimalSortDescComparer();

        /// <summary>
        /// 忽略大小写的字符串比较接口
        /// </summary>
        private static OrdinalIgnoreCaseStringEqualityComparer stringEqualityComparer = new OrdinalIgnoreCaseStringEqualityComparer();

        /// <summary>
        /// 价格格式化接口
        /// </summary>
        public static VolumeFormatInfo VolumeFormatInfo{
            // The three static fields are created once when the type is first used, so every
            // caller of these properties gets the same shared instance.
            get { return volumeFormatInfo; }
        }

        /// <summary>
        /// 价格排序
        /// </summary>
        public static DecimalSortDescComparer DecimalDescComparer{
            get { return decimalDescComparer; }
        }

        /// <summary>
        /// 忽略大小写的字符串比较接口
        /// </summary>
        public static OrdinalIgnoreCaseStringEqualityComparer StringEqualityComparer{
            get { return stringEqualityComparer; }
        }
        /// <summary>
        /// HHmmss字符串转时间,要求必须要有此格式,如6位数不能用date.tostring("HHmmss")得到
        /// </summary>
        /// <param name="time">HHmmss字符串</param>
        /// <param name="useNow">标记是否使用当前年月日</param>
        /// <returns>时间</returns>
        public static DateTime DateTimeFromTimeString(string time, bool useNow){
            // The date part is DateTime.MinValue's date unless useNow picks today's local date;
            // only hour, minute and second come from the string.
            DateTime date = DateTime.MinValue;
            if (useNow){
                date = DateTime.Now.Date;
            }
            int hour = 0;
            int minute = 0;
            int second = 0;
            // A field is read only when all of its characters are present: "0930" gives 09:30:00,
            // "093" gives 09:00:00, and a string shorter than two characters gives midnight. time
            // must not be null.
            if (time.Length >= 2 && !int.TryParse(time.Substring(0, 2), out hour)){
                hour = 0;
            }
            if (time.Length >= 4 && !int.TryParse(time.Substring(2, 2), out minute)){
                minute = 0;
            }
            if (time.Length >= 6 && !int.TryParse(time.Substring(4, 2), out second)){
                second = 0;
            }
            // There is no catch here, so a parsed value out of range, such as hour 25 from "2500",
            // makes this constructor throw ArgumentOutOfRangeException.
            date = new DateTime(date.Year, date.Month, date.Day, hour, minute, second);
            return date;
        }
        /// <summary>
        /// HHmmss字符串转时间
        /// </summary>
        /// <param name="time">HHmmss字符串</param>
        /// <param name="dateTime">日期时间</param>
        /// <returns>时间</returns>
        public static DateTime DateTimeFromTimeString(string time, DateTime dateTime){
            // Same field rules as the overload above, but the date comes from dateTime; its time
            // of day is replaced, and the result's Kind is Unspecified because it is rebuilt from
            // components.
            DateTime date = dateTime;
            int hour = 0;
            int minute = 0;
            int second = 0;
            if (time.Length >= 2 && !int.TryParse(time.Substring(0, 2), out hour)){
                hour = 0;
            }
            if (time.Length >= 4 && !int.TryParse(time.Substring(2, 2), out minute)){
                minute = 0;
            }
            if (time.Length >= 6 && !int.TryParse(time.Substring(4, 2), out second)){
                second = 0;
            }
            date = new DateTime(date.Year, date.Month, date.Day, hour, minute, second);
            return date;
        }

        /// <summary>
        /// yyyyMMddHHmmss字符串转时间
        /// </summary>
        /// <param name="dateTime">yyyyMMddHHmmss字符串</param>
        public static DateTime DateTimeFromString(string dateTime){
            // Year, month and day default to DateTime.MinValue's components and the time to
            // midnight, so an 8-character input fills only the date and leaves 00:00:00.
            DateTime dt = DateTime.MinValue;
            int year = dt.Year;
            int month = dt.Month;
            int day = dt.Day;
            int hour = 0;
            int minute = 0;
            int second = 0;

            // TryParse sets its out argument to 0 on failure, so each branch restores the field's
            // default; without that, a non-numeric year would become 0 and the constructor below
            // would throw.
            if (dateTime.Length >= 4 && !int.TryParse(dateTime.Substring(0, 4), out year)){ //年
                year = dt.Year;
            }
            if (dateTime.Length >= 6 && !int.TryParse(dateTime.Substring(4, 2), out month)){//月
                month = dt.Month;
            }
            if (dateTime.Length >= 8 && !int.TryParse(dateTime.Substring(6, 2), out day)){//日
                day = dt.Day;
            }
            if (dateTime.Length >= 10 && !int.TryParse(dateTime.Substring(8, 2), out hour)){//时
                hour = 0;
            }
            if (dateTime.Length >= 12 && !int.TryParse(dateTime.Substring(10, 2), out minute)){//分
                minute = 0;
            }
            if (dateTime.Length >= 14 && !int.TryParse(dateTime.Substring(12, 2), out second)){//秒
                second = 0;
            }
            //转换有异常就返回最小时间
            try{
                // Month 13, hour 24 or a day past the month's end all throw here.
                dt = new DateTime(year, month, day, hour, minute, second);
            }catch{
            }
            return dt;
        }


        /// <summary>
        /// 表示百分比的数据，比如change，percent,spread
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        public static string RateToString(decimal rate , bool percentPlus){
            if (percentPlus){
                // p2 multiplies by 100, so the rate is divided first: 12.5 becomes 0.125 and
                // prints as 12.50 with the culture's percent sign. Without the flag, #0.00 prints
                // 12.50, and 0.5 prints 0.50 because the digit before the point is mandatory.
                return (rate / 100).ToString("p2", System.Threading.Thread.CurrentThread.CurrentCulture);
            }else{
                return rate.ToString("#0.00", System.Threading.Thread.CurrentThread.CurrentCulture);
            }
        }

        /// <summary>
        /// 百分比格式:#0.00
        /// </summary>
        public const string PercentFormat2 = @"#0.00";

		/// <summary>
		/// 百分比格式:p2
		/// </summary>
		public const string PercentFormat = @"p2";

		/// <summary>
		/// 百分比格式:p3
		/// </summary>
		public const string PercentFormat3 = @"p3";
    }




    /// <summary>
    /// 忽略大小写的strin比较
    /// </summary>
    public class OrdinalIgnoreCaseStringEqualityComparer : IEqualityComparer<string>{
        #region IEqualityComparer<string> 成员

        /// <summary>
        /// 字符串比较
        /// </summary>
        /// <param name="x">第一个字符串</param>
        /// <param name="y">第二个字符串</param>
        /// <returns>比较结果</returns>
        public bool Equals(string x, string y){
            // Two nulls count as equal; null never equals a non-null string.
            return string.Equals(x, y, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 取得对象的Hash值
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>Hash值</returns>
        public int GetHashCode(string obj){
            // Strings differing only in letter case, such as "abc" and "ABC", hash alike; a null
            // argument throws NullReferenceException.
            return obj.ToUpperInvariant().GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// decimal类型比较
    /// </summary>
    public class DecimalSortDescComparer : IComparer<decimal>{
        #region IComparer<decimal> 成员

        /// <summary>
        /// 比较大小
        /// </summary>
        /// <param name="x">第一个对象</param>
        /// <param name="y">第二个对象</param>
        /// <returns>比较结果</returns>
        public int Compare(decimal x, decimal y){
            // Arguments are swapped to reverse the natural order: Compare(1, 2) is positive, so
            // sorting puts 2 before 1. 1.0 and 1.00 compare as 0.
            return y.CompareTo(x);
        }

        #endregion
    }
}
