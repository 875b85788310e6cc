/*
 * Loads GoodsCategory entries from Config/NominalGoodsGroup.config under the application startup
 * folder and serves them through a lazily created singleton. The private constructor fills the
 * list when Instance is first read. Each GoodsCategory element in the document is cut out as its
 * outer XML and deserialized on its own. Any load or parse failure sets the list to null. The
 * ConfigList getter then starts a fresh list and retries the load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    public class GoodsCategoryConfigManager
    {

        private List<GoodsCategory> _configList = new List<GoodsCategory>();

        private GoodsCategoryConfigManager()
        {
            GetConfigList();
        }

        public static GoodsCategoryConfigManager Instance
        {
            get
            {
                // Double-checked lock: the outer test avoids locking once the instance exists, and
                // the inner test stops two threads that both saw null from each building one.
                if (_instance == null)
                {
                    lock (_ObjLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new GoodsCategoryConfigManager();
                        }
                    }
                }
                return _instance;
            }
        }

        public List<GoodsCategory> ConfigList
        {
            get
            {
                if (_configList == null)
                {
                    _configList = new List<GoodsCategory>();
                    GetConfigList();
                }
                return _configList;
            }
            private set
            {
                _configList = value;
            }
        }

        /// <summary>
        /// 解析XML文件
        /// </summary>
        private void GetConfigList()
        {
            try
            {
                string configPath = Path.Combine(Application.StartupPath, "Config");
                configPath = Path.Combine(configPath, "NominalGoodsGroup.config");

                XmlDocument doc = new XmlDocument();
                // A null resolver stops Load from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(configPath);
                XmlSerializer serializer = new XmlSerializer(typeof(GoodsCategory));
                XmlNodeList xnList = doc.GetElementsByTagName("GoodsCategory");
                foreach (var o in xnList)
                {
                    XmlNode xn = (XmlNode)o;
                    string xml = xn.OuterXml;
                    GoodsCategory config = (GoodsCategory)serializer.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
                    if (config != null)
                    {
                        this._configList.Add(config);
                    }
                }
            }
            catch (XmlException)
            {
                // Failure discards entries already added. If the third element fails, the first
                // two are lost as well, and the next ConfigList read reloads everything.
                _configList = null;
            }
            catch (Exception)
            {
                _configList = null;
            }
        }
        #region 单实例
        private static readonly object _ObjLock = new object();

        /// <summary>
        /// 商品分类配置的单件实例
        /// </summary>
        private static GoodsCategoryConfigManager _instance = null;
        #endregion
    }
}
