/*
 * Static holder for run-time settings shared by the client: the loaded Nominal scheme and server
 * list, web roots and licence flags from the login reply, a server clock and a screen scale
 * factor. Setters only store values, except two. ServerTimeNow keeps only a clock offset, and
 * ScaleUI measures the screen once on first read.
 */
using System;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 程序运行参数：启动时载入的方案（Nominal）与服务地址列表，以及登录应答带回的服务器时间、网址和许可信息
    /// </summary>
    public static class ApplicationParamater
    {
        /// <summary>
        /// Server time minus local time; it is zero until ServerTimeNow is first set, so until then
        /// reads return local time.
        /// </summary>
        static TimeSpan m_ServerTimeOffset = TimeSpan.Zero;
        static PointF? m_ScaleUI;

        /// <summary>
        /// 服务器当前时间。赋值时记下服务器与本机时钟之差，此后按本机时钟推算。
        /// </summary>
        public static DateTime ServerTimeNow
        {
            get { return DateTime.Now + m_ServerTimeOffset; }
            // Example: assigning 10:00:05 while the local clock reads 10:00:00 stores +5 s, so at
            // local 10:30:00 the getter returns 10:30:05. Changing the local clock afterwards
            // shifts the result as well.
            set { m_ServerTimeOffset = value - DateTime.Now; }
        }

        /// <summary>
        /// 行情数据里时间的基准（秒数自此起算）：1970-01-01 08:00
        /// </summary>
        public static DateTime BasicDateTime
        {
            // Returns a new value with unspecified Kind on each call; adding 3600 seconds gives
            // one hour past the base.
            get { return new DateTime(1970, 1, 1, 8, 0, 0); }
        }

        /// <summary>
        /// 方案设置（Config\Nominal.config）；启动时载入前为空方案（各项取默认值）
        /// </summary>
        public static Nominal NominalInfo { get; set; } = new Nominal();

        /// <summary>
        /// 服务地址列表；启动时载入前为空列表
        /// </summary>
        public static ServerList ServerList { get; set; } = new ServerList();

        /// <summary>
        /// 资讯网站根地址
        /// </summary>
        public static Uri InformationRoot { get; set; }

        /// <summary>
        /// 我的资讯网站根地址
        /// </summary>
        public static Uri MyInfromationRoot { get; set; }

        /// <summary>
        /// 新闻网站根地址
        /// </summary>
        public static Uri NewsAddressRoot { get; set; }

        /// <summary>
        /// 修改密码服务的根地址（以 / 结尾）
        /// </summary>
        public static Uri PassWordService { get; set; }

        /// <summary>
        /// 多人共用许可：不允许修改密码
        /// </summary>
        public static bool IsMultiLisence { get; set; }

        /// <summary>
        /// 可交易商品，逗号分隔
        /// </summary>
        public static string TradeGoodsString { get; set; }

        /// <summary>
        /// 界面缩放比例（屏幕 DPI / 96）
        /// </summary>
        public static PointF ScaleUI
        {
            get
            {
                // The scale is measured on first read and then cached; a value assigned through
                // the setter replaces it permanently.
                if (!m_ScaleUI.HasValue)
                {
                    PointF scale = new PointF(1f, 1f);
                    try
                    {
                        // A Graphics for window handle zero, the desktop, reports the screen DPI.
                        using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                        {
                            // Example: 144 DPI on both axes gives 1.5, 1.5; a zero reading keeps
                            // 1, 1.
                            if (g.DpiX > 0 && g.DpiY > 0) scale = new PointF(g.DpiX / 96f, g.DpiY / 96f);
                        }
                    }
                    catch (Exception) { }
                    // Any failure leaves the default 1, 1, which is cached just like a real
                    // reading.
                    m_ScaleUI = scale;
                }
                return m_ScaleUI.Value;
            }
            set { m_ScaleUI = value; }
        }
    }
}
