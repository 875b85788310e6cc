/*
 * Reads one XML scheme file into client settings: the application icon and cultures, the trading
 * system path, About box data, login form layout and switches, the main form title, start page and
 * web links, a news commentary, a position value and quote list display options. Nominal.Load
 * walks the configuration root section by section and stores results in fields that the read-only
 * properties expose, so until Load runs most properties return defaults or null. Fonts found under
 * QuoteList are not kept on Nominal but assigned to PriceSources. NewsConfig and NominalAboutBox
 * are plain holders that Load fills.
 */
namespace Zalrilia.Apis.CommonControl
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Win32;

    /// <summary>
    /// Owns the Icon and Bitmap that Load creates for ApplicationIcon and LogOnImage, and Dispose
    /// releases them.
    /// </summary>
    public sealed class Nominal : IDisposable
    {
        Icon m_ApplicationIcon;

        CultureInfo m_CurrentCulture;

        Collection<CultureInfo> m_Cultures;

        Color m_LoginFormTextColor;

        /// <summary>
        /// Stays 0 unless Load finds a RelevanceVisible element whose VisiblePosition text parses
        /// as an integer.
        /// </summary>
        int m_RelevanceVisible = 0;

        Point m_LoginPanelLocation, m_ProgressLocation;

        string m_LogOnFormText;

        Image m_LogOnImage;

        bool m_ShowDisclaimer;

        bool m_ShowLanguage;

        bool m_ShowAutoChooseServer;

        string m_DeclareContent;

        string m_MainFormText;

        NominalFirstPage m_FirstPage;

        Uri m_WebSite;

        Uri m_HelpSite;

        /// <summary>
        ///方案文件路径
        /// <para>xml文件的路径</para>
        /// </summary>
        public string NominalFilePath { get; set; }

        /// <summary>
        /// 画面是否指定交易信息表的第一个字段
        /// <para>true：指定</para>
        /// </summary>
        public bool FirstCover { get; set; }

        /// <summary>
        /// The initializer bypasses the setter, and Load changes this only when QuoteList carries a
        /// parsable BorderDisplayTime attribute.
        /// </summary>
        int _borderDisplayTime = 3;
        /// <summary>
        /// 边缘显示秒数
        /// <para>0~5秒：秒数,当设定值越界时0秒数</para>
        /// <para>默认为3秒</para>
        /// </summary>
        public int BorderDisplayTime
        {
            get { return _borderDisplayTime; }
            set
            {
                // Values outside 0..5 are reset to 0 rather than moved to the nearest end: 7 gives
                // 0, -1 gives 0, and 5 stays 5.
                if (value >= 0 && value <= 5)
                    _borderDisplayTime = value;
                else
                    _borderDisplayTime = 0;
            }
        }
                

        /// <summary>
        /// 获取产品图标
        /// </summary>
        public Icon ApplicationIcon
        {
            get { return m_ApplicationIcon; }
        }

        /// <summary>
        /// 当前语系
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get
            {
                // Load leaves null here when Current names an unknown culture, so the getter falls
                // back to Application.CurrentCulture read at call time. An empty Current instead
                // stores the culture that was current during Load.
                if (m_CurrentCulture != null)
                    return m_CurrentCulture;
                else
                    return Application.CurrentCulture;
            }
        }

        /// <summary>
        /// 语系集合
        /// </summary>
        public Collection<CultureInfo> Cultures
        {
            get { return m_Cultures; }
        }

        /// <summary>
        /// 登录界面字体颜色
        /// </summary>
        public Color LoginFormTextColor
        {
            get { return m_LoginFormTextColor; }
        }

        /// <summary>
        /// Read from the RelevanceVisible element's VisiblePosition attribute. It is 0 when the
        /// element is absent or the text is not an integer.
        /// </summary>
        public int RelevanceVisible
        {
            get { return m_RelevanceVisible; }
        }

        /// <summary>
        /// PointConverter parses this from LoginForm's LoginPanelLocation text, and
        /// ProgressLocation comes from its own attribute the same way.
        /// </summary>
        public Point LoginPanelLocation
        {
            get { return m_LoginPanelLocation; }
        }

        public Point ProgressLocation
        {
            get { return m_ProgressLocation; }
        }

        /// <summary>
        /// 登录界面文本
        /// </summary>
        public string LogOnFormText
        {
            get { return m_LogOnFormText; }
        }

        public Image LogOnImage
        {
            get { return m_LogOnImage; }
        }

        public bool ShowDisclaimer
        {
            get { return m_ShowDisclaimer; }
        }

        /// <summary>
        /// 是否显示最终用户许可协议
        /// </summary>
        public string ShowEUL { get; set; }

        public bool ShowLanguage
        {
            get { return m_ShowLanguage; }
        }

        /// <summary>
        /// 是否显示自动选择服务器
        /// </summary>
        public bool ShowAutoChooseServer
        {
            get { return m_ShowAutoChooseServer; }
        }

        /// <summary>
        /// 是否允许设置服务配置
        /// </summary>
        public bool AllowSetServer { get; set; }

        public string DeclareContent
        {
            get { return m_DeclareContent; }
        }

        public string MainFormText
        {
            get { return m_MainFormText; }
        }

        /// <summary>
        /// Keeps its default unless MainForm's FirstPage attribute parses as an integer, which is
        /// then cast to NominalFirstPage.
        /// </summary>
        public NominalFirstPage FirstPage
        {
            get { return m_FirstPage; }
        }

        /// <summary>
        /// 官方网站
        /// </summary>
        public Uri WebSite
        {
            get { return m_WebSite; }
        }

        /// <summary>
        /// 帮助网站
        /// </summary>
        public Uri HelpSite
        {
            get { return m_HelpSite; }
        }

        /// <summary>
        /// 交易系统名称
        /// </summary>
        public string TradeName { get; private set; }

        /// <summary>
        /// 交易系统路径
        /// </summary>
        public string TradeSystemPath { get; private set; }

        /// <summary>
        /// 关于对话框数据
        /// </summary>
        public NominalAboutBox AboutBox { get; set; }

        /// <summary>
        /// 交易信息表配置信息
        /// </summary>
        public NewsConfig NewConfig { get; private set; }

        /// <summary>
        /// 加载方案xml文件
        /// </summary> 
        internal void Load(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the document resolves no external DTDs or entities referenced by
            // the file.
            xmlDoc.XmlResolver = null;
            // An unreadable or malformed file throws here before any field changes. Later, a
            // required element or attribute that is absent makes an indexer return null, and the
            // next member access throws NullReferenceException, keeping fields already set.
            xmlDoc.Load(fileName);
            // 获取方案文件路径
            this.NominalFilePath = fileName;

            // 应用程序
            string iconFileName = xmlDoc["configuration"]["Application"].Attributes["Icon"].Value;
            // A relative Icon path is checked against the process's current directory. If no file
            // is there, ApplicationIcon stays null.
            if (File.Exists(iconFileName))
                m_ApplicationIcon = new Icon(iconFileName);

            // 语系
            XmlNode cultures = xmlDoc["configuration"]["Application"]["Cultures"];
            string currentCulture = cultures.Attributes["Current"].Value;
            if (string.IsNullOrEmpty(currentCulture))
                m_CurrentCulture = Application.CurrentCulture;
            else
            {
                // An unknown name throws CultureNotFoundException, which derives from
                // ArgumentException and is swallowed, leaving m_CurrentCulture null.
                try
                {
                    m_CurrentCulture = new CultureInfo(currentCulture);
                }
                catch (ArgumentException) { }
            }
            // The list is rebuilt on every Load but is filled from the Cultures children only
            // after the TradeSystem section has been read.
            m_Cultures = new Collection<CultureInfo>();
            //交易系统
            XmlNode tradeSystem = xmlDoc["configuration"]["Application"]["TradeSystem"];
            int tradeSystemType;
            // Type selects where the path comes from: 1 reads it from the registry and 2 takes
            // Path literally. Anything else, including non-numeric text, leaves the path empty.
            if (!int.TryParse(tradeSystem.Attributes["Type"].Value, out tradeSystemType))
                tradeSystemType = 0;

            string tradeSystemPath = string.Empty;
            switch (tradeSystemType)
            {
                case 1:
                    // A count of 2 splits only at the first comma:
                    // "HKEY_CURRENT_USER\Software\App,Path" gives key
                    // "HKEY_CURRENT_USER\Software\App" and value name "Path". Without a comma the
                    // value name is empty, which reads the key's default value.
                    string[] subKey = tradeSystem.Attributes["Path"].Value.Split(new char[] { ',' }, 2);
                    string mainKey = subKey[0];
                    string name = string.Empty;
                    if (subKey.Length == 2) name = subKey[1];
                    // Registry.GetValue returns null when the key does not exist and the empty
                    // default when only the value is missing. The stored value must be a string,
                    // because the cast throws InvalidCastException otherwise.
                    tradeSystemPath = (string)Registry.GetValue(mainKey, name, string.Empty);
                    break;
                case 2:
                    tradeSystemPath = tradeSystem.Attributes["Path"].Value;
                    break;
                default:
                    break;
            }

            // File.Exists is false for a null, empty or nonexistent path, so TradeSystemPath stays
            // null unless the resolved file is present. TradeName is read either way.
            if (File.Exists(tradeSystemPath)) TradeSystemPath = tradeSystemPath;
            TradeName = tradeSystem.Attributes["Name"].Value;

            foreach (XmlNode node in cultures.ChildNodes)
            {
                CultureInfo culture = null;
                try
                {
                    // Children without attributes, such as comment nodes, are skipped. Every
                    // element child of Cultures must carry a Name attribute. An element without
                    // one makes this line throw NullReferenceException, which the
                    // ArgumentException handler does not catch.
                    if (node.Attributes == null) continue;
                    string name = node.Attributes["Name"].Value;
                    if (!string.IsNullOrEmpty(name)) culture = new CultureInfo(name);
                }
                catch (ArgumentException) { }
                // Names that .NET does not recognise are dropped without notice, and an empty Name
                // adds nothing.
                if (culture != null) m_Cultures.Add(culture);
            }
                      
            // 关于窗口
            AboutBox = new NominalAboutBox();           
            // AboutBox is replaced on every Load. Without an AboutBox element it keeps Enabled and
            // DllShow false and all its texts null.
            XmlNode node_template = xmlDoc["configuration"]["AboutBox"];
            if (node_template != null)
            {
                bool enabled = false;
                // bool.TryParse accepts True or False in any letter case, and any other text
                // disables the box.
                if (!bool.TryParse(node_template.Attributes["Enabled"].Value, out enabled)) enabled = false;
                AboutBox.Enabled = enabled;
                AboutBox.MenuItemText = node_template.Attributes["MenuItemText"].Value;
                AboutBox.Text = node_template.Attributes["Text"].Value;
                AboutBox.LeftImage = node_template.Attributes["LeftImage"].Value;
                // Once AboutBox exists, TextLine through TextLine4 and Description are required
                // child elements.
                AboutBox.TextLine = node_template["TextLine"].Attributes["Text"].Value;
                AboutBox.TextLine2 = node_template["TextLine2"].Attributes["Text"].Value;
                AboutBox.TextLine3 = node_template["TextLine3"].Attributes["Text"].Value;
                AboutBox.TextLine4 = node_template["TextLine4"].Attributes["Text"].Value;
                AboutBox.Description = node_template["Description"].InnerText;

                bool combllShow = true;
                // Unlike Enabled, DllShow falls back to true when the text is not a boolean, so
                // "yes" gives true.
                if (!bool.TryParse(node_template["Description"].Attributes["DllShow"].Value, out combllShow)) combllShow = true;
                AboutBox.DllShow = combllShow;
            }

            // 登录对话框
            m_LogOnFormText = xmlDoc["configuration"]["LoginForm"].Attributes["Text"].Value;
            string logOnImageFile = xmlDoc["configuration"]["LoginForm"].Attributes["BackImage"].Value;
            // The Bitmap is kept until Dispose. A missing file leaves LogOnImage null.
            if (File.Exists(logOnImageFile))
                m_LogOnImage = new Bitmap(logOnImageFile);

            string showDisclaimer = xmlDoc["configuration"]["LoginForm"].Attributes["ShowDisclaimer"].Value;
            bool showDisclaimer_temp = false;
            // Text that is not a boolean keeps the field's previous value, which is false on the
            // first Load. ShowLanguage and ShowAutoChooseServer follow the same rule.
            if (bool.TryParse(showDisclaimer, out showDisclaimer_temp)) m_ShowDisclaimer = showDisclaimer_temp;

            // ShowEUL is kept as raw text and is optional, so when it is absent the property keeps
            // its prior value.
            if (xmlDoc["configuration"]["LoginForm"].Attributes["ShowEUL"] != null)
            {
                this.ShowEUL = xmlDoc["configuration"]["LoginForm"].Attributes["ShowEUL"].Value;
            }

            string showLanguage = xmlDoc["configuration"]["LoginForm"].Attributes["ShowLanguage"].Value;
            bool showLanguage_temp = false;
            if (bool.TryParse(showLanguage, out showLanguage_temp)) m_ShowLanguage = showLanguage_temp;

            string showAutoChooseServer = xmlDoc["configuration"]["LoginForm"].Attributes["ShowAutoChooseServer"].Value;
            bool showAutoChooseServer_temp = false;
            if (bool.TryParse(showAutoChooseServer, out showAutoChooseServer_temp))
                m_ShowAutoChooseServer = showAutoChooseServer_temp;

            AllowSetServer = true;
            // Only "false" in any letter case turns this off. Other text such as "no" or "0", or
            // no attribute at all, leaves it true.
            XmlNode node_allowSetServer = xmlDoc["configuration"]["LoginForm"].Attributes.GetNamedItem("AllowSetServer");
            if (node_allowSetServer != null)
            {
                if (node_allowSetServer.Value.ToLower().Equals("false"))
                {
                    AllowSetServer = false;
                }
                else
                {
                    AllowSetServer = true;
                }
            }

            // InnerText flattens any markup inside DeclareContent into its text.
            m_DeclareContent = xmlDoc["configuration"]["LoginForm"]["DeclareContent"].InnerText;

            m_MainFormText = xmlDoc["configuration"]["MainForm"].Attributes["Text"].Value;
            int firstPage = 0;
            if (int.TryParse(xmlDoc["configuration"]["MainForm"].Attributes["FirstPage"].Value, out firstPage))
                m_FirstPage = (NominalFirstPage)firstPage;
            // The local helpSite holds the WebSite attribute, while the optional HelpSite
            // attribute is read below. A relative or malformed value leaves the link null.
            string helpSite = xmlDoc["configuration"]["MainForm"].Attributes["WebSite"].Value;
            if (Uri.IsWellFormedUriString(helpSite, UriKind.Absolute))
                m_WebSite = new Uri(helpSite);

            XmlNode node_helpSite = xmlDoc["configuration"]["MainForm"].Attributes["HelpSite"];
            if (node_helpSite != null && Uri.IsWellFormedUriString(node_helpSite.Value, UriKind.Absolute))
            {
                m_HelpSite = new Uri(node_helpSite.Value);
            }


            // LoginPanelLocation, ProgressLocation and ForeColor are required, and text the
            // converters cannot parse throws. ForeColor may be a color name such as White.
            PointConverter pointconverter = new PointConverter();
            string loginpanelloc = xmlDoc["configuration"]["LoginForm"].Attributes["LoginPanelLocation"].Value;
            m_LoginPanelLocation = (Point)pointconverter.ConvertFromString(loginpanelloc);
            string progressloc = xmlDoc["configuration"]["LoginForm"].Attributes["ProgressLocation"].Value;
            m_ProgressLocation = (Point)pointconverter.ConvertFromString(progressloc);
            string forecolor = xmlDoc["configuration"]["LoginForm"].Attributes["ForeColor"].Value;
            ColorConverter colorconvert = new ColorConverter();
            m_LoginFormTextColor = (Color)colorconvert.ConvertFromString(forecolor);

            //反回交易信息表配置信息
            XmlNode node_news = xmlDoc["configuration"]["News"];
            if (node_news != null)
            {
                NewsConfig _newsConfig = new NewsConfig();
                // Every child of News, comment nodes included, must carry Name and Commentary.
                // Only a QuoteView entry is used, a later QuoteView overwrites an earlier one, and
                // entries with an empty Name or Commentary are ignored.
                foreach (XmlNode xml in node_news.ChildNodes)
                {
                    string name = xml.Attributes["Name"].Value.ToString();
                    if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(xml.Attributes["Commentary"].Value.ToString()))
                    {
                        switch (name)
                        {
                            case "QuoteView":
                                _newsConfig.MemberCommentary = xml.Attributes["Commentary"].Value.ToString();
                                break;
                        }
                    }
                }
                NewConfig = _newsConfig;
            }
            else
            {
                // Without a News element, MemberCommentary is still the empty string rather than
                // null.
                NewConfig = new NewsConfig();
            }

            int imgRelevanceVisible = 0;
            // The element is optional, but when it is present it must have a VisiblePosition
            // attribute.
            if (xmlDoc["configuration"]["RelevanceVisible"] != null)
            {
                if (!int.TryParse(xmlDoc["configuration"]["RelevanceVisible"].Attributes["VisiblePosition"].Value, out imgRelevanceVisible))
                    imgRelevanceVisible = 0;
                m_RelevanceVisible = imgRelevanceVisible;
            }
            else
                m_RelevanceVisible = imgRelevanceVisible;

            // QuoteList, its attributes and its font children are all optional. Each setting
            // applies only when it is present and parsable.
            XmlNode node_QuoteList = xmlDoc["configuration"]["QuoteList"];
            if (node_QuoteList != null)
            {
                if (node_QuoteList.Attributes.GetNamedItem("BorderDisplayTime") != null)
                {
                    string s = string.Empty;
                    s = node_QuoteList.Attributes["BorderDisplayTime"].Value;
                    int borderDisplayTime = 0;
                    // Assigning through the property applies the 0..5 rule, so "8" stores 0. Text
                    // that is not an integer keeps 3 or the value from an earlier Load.
                    if (int.TryParse(s, out borderDisplayTime)) this.BorderDisplayTime = borderDisplayTime;
                }
                if (node_QuoteList.Attributes.GetNamedItem("FirstCover") != null)
                {
                    string s = string.Empty;
                    s = node_QuoteList.Attributes["FirstCover"].Value;
                    int firstCover = 0;
                    if (int.TryParse(s, out firstCover))
                    {
                        // Any positive integer turns FirstCover on, and zero or a negative number
                        // turns it off: "2" gives true and "0" gives false.
                        if (firstCover > 0)
                            this.FirstCover = true;
                        else
                            this.FirstCover = false;
                    }
                }
                // The five font sections share fName and fSize, so a section that omits FontName
                // or FontSize reuses the last value read. For example, PriceTabFont Arial 9
                // followed by a PriceHeadFont with only FontName Tahoma yields Tahoma 9. A
                // FontSize that fails to parse sets fSize to 0, so that section is skipped.
                string fName = string.Empty;
                float fSize = 0;

                if (node_QuoteList["PriceTabFont"] != null)
                {
                    if (node_QuoteList["PriceTabFont"].HasAttribute("FontName"))
                        fName = node_QuoteList["PriceTabFont"].Attributes["FontName"].Value;

                    if (node_QuoteList["PriceTabFont"].HasAttribute("FontSize"))
                        float.TryParse(node_QuoteList["PriceTabFont"].Attributes["FontSize"].Value, out fSize);

                    // A font is built only from a non-empty name and a positive size. Otherwise
                    // the PriceSources value stays as it was.
                    if (!string.IsNullOrEmpty(fName) && fSize > 0)
                        PriceSources.PriceTabFont = new Font(fName, fSize);
                }

                if (node_QuoteList["PriceHeadFont"] != null)
                {
                    if (node_QuoteList["PriceHeadFont"].HasAttribute("FontName"))
                        fName = node_QuoteList["PriceHeadFont"].Attributes["FontName"].Value;

                    if (node_QuoteList["PriceHeadFont"].HasAttribute("FontSize"))
                        float.TryParse(node_QuoteList["PriceHeadFont"].Attributes["FontSize"].Value, out fSize);

                    if (!string.IsNullOrEmpty(fName) && fSize > 0)
                        PriceSources.PriceHeadFont = new Font(fName, fSize);
                }

                if (node_QuoteList["RowFieldFont"] != null)
                {
                    if (node_QuoteList["RowFieldFont"].HasAttribute("FontName"))
                        fName = node_QuoteList["RowFieldFont"].Attributes["FontName"].Value;

                    if (node_QuoteList["RowFieldFont"].HasAttribute("FontSize"))
                        float.TryParse(node_QuoteList["RowFieldFont"].Attributes["FontSize"].Value, out fSize);

                    if (!string.IsNullOrEmpty(fName) && fSize > 0)
                        PriceSources.RowFieldFont = new Font(fName, fSize);
                }

                if (node_QuoteList["RowHeadFont"] != null)
                {
                    if (node_QuoteList["RowHeadFont"].HasAttribute("FontName"))
                        fName = node_QuoteList["RowHeadFont"].Attributes["FontName"].Value;

                    if (node_QuoteList["RowHeadFont"].HasAttribute("FontSize"))
                        float.TryParse(node_QuoteList["RowHeadFont"].Attributes["FontSize"].Value, out fSize);

                    if (!string.IsNullOrEmpty(fName) && fSize > 0)
                        PriceSources.RowHeadFont = new Font(fName, fSize);
                }

                if (node_QuoteList["RowValueFont"] != null)
                {
                    if (node_QuoteList["RowValueFont"].HasAttribute("FontName"))
                        fName = node_QuoteList["RowValueFont"].Attributes["FontName"].Value;

                    if (node_QuoteList["RowValueFont"].HasAttribute("FontSize"))
                        float.TryParse(node_QuoteList["RowValueFont"].Attributes["FontSize"].Value, out fSize);

                    if (!string.IsNullOrEmpty(fName) && fSize > 0)
                        PriceSources.RowValueFont = new Font(fName, fSize);
                }
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Only the Icon and Bitmap created in Load are released here. Fonts handed to
            // PriceSources are not.
            if (m_ApplicationIcon != null)
                m_ApplicationIcon.Dispose();
            if (m_LogOnImage != null)
                m_LogOnImage.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// NewsConfig 交易信息表
    /// </summary>
    public class NewsConfig
    {
        /// <summary>
        /// Starts as the empty string, so readers see "" when Load finds no QuoteView entry.
        /// </summary>
        string m_MemberCommentary = "";
        public string MemberCommentary
        {
            get { return m_MemberCommentary; }
            set
            {
                m_MemberCommentary = value;
            }
        }
    }

    /// <summary>
    /// 关于窗口数据
    /// </summary>
    public class NominalAboutBox
    {
        public bool Enabled { get; set; }

        public string MenuItemText { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Holds the LeftImage attribute as path text, and Load neither opens nor checks that file.
        /// </summary>
        public string LeftImage { get; set; }

        public string TextLine { get; set; }

        public string TextLine2 { get; set; }

        public string TextLine3 { get; set; }

        public string TextLine4 { get; set; }

        /// <summary>
        /// Comes from the DllShow attribute of the AboutBox's Description element.
        /// </summary>
        public bool DllShow { get; set; }

        public string Description { get; set; }
    }
}
