/*
 * Reads two on/off switches from an XML file when constructed: the Enabled attribute of
 * configuration/Root and the RequestEnabled attribute of Root's OpenCloseTime child. Each switch
 * starts true and changes only when its node exists and its attribute parses as a Boolean. A
 * missing file leaves both true, and any exception while reading the elements is swallowed,
 * keeping whatever was set so far.
 */
using System;
using System.IO;
using System.Xml;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 交易所
    /// </summary>
    public sealed class Market
    {
        /// <summary>
        /// 获取分区是否有效
        /// </summary>
        public bool RootEnabled
        {
            get { return this._rootEnabled; }
        }

        /// <summary>
        /// 获取'市场'=>'开闭市时间'='告诉客户端音视频大小请求开关'
        /// </summary>
        public bool OpenCloseTimeRequestEnable
        {
            get { return this._openCloseTimeRequestEnable; }
        }

        private bool _rootEnabled = true;
        private bool _openCloseTimeRequestEnable = true;

        public Market(string fileName)
        {
            _rootEnabled = true;
            _openCloseTimeRequestEnable = true;

            LoadMarketFormFile(fileName);
        }

        private void LoadMarketFormFile(string fileName)
        {
            if (File.Exists(fileName) == true)
            {
                XmlDocument doc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external DTDs or entities the
                // file refers to.
                doc.XmlResolver = null;
                // Load runs outside the try, so malformed XML or an unreadable file throws out of
                // the constructor.
                doc.Load(fileName);

                try
                {
                    XmlElement xmlConfig = doc["configuration"];
                    if (xmlConfig != null)
                    {
                        System.Xml.XmlNode xmlRootNode = xmlConfig["Root"];
                        Boolean enable = false;

                        // TryParse accepts "True" or "false" in any letter case; a value such as
                        // "1" or "no" fails and leaves the field at true.
                        if ((xmlRootNode != null)
                            && (xmlRootNode.Attributes != null)
                            && (Boolean.TryParse(xmlRootNode.Attributes["Enabled"].Value.ToString(), out enable) == true))
                        {
                            this._rootEnabled = enable;
                        }

                        enable = false;

                        // OpenCloseTime is looked up only as the first child element of that name
                        // directly under Root.
                        System.Xml.XmlNode xmlOpenCloseTimeRequestNode =
                            ((xmlConfig["Root"] != null) ? xmlConfig["Root"]["OpenCloseTime"] : null);

                        if ((xmlOpenCloseTimeRequestNode != null)
                            && (xmlOpenCloseTimeRequestNode.Attributes != null)
                            && (Boolean.TryParse(xmlOpenCloseTimeRequestNode.Attributes["RequestEnabled"].Value.ToString(), out enable) == true))
                        {
                            this._openCloseTimeRequestEnable = enable;
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
