/*
 * Reads a server address list and proxy settings from an XML configuration file into a collection
 * of ServerInfo, and writes them back to the same file. Load builds the XmlDocument and records
 * the file name, and Save reuses both, so Save depends on a prior Load. Save rebuilds the children
 * of the Servers element from the collection and updates attributes on the existing Servers and
 * Proxy elements. The selected server is matched and stored as "address:port" text.
 * ProxyServerInfo holds a proxy mode and, for user-defined mode, protocol, address, port and
 * credentials.
 */
using System;
using System.Linq;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl {  
    /// <summary>
    /// 服务地址列表目录
    /// </summary>
    public class ServerList : System.Collections.ObjectModel.Collection<ServerInfo> {
        /// <summary>
        /// The DOM from Load is kept so that Save edits it in place, and content outside the
        /// Servers children and the Proxy attributes is written back unchanged.
        /// </summary>
        private System.Xml.XmlDocument document;
        private string m_FileName;
        private ServerInfo m_Selected;
        private bool m_AutoSelect;
        private ProxyServerInfo m_Proxy;

        /// <summary>
        /// 获取或设置选中的服务地址
        /// </summary>
        public ServerInfo Selected {
            get { return m_Selected; }
            set { m_Selected = value; }
        }


        /// <summary>
        /// 获取或设置自动选择可用服务地址
        /// </summary>
        public bool AutoSelect {
            get { return m_AutoSelect; }
            set { m_AutoSelect = value; }
        }

        /// <summary>
        /// 获取或设置代理服务器信息
        /// </summary>
        public ProxyServerInfo Proxy {
            get { return m_Proxy; }
            set { m_Proxy = value; }
        }

        /// <summary>
        /// Clears the collection first so repeated loads do not duplicate entries. Any missing
        /// element or attribute makes an indexer return null, and the following .Value or indexer
        /// access then throws.
        /// </summary>
        internal void Load(string fileName) {
            Clear();
            document = new System.Xml.XmlDocument();
            document.Load(fileName);
            System.Xml.XmlNode node = document["configuration"]["Servers"];
            string selected = node.Attributes["Selected"].Value;
            string auto = node.Attributes["AutoSelect"].Value;
            // On a failed parse, TryParse sets m_AutoSelect to false.
            bool.TryParse(auto, out m_AutoSelect);

            string address;
            short port;
            string name;
            int level;
            ServerInfo info;
            string key;
            foreach (System.Xml.XmlNode n in node.ChildNodes) {
                address = n.Attributes["Address"].Value;
                // short.TryParse sets port to 0 when parsing fails, so this 80 does not survive.
                // For example, Port="abc" or Port="70000" both give 0.
                port = 80;
                short.TryParse(n.Attributes["Port"].Value, out port);//设置端口
                name = n.Attributes["Name"].Value;//名称
                level = 0;
                int.TryParse(n.Attributes["Level"].Value, out level);

                info = new ServerInfo(address, port, (ServerLevel)level);
                info.Name = name;
                // The element name carries AllowDelete. Custom entries can be deleted, and any
                // other element name cannot. Save writes the flag back the same way.
                if (n.Name == "Custom") {
                    info.AllowDelete = true;
                }
                else {
                    info.AllowDelete = false;
                }
                this.Add(info);
                key = address + ":" + port;
                if (string.Equals(key, selected, StringComparison.OrdinalIgnoreCase)) {
                    m_Selected = info;
                }
            }
            System.Xml.XmlNode p = document["configuration"]["Proxy"];
            int iMode=0;
            // A failed parse leaves 0. Any mode other than UseIE or UserDefine falls to the
            // default branch and sets the proxy to null.
            int.TryParse(p.Attributes["UseMode"].Value,out iMode);
            ProxyUseMode mode = (ProxyUseMode)iMode;

            switch (mode) {
                case ProxyUseMode.UseIE:
                    m_Proxy = new ProxyServerInfo(true);
                    break;
                case ProxyUseMode.UserDefine:
                    int iProto = 0;
                    if (!int.TryParse(p.Attributes["Protocol"].Value, out iProto))
                    {
                        iProto = 0;
                    }
                    string proxyAddress = p.Attributes["Address"].Value;
                    short proxyPort = 80;
                    // Unlike the server port above, a failed parse here explicitly restores 80.
                    if (!short.TryParse(p.Attributes["Port"].Value,out proxyPort))
                    {
                        proxyPort = 80;
                    }
                    string user = p.Attributes["User"].Value;
                    string pwd = p.Attributes["Password"].Value;
                    m_Proxy = new ProxyServerInfo((ProxyProtocol)iProto, proxyAddress, proxyPort, user, pwd);
                    break;
                default:
                    m_Proxy = null;
                    break;
            }
            // The file name is stored only after all parsing has succeeded.
            m_FileName = fileName;
        }

        /// <summary>
        /// Writes the in-memory state into the DOM that Load built, then saves it to the file that
        /// Load read.
        /// </summary>
        internal void Save() {
            System.Xml.XmlNode node = document["configuration"]["Servers"];
            // With no selection, the previous Selected attribute is left as it was.
            if (m_Selected != null) {
                node.Attributes["Selected"].Value = m_Selected.Address + ":" + m_Selected.Port;
            }
            // Concatenation writes "True" or "False", which bool.TryParse in Load reads back.
            node.Attributes["AutoSelect"].Value = string.Empty + m_AutoSelect;

            // Clearing InnerXml drops every existing server element, so the file ends up listing
            // exactly the current collection, in collection order.
            node.InnerXml = string.Empty;

            
            foreach (ServerInfo info in this) {
                if (info.AllowDelete) {
                    System.Xml.XmlNode n = document.CreateElement("Custom");
                    System.Xml.XmlAttribute attAddress = document.CreateAttribute("Address");
                    n.Attributes.Append(attAddress);
                    attAddress.Value = info.Address;
                    System.Xml.XmlAttribute attPort = document.CreateAttribute("Port");
                    n.Attributes.Append(attPort);
                    attPort.Value = string.Empty + info.Port;
                    System.Xml.XmlAttribute attName = document.CreateAttribute("Name");
                    n.Attributes.Append(attName);
                    attName.Value = string.Empty + info.Name;
                    System.Xml.XmlAttribute attLevel = document.CreateAttribute("Level");
                    n.Attributes.Append(attLevel);
                    attLevel.Value = string.Empty + (int)info.Level;
                    node.AppendChild(n);
                }
                else {
                    System.Xml.XmlNode n = document.CreateElement("Server");
                    System.Xml.XmlAttribute attAddress = document.CreateAttribute("Address");
                    n.Attributes.Append(attAddress);
                    attAddress.Value = info.Address;
                    System.Xml.XmlAttribute attPort = document.CreateAttribute("Port");
                    n.Attributes.Append(attPort);
                    attPort.Value = string.Empty + info.Port;
                    System.Xml.XmlAttribute attName = document.CreateAttribute("Name");
                    n.Attributes.Append(attName);
                    attName.Value = string.Empty + info.Name;
                    System.Xml.XmlAttribute attLevel = document.CreateAttribute("Level");
                    n.Attributes.Append(attLevel);
                    attLevel.Value = string.Empty + (int)info.Level;
                    node.AppendChild(n);
                }
            }
            System.Xml.XmlNode p = document["configuration"]["Proxy"];
            if (m_Proxy != null) {
                // For UseIE, only UseMode is updated, and the previous Protocol, Address, Port,
                // User and Password attributes stay in the file.
                p.Attributes["UseMode"].Value = string.Empty + (int)m_Proxy.UseMode;
                if (m_Proxy.UseMode == ProxyUseMode.UserDefine) {
                    p.Attributes["Protocol"].Value = string.Empty + (int)m_Proxy.Protocol;
                    p.Attributes["Address"].Value = m_Proxy.Address;
                    p.Attributes["Port"].Value = string.Empty + m_Proxy.Port;
                    p.Attributes["User"].Value = m_Proxy.UserName;
                    p.Attributes["Password"].Value = m_Proxy.Password;
                }
            }
            else {
                // A null proxy is written as None, so the next Load takes the default branch.
                p.Attributes["UseMode"].Value = string.Empty + (int)ProxyUseMode.None;
            }

            // A save failure is only logged and not rethrown, so the caller cannot tell. The DOM
            // has already been changed in memory.
            try {
                document.Save(m_FileName);
            }
            catch (Exception) {
                Diagnostics.AddinConsole.FileLog.Write("服务地址列表保存失败");
            }
        }

    }
    /// <summary>
    /// 代理服务器信息
    /// </summary>
    public class ProxyServerInfo {
        /// <summary>
        /// 不创建实例,直接通过reflect创建
        /// </summary>
        public ProxyServerInfo() {
        }
        /// <summary>
        /// When useIE is false, UseMode keeps its enum default and Protocol keeps Sock5.
        /// </summary>
        public ProxyServerInfo(bool useIE) {
            if (useIE) {
                m_UseMode = ProxyUseMode.UseIE;
            }
        }
        /// <summary>
        /// This is the only constructor that sets address, port and credentials. The other
        /// constructors leave them null or 0.
        /// </summary>
        public ProxyServerInfo(ProxyProtocol protocol,string address,short port,string userName,string password) {
            m_UseMode = ProxyUseMode.UserDefine;
            m_Protocol = protocol;
            m_Address = address;
            m_Port = port;
            m_UserName = userName;
            m_Password = password;
        }

        /// <summary>
        /// Sock5 is the protocol for every instance not built with the five-argument constructor.
        /// </summary>
        private ProxyProtocol m_Protocol=ProxyProtocol.Sock5;
        /// <summary>
        /// 获取代理协议
        /// </summary>
        public ProxyProtocol Protocol {
            get { return m_Protocol; }
        }

        private ProxyUseMode m_UseMode;
        /// <summary>
        /// 获取代理使用模式
        /// </summary>
        public ProxyUseMode UseMode {
            get { return m_UseMode; }
        }

        private string m_Address;
        /// <summary>
        /// 获取服务器地址
        /// </summary>
        public string Address {
            get { return m_Address; }
        }

        private short m_Port;
        /// <summary>
        /// 获取代理服务器端口
        /// </summary>
        public short Port {
            get { return m_Port; }
        }

        private string m_UserName;
        /// <summary>
        /// 获取代理服务器用户名
        /// </summary>
        public string UserName {
            get { return m_UserName; }
        }

        private string m_Password;
        /// <summary>
        /// 获取代理服务器密码
        /// </summary>
        public string Password {
            get { return m_Password; }
        }
    }
}
