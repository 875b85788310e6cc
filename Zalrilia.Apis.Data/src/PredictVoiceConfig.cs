/*
 * Holds the sound choice, an optional custom sound file path and a pop-up flag for alerts, as
 * plain properties.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 预警声音配置
    /// </summary>
    public class PredictVoiceConfig
    {
        private AlarmVoice m_Voice;

        /// <summary>
        /// 声音提示
        /// </summary>
        public AlarmVoice Voice
        {
            get { return m_Voice; }
            set { m_Voice = value; }
        }

        private string m_VoiceFilePath;
        /// <summary>
        /// 自定义声音文件
        /// </summary>
        public string VoiceFilePath
        {
            // The path is kept as text and not checked for existence.
            get { return m_VoiceFilePath; }
            set { m_VoiceFilePath = value; }
        }

        private bool m_isPupForm;
        /// <summary>
        /// 是否弹出窗口
        /// </summary>
        public bool IsPupForm
        {
            // Independent of the sound choice; defaults to false.
            get { return m_isPupForm; }
            set { m_isPupForm = value; }
        }
    }
}
