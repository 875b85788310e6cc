/*
 * Holds proxy connection settings (protocol, address, port and credentials) as mutable properties
 * with no checks, left null, zero or the enum default until set.
 */
using Zalrilia.Apis.CommonControl;
using Zalrilia.Proxy;



namespace Zalrilia.Apis.Communication
{
    public class ProxyLink
    {
        public ProxyProtocol ProxyMode
        {
            get;
            set;
        }
        public string ProxyIp
        {
            get;
            set;
        }
        /// <summary>
        /// A signed short, so values range from -32768 to 32767.
        /// </summary>
        public short ProxyPort
        {
            get;
            set;
        }
        public string ProxyName
        {
            get;
            set;
        }
        public string ProxyPwd
        {
            get;
            set;
        }
    }
}
