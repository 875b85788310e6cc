/*
 * Settings for market radar alerts. Each alert is an on/off flag, most paired with a threshold
 * held as a string, together with sound, dialog and goods settings. Nothing here validates or
 * converts the values; every property just stores what it is given.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 行情雷达配置
    /// </summary>
    public class MarketRadaConfig
    {
        private bool m_priceNewTop;
        private bool m_priceNewDown;
        private bool m_upCriticalRate;
        /// <summary>
        /// Thresholds are kept as raw strings, so an empty, null or non-numeric value is accepted
        /// and stays unparsed here.
        /// </summary>
        private string m_upCriticalRateValue;
        private bool m_downCriticalRate;
        private string m_DownCriticalRateValue;
        private bool m_singularityRise;
        private string m_singularityRiseValue;
        private bool m_singularityDown;
        private string m_singularityDownValue;
        private bool m_bigQuantumlimit;
        private string m_bigQuantumlimitValue;
        private bool m_bigBargainOn;
        private bool m_overLimit;
        private string m_flux;
        /// <summary>
        /// Sound choice and custom file path are independent; setting the path does not change
        /// AlarmVoiceSet.
        /// </summary>
        private AlarmVoice m_alarmVoiceSet;
        private string m_customVoicePath;
        private bool m_PopDialogBox;
        /// <summary>
        /// Stays null until assigned, unlike the flags, which default to false.
        /// </summary>
        private RadaGoodsConfig m_radaGoodSet;

        /// <summary>
        /// 创新高
        /// </summary>
        public bool PriceNewTop
        {
            // Like every flag here, false until set.
            get { return m_priceNewTop; }
            set { m_priceNewTop = value; }
        }
        /// <summary>
        /// 创新低
        /// </summary>
        public bool PriceNewDown
        {
            get { return m_priceNewDown; }
            set { m_priceNewDown = value; }
        }
        /// <summary>
        /// 最高价超过振幅
        /// </summary>
        public bool UpCriticalRate
        {
            get { return m_upCriticalRate; }
            set { m_upCriticalRate = value; }
        }
        /// <summary>
        /// 最高价超过振幅条件
        /// </summary>
        public string UpCriticalRateValue
        {
            // Used together with UpCriticalRate; the flag and its value are separate properties
            // with no link between them.
            get { return m_upCriticalRateValue; }
            set { m_upCriticalRateValue = value; }
        }
        /// <summary>
        /// 最低价超过振幅
        /// </summary>
        public bool DownCriticalRate
        {
            get { return m_downCriticalRate; }
            set { m_downCriticalRate = value; }
        }
        /// <summary>
        /// 最低价超过振幅条件
        /// </summary>
        public string DownCriticalRateValue
        {
            // Read from m_DownCriticalRateValue and stored as text, like the other thresholds.
            get { return m_DownCriticalRateValue; }
            set { m_DownCriticalRateValue = value; }
        }
        /// <summary>
        /// 急速上涨
        /// </summary>
        public bool SingularityRise
        {
            get { return m_singularityRise; }
            set { m_singularityRise = value; }
        }
        /// <summary>
        /// 急速上涨条件
        /// </summary>
        public string SingularityRiseValue
        {
            // A free-form string; no unit or number format is applied.
            get { return m_singularityRiseValue; }
            set { m_singularityRiseValue = value; }
        }
        /// <summary>
        /// 急速下跌
        /// </summary>
        public bool SingularityDown
        {
            get { return m_singularityDown; }
            set { m_singularityDown = value; }
        }
        /// <summary>
        /// 急速下跌条件
        /// </summary>
        public string SingularityDownValue
        {
            get { return m_singularityDownValue; }
            set { m_singularityDownValue = value; }
        }
        /// <summary>
        /// 当前成交量超过均量
        /// </summary>
        public bool BigQuantumlimit
        {
            get { return m_bigQuantumlimit; }
            set { m_bigQuantumlimit = value; }
        }
        /// <summary>
        /// 成交量超过均量倍数
        /// </summary>
        public string BigQuantumlimitValue
        {
            // A multiple stored as text; converting it is left to whoever reads it.
            get { return m_bigQuantumlimitValue; }
            set { m_bigQuantumlimitValue = value; }
        }
        /// <summary>
        /// 大单成交
        /// </summary>
        public bool BigBargainOn
        {
            get { return m_bigBargainOn; }
            set { m_bigBargainOn = value; }
        }
        /// <summary>
        /// 价格超过涨跌停板
        /// </summary>
        public bool OverLimit
        {
            // A plain flag with no matching threshold property.
            get { return m_overLimit; }
            set { m_overLimit = value; }
        }
        /// <summary>
        /// 价格波动PipsValue
        /// </summary>
        public string Flux
        {
            // Stored as text with no threshold flag of its own.
            get { return m_flux; }
            set { m_flux = value; }
        }
        /// <summary>
        /// 声音提示
        /// </summary>
        public AlarmVoice AlarmVoiceSet
        {
            get { return m_alarmVoiceSet; }
            set { m_alarmVoiceSet = value; }
        }
        /// <summary>
        /// 自定义声音文件
        /// </summary>
        public string CustomVoicePath
        {
            // The path is not checked for existence or format.
            get { return m_customVoicePath; }
            set { m_customVoicePath = value; }
        }
        /// <summary>
        /// 弹出对话框提示
        /// </summary>
        public bool PopDialogBox
        {
            // Independent of the sound settings; both kinds of notice can be on at once.
            get { return m_PopDialogBox; }
            set { m_PopDialogBox = value; }
        }
        /// <summary>
        /// 行情雷达商品配置
        /// </summary>
        public RadaGoodsConfig RadaGoodSet
        {
            get { return m_radaGoodSet; }
            set { m_radaGoodSet = value; }
        }


    }
}
