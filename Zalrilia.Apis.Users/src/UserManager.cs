/*
 * Keeps the user list and each selected user's settings in XML files, turning collections held by
 * other managers into files and back again. LoadUsers parses the user file and keeps both the
 * parsed document and its path, so SaveUsers can later rewrite the same file. The selected user
 * fixes UserConfigDirectory, a folder under the startup path that every per-user load and save
 * method resolves again on each call. LoadUserConfig and SaveUserConfig handle the core per-user
 * files in a fixed order. The plate, option, factor and log methods raise static events with a
 * null sender after they write. Most loaders change nothing when their file is missing, and most
 * savers either empty an existing file's root or build a fresh declaration and root.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Diagnostics;
using System.Drawing;
namespace Zalrilia.Apis.Users
{
    public static class UserManager
    {
        /// <summary>
        /// The plate loader and the plate saver share this one converter, so a color written by
        /// ConvertToString is parsed back by ConvertFromString of the same converter.
        /// </summary>
        private static ColorConverter colorbuild = new ColorConverter();
        /// <summary>
        /// Raised after a plate's goods list has changed and CustomPlate.xml has been written. The
        /// sender is always null and the arguments are EventArgs.Empty, so handlers cannot tell
        /// from the call which plate changed or how.
        /// </summary>
        public static event EventHandler CustomPlateChanged;

        /// <summary>
        /// Raised only by SaveCustomFactor, after CustomFactor.xml has been saved without error.
        /// </summary>
        public static event EventHandler CustomFactorChanged;

        /// <summary>
        /// Raised by ShowOptionDialog only when the options dialog closes with OK and the options
        /// have been saved to the user folder.
        /// </summary>
        public static event EventHandler UserOptionsChanged;

        /// <summary>
        /// Raised by SaveInserstLogs once InvestLog.xml has been written; unlike the other events
        /// it gets a new EventArgs instance rather than EventArgs.Empty.
        /// </summary>
        public static event EventHandler InvestLogChanged;

        /// <summary>
        /// Used twice: as the name of the element under configuration that holds the user entries,
        /// and as the folder name under which the per-user directories and their EULAgree.config
        /// files live.
        /// </summary>
        internal const string UserDirectoryName = "Users";

        /// <summary>
        /// Holds the whole document parsed by LoadUsers. SaveUsers rebuilds only the Users element
        /// inside it, and everything else in the file is saved back exactly as it was read.
        /// SaveUsers therefore depends on LoadUsers having run first.
        /// </summary>
        private static XmlDocument document;

        /// <summary>
        /// Path given to the last LoadUsers that finished; SaveUsers writes back to this path.
        /// </summary>
        private static string m_FileName;

        /// <summary>
        /// Replaced as a whole at the end of LoadUsers. A failure while one user entry is being
        /// parsed leaves the list from the previous load in place.
        /// </summary>
        private static UserList users;

        /// <summary>
        /// Built by LoadUserCustomPlate and exposed through CustomPlate. AddPlateGoods and
        /// RemovePlateGoods throw while it is still null.
        /// </summary>
        private static PlateCollection customPlate;
        public static UserList Users
        {
            // Null until LoadUsers has completed once.
            get { return users; }
        }

        /// <summary>
        /// Plain settable slot; nothing in this class reads it or assigns it.
        /// </summary>
        public static ServerInfo PasswordServer { get; set; }

        /// <summary>
        /// Expects configuration/Users with a Selected attribute, and a Name, Password and Remember
        /// attribute on every child element. A missing element or attribute makes the indexer
        /// return null, and the following .Value access throws NullReferenceException. A missing or
        /// malformed file makes document.Load throw, and there is no catch here. The users list and
        /// the file name change only after every entry has been parsed.
        /// </summary>
        public static void LoadUsers(string fileName)
        {
            document = new XmlDocument();
            document.Load(fileName);
            XmlNode node = document["configuration"][UserDirectoryName];
            // The selected name is read once here and compared against each entry in the loop
            // below.
            string userName = node.Attributes["Selected"].Value;
            UserList list = new UserList();
            foreach (XmlNode child in node.ChildNodes)
            {
                string un = child.Attributes["Name"].Value;
                string pa = child.Attributes["Password"].Value;
                bool rem = false;
                // A Remember value that does not parse as a boolean, such as "yes", leaves rem
                // false. bool.TryParse accepts "True" and "False" in any letter case, and
                // SaveUsers writes exactly those strings.
                bool.TryParse(child.Attributes["Remember"].Value, out rem);
                bool isShowEUL = false;
                // Agreement status is worked out only when a current agreement identifier is
                // configured. With an empty ShowEUL every user gets isShowEUL false and no
                // agreement file is read.
                if (!string.IsNullOrEmpty(ApplicationParamater.NominalInfo.ShowEUL))
                {
                    string EULs = GetUserCustomEUL(un);
                    if (!string.IsNullOrEmpty(EULs))
                    {
                        // The file holds identifiers joined by '|', as SaveUserCustomEUL writes
                        // them. For a file containing "A|B" and ShowEUL "B", the split gives
                        // {"A","B"} and the second element matches, so isShowEUL becomes true. The
                        // comparison is exact and case-sensitive.
                        string[] listEULs = EULs.Split('|');
                        if (listEULs != null)
                        {
                            foreach (string s in listEULs)
                            {
                                if (s.Equals(ApplicationParamater.NominalInfo.ShowEUL))
                                {
                                    isShowEUL = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                UserInfo info = new UserInfo(un, pa, rem, isShowEUL);
                list.Add(info);
                // Names are compared ignoring case, so Selected "Admin" picks an entry named
                // "admin". If several entries match, each match overwrites list.Selected, and the
                // last one in file order stays selected.
                if (string.Equals(info.UserName, userName, StringComparison.OrdinalIgnoreCase))
                {
                    list.Selected = info;
                }
            }
            users = list;
            m_FileName = fileName;
        }

        public static PlateCollection CustomPlate
        {
            get
            {
                return customPlate;
            }
        }

        /// <summary>
        /// Rewrites the Users element of the document kept by LoadUsers and saves it to the same
        /// path. users.Selected must be set, because its UserName is written to the Selected
        /// attribute. Once the user file is saved, the current agreement identifier is merged into
        /// the selected user's EULAgree.config.
        /// </summary>
        public static void SaveUsers()
        {
            XmlNode node = document["configuration"][UserDirectoryName];
            node.Attributes["Selected"].Value = users.Selected.UserName;
            // Clearing InnerXml drops every old user element but keeps the Users element and its
            // attributes. The loop below then rebuilds one User element per list entry, in list
            // order.
            node.InnerXml = string.Empty;

            foreach (UserInfo info in users)
            {
                XmlNode newNode = document.CreateElement("User");

                XmlAttribute attr1 = document.CreateAttribute("Name");
                newNode.Attributes.Append(attr1);
                attr1.Value = info.UserName;

                XmlAttribute attr2 = document.CreateAttribute("Password");
                newNode.Attributes.Append(attr2);
                attr2.Value = info.Password;

                XmlAttribute attr3 = document.CreateAttribute("Remember");
                newNode.Attributes.Append(attr3);
                // Concatenating a bool with a string gives "True" or "False", which bool.TryParse
                // in LoadUsers reads back.
                attr3.Value = string.Empty + info.Remember;

                node.AppendChild(newNode);
            }

            document.Save(m_FileName);
            // The merge always goes to the selected user's folder through UserConfigDirectory,
            // whichever user entries were written above.
            SaveUserCustomEUL(ApplicationParamater.NominalInfo.ShowEUL);
        }

        public static string UserConfigDirectory
        {
            get
            {
                if (users != null && users.Selected != null)
                {
                    string path = Path.Combine(UserDirectoryName, users.Selected.UserName);
                    path = Path.Combine(Application.StartupPath, path);

                    // A failure to create the folder is swallowed and the path is still returned.
                    // The error then surfaces later, when a file in that folder is opened or
                    // saved.
                    try
                    {

                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }
                    catch
                    {
                    }
                    return path;
                }
                return null;
            }
        }

        /// <summary>
        /// Loads the per-user files in this order: quote column layouts, custom plates, status-bar
        /// indices, window layouts, the market menu, then application options. Each call reads
        /// UserConfigDirectory again, so a user must be selected first. LoadUserQuoteCategoryDetail
        /// runs first and has no catch, so a malformed QuoteCategoryDetail.xml throws out of this
        /// method before any of the later files are loaded.
        /// </summary>
        public static void LoadUserConfig()
        {
            LoadUserQuoteCategoryDetail(UserConfigDirectory);
            LoadUserCustomPlate(UserConfigDirectory);
            LoadUserCustomStaticIndex(UserConfigDirectory);
            LoadUserCustomLayout(UserConfigDirectory);
            LoadUserMarketCategory(UserConfigDirectory);
            ApplicationOptions.Default.Load(UserConfigDirectory);
        }

        /// <summary>
        /// Writes plates, status-bar indices, the market menu, layouts and options, in that order.
        /// Quote column layouts are not in this set; they are written one category at a time
        /// through SaveUseQuoteCategoryDetailColumn.
        /// </summary>
        public static void SaveUserConfig()
        {
            SaveUserCustomPlate(UserConfigDirectory);
            SaveUserCustomStaticIndex(UserConfigDirectory);
            SaveUserMarketCategory(UserConfigDirectory);
            SaveUserCustomLayout(UserConfigDirectory);
            ApplicationOptions.Default.Save(UserConfigDirectory);
        }

        /// <summary>
        /// Returns the raw text of Users\&lt;name&gt;\EULAgree.config, or an empty string when the
        /// file is missing or cannot be read, because every exception is swallowed. The path is
        /// relative, so it is resolved against the process's current directory. LoadUsers splits
        /// the returned text on '|'.
        /// </summary>
        public static string GetUserCustomEUL(string useName)
        {
            string EULs = string.Empty;
            FileInfo file = new FileInfo(Path.Combine(UserDirectoryName, useName + "/EULAgree.config"));
            try
            {
                using (StreamReader reader = file.OpenText()) EULs = reader.ReadToEnd();
            }
            catch
            {
            }
            return EULs;
        }

        /// <summary>
        /// Adds one agreement identifier to the selected user's EULAgree.config unless it is
        /// already there. The file keeps identifiers joined by '|'. Any exception, including a null
        /// UserConfigDirectory or a null identifier, is caught and ignored, so a failed merge
        /// leaves no trace.
        /// </summary>
        public static void SaveUserCustomEUL(string EULs)
        {
            FileInfo file = new FileInfo(Path.Combine(UserConfigDirectory, "EULAgree.config"));
            try
            {
                // OpenOrCreate creates an empty file when none exists. The read below then gets an
                // empty string, and the else branch stores the identifier on its own.
                FileStream fs = file.Open(FileMode.OpenOrCreate);
                string EUls = new StreamReader(fs).ReadToEnd();
                fs.Close();
                if (!string.IsNullOrEmpty(EUls))
                {
                    // IndexOf is a substring test. With "A|B" stored, adding "B" changes nothing
                    // and adding "C" gives "A|B|C". Because it only tests for a substring, an
                    // identifier that is contained in a longer stored one, such as "A" inside
                    // "AB", counts as already present.
                    if (EUls.IndexOf(EULs) == -1)
                    {
                        EUls = EUls + "|" + EULs;
                    }
                }
                else
                {
                    EUls = EULs;
                }

                if (!file.Exists)
                {
                    file.CreateText();
                }
                // OpenWrite starts writing at the beginning of the file without truncating it. The
                // text written is either the old text unchanged, the old text plus a suffix, or
                // the new identifier replacing empty content, so it always covers everything that
                // was there before.
                StreamWriter sriter = new StreamWriter(file.OpenWrite());
                sriter.Write(EUls);
                sriter.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes every layout in LayoutManager.Layouts to CustomLayout.xml. When there are no
        /// layouts the method returns without touching the file, so a file saved earlier stays as
        /// it is. Layouts and their items both use the element name Layout, with items nested
        /// inside their layout, and LoadUserCustomLayout tells them apart only by nesting depth.
        /// </summary>
        public static void SaveUserCustomLayout(string userDirectory)
        {
            if (LayoutManager.Layouts != null && LayoutManager.Layouts.Count > 0)
            {
                XmlDocument document = new XmlDocument();
                XmlNode node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");

                foreach (Layout layout in LayoutManager.Layouts)
                {
                    XmlNode layoutNode = document.CreateElement("Layout");
                    root.AppendChild(layoutNode);

                    XmlAttribute attr3 = document.CreateAttribute("Code");
                    layoutNode.Attributes.Append(attr3);
                    attr3.Value = layout.Code;

                    XmlAttribute attr4 = document.CreateAttribute("Name");
                    layoutNode.Attributes.Append(attr4);
                    attr4.Value = layout.Name;

                    foreach (LayoutItem item in layout.Items)
                    {
                        XmlNode itemNode = document.CreateElement("Layout");
                        layoutNode.AppendChild(itemNode);

                        XmlAttribute attribute = document.CreateAttribute("Code");
                        itemNode.Attributes.Append(attribute);
                        attribute.Value = item.Code;

                        XmlAttribute attribute1 = document.CreateAttribute("ParentCode");
                        itemNode.Attributes.Append(attribute1);
                        attribute1.Value = item.ParentCode;

                        XmlAttribute attribute2 = document.CreateAttribute("ItemType");
                        itemNode.Attributes.Append(attribute2);
                        // Enums are stored as their integer values and LoadUserCustomLayout casts
                        // them back. Changing the numeric values of LayoutItemType's members would
                        // therefore change what existing saved files mean.
                        attribute2.Value = string.Empty + (int)item.ItemType;

                        XmlAttribute attribute3 = document.CreateAttribute("DockStyle");
                        itemNode.Attributes.Append(attribute3);
                        attribute3.Value = string.Empty + (int)item.DockStyle;

                        XmlAttribute attribute4 = document.CreateAttribute("ScaleX");
                        itemNode.Attributes.Append(attribute4);
                        // Doubles are turned into text through the current culture, and the
                        // loader's double.TryParse also uses the current culture. A file therefore
                        // reads back as intended only under a culture with the same decimal
                        // separator.
                        attribute4.Value = string.Empty + item.ScaleX;

                        XmlAttribute attribute5 = document.CreateAttribute("ScaleY");
                        itemNode.Attributes.Append(attribute5);
                        attribute5.Value = string.Empty + item.ScaleY;

                        XmlAttribute attribute6 = document.CreateAttribute("WidthProportion");
                        itemNode.Attributes.Append(attribute6);
                        attribute6.Value = string.Empty + item.WidthProportion;

                        XmlAttribute attribute7 = document.CreateAttribute("HeightProportion");
                        itemNode.Attributes.Append(attribute7);
                        attribute7.Value = string.Empty + item.HeightProportion;

                        XmlAttribute attribute8 = document.CreateAttribute("Annex");
                        itemNode.Attributes.Append(attribute8);
                        attribute8.Value = item.Annex;
                    }
                }
                // The root is attached only after all layout elements are built. The XML
                // declaration was appended first, so it stays the document's first node.
                document.AppendChild(root);

                string fileName = Path.Combine(userDirectory, "CustomLayout.xml");
                document.Save(fileName);
            }
        }

        /// <summary>
        /// Adds one Layout to LayoutManager.Layouts for each top-level element of CustomLayout.xml;
        /// nothing happens when the file is missing. Every attribute is required: a missing one
        /// throws NullReferenceException, and with no catch here the exception propagates to
        /// LoadUserConfig.
        /// </summary>
        public static void LoadUserCustomLayout(string userDirectory)
        {
            string fileName = Path.Combine(userDirectory, "CustomLayout.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(fileName))
            {
                document.Load(fileName);
                foreach (XmlNode node in document["configuration"].ChildNodes)
                {
                    // The variable named parent holds the Name attribute and the one named name
                    // holds Code. The layout is constructed from the code and gets its display
                    // name assigned afterwards.
                    string parent = node.Attributes["Name"].Value;
                    string name = node.Attributes["Code"].Value;
                    Layout layout = new Layout(name);
                    layout.Name = parent;
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        string parentCode = child.Attributes["ParentCode"].Value;
                        string childCode = child.Attributes["Code"].Value;
                        int itemType;
                        // Any number that fails to parse falls back to 0. An item with ItemType
                        // "x" gets LayoutItemType value 0, and a bad DockStyle becomes 0, which is
                        // DockStyle.None.
                        if (!int.TryParse(child.Attributes["ItemType"].Value, out itemType))
                        {
                            itemType = 0;
                        }

                        int dockStyle;
                        if (!int.TryParse(child.Attributes["DockStyle"].Value, out dockStyle))
                        {
                            dockStyle = 0;
                        }

                        double scaleX;
                        if (!double.TryParse(child.Attributes["ScaleX"].Value, out scaleX))
                        {
                            scaleX = 0;
                        }

                        double scaleY;
                        if (!double.TryParse(child.Attributes["ScaleY"].Value, out scaleY))
                        {
                            scaleY = 0;
                        }

                        double width;
                        if (!double.TryParse(child.Attributes["WidthProportion"].Value, out width))
                        {
                            width = 0;
                        }
                        double height;
                        if (!double.TryParse(child.Attributes["HeightProportion"].Value, out height))
                        {
                            height = 0;
                        }

                        LayoutItem item = null;
                        // An empty ParentCode selects the single-argument constructor. Any other
                        // value, even whitespace, makes the item a child of that code.
                        if (string.IsNullOrEmpty(parentCode))
                        {
                            item = new LayoutItem(childCode);
                        }
                        else
                        {
                            item = new LayoutItem(childCode, parentCode);
                        }

                        item.Annex = child.Attributes["Annex"].Value;
                        item.DockStyle = (DockStyle)dockStyle;
                        item.HeightProportion = height;
                        item.WidthProportion = width;
                        item.ScaleX = scaleX;
                        item.ScaleY = scaleY;
                        item.ItemType = (LayoutItemType)itemType;

                        if (!layout.Items.Contains(name))
                        {
                            layout.Items.Add(item);
                        }
                    }
                    // The layout is appended to LayoutManager.Layouts; this method does not clear
                    // that collection first.
                    LayoutManager.Layouts.Add(layout);
                }
            }
        }

        /// <summary>
        /// Writes the status-bar indices to CustomStaticIndex.xml as Goods elements with Exchange,
        /// Code and Name attributes. A null collection skips the write; an empty one writes a
        /// configuration element with no children. Only IOException is caught and logged; any other
        /// save error propagates to the caller.
        /// </summary>
        public static void SaveUserCustomStaticIndex(string userDirectory)
        {
            if (QuoteCategoryManager.StaticIndex != null)
            {
                XmlDocument document = new XmlDocument();
                XmlNode node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");

                foreach (StaticIndex index in QuoteCategoryManager.StaticIndex)
                {
                    XmlNode goodsNode = document.CreateElement("Goods");
                    root.AppendChild(goodsNode);

                    XmlAttribute attr1 = document.CreateAttribute("Exchange");
                    goodsNode.Attributes.Append(attr1);
                    attr1.Value = index.ExchangeCode;

                    XmlAttribute attr2 = document.CreateAttribute("Code");
                    goodsNode.Attributes.Append(attr2);
                    attr2.Value = index.GoodsCode;

                    XmlAttribute attr3 = document.CreateAttribute("Name");
                    goodsNode.Attributes.Append(attr3);
                    attr3.Value = index.Name;
                }
                document.AppendChild(root);

                string fileName = Path.Combine(userDirectory, "CustomStaticIndex.xml");
                try
                {
                    document.Save(fileName);
                }
                catch (IOException ex)
                {
                    AddinConsole.FileLog.Write(ex);
                }
            }
        }
        /// <summary>
        /// 载入用户自定义指数
        /// </summary>
        /// <param name="userDirectory"></param>
        public static void LoadUserCustomStaticIndex(string userDirectory)
        {
            // Builds a fresh collection and assigns it to QuoteCategoryManager.StaticIndex only
            // after every entry has been read. Any exception, including a malformed file or a
            // missing attribute, is logged and the previous collection stays. A missing file also
            // leaves it unchanged. Unlike ShowCustomStaticIndexDialog, this method does not check
            // the entries against FindGoods.
            string fileName = Path.Combine(userDirectory, "CustomStaticIndex.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(fileName))
            {
                try
                {
                    document.Load(fileName);

                    StaticIndexCollection list = new StaticIndexCollection();
                    foreach (XmlNode node in document["configuration"].ChildNodes)
                    {
                        string exchange = node.Attributes["Exchange"].Value;
                        string code = node.Attributes["Code"].Value;



                        StaticIndex index = new StaticIndex(exchange, code);

                        // Duplicates are dropped using the collection's own Contains. The Name is
                        // set only on the first occurrence, after that entry has been added.
                        if (!list.Contains(index))
                        {
                            list.Add(index);
                            index.Name = node.Attributes["Name"].Value;
                        }
                    }
                    QuoteCategoryManager.StaticIndex = list;
                }
                catch (Exception ex)
                {
                    AddinConsole.FileLog.Write(ex);
                }
            }
        }

        /// <summary>
        /// Replaces the saved column list of one quote category in QuoteCategoryDetail.xml and
        /// keeps the Head elements of all other categories. A category whose numeric value is 3 is
        /// stored as Head Code="3". An existing file must contain configuration/PriceQuoteColumns.
        /// Every Head in it must have a Code attribute, because each one is read during the search.
        /// </summary>
        public static void SaveUserQuoteCategoryDetail(string userDirectory, QuoteCategory type, Collection<QuoteCategoryDetail> qute)
        {
            int code = (int)type;
            string fileName = Path.Combine(userDirectory, "QuoteCategoryDetail.xml");
            XmlDocument document = new XmlDocument();

            XmlNode typeNode = null;
            if (File.Exists(fileName))
            {
                document.Load(fileName);
                XmlNode xmlNode = document["configuration"]["PriceQuoteColumns"];
                bool finded = false;
                foreach (XmlNode child in xmlNode.ChildNodes)
                {
                    // The comparison is between strings, so code 3 matches "3" but not "03" or "
                    // 3".
                    if (child.Attributes["Code"].Value == string.Empty + code)
                    {
                        typeNode = child;
                        finded = true;
                        break;
                    }
                }
                // When no Head exists for this category, an empty one is appended and filled in by
                // the shared block below.
                if (!finded)
                {
                    typeNode = document.CreateElement("Head");
                    xmlNode.AppendChild(typeNode);
                }

            }
            else
            {
                // A missing file gets a new declaration, configuration, PriceQuoteColumns and a
                // single Head, all built in memory before the shared block fills the Head.
                XmlNode node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                XmlNode priceQuoteNode = document.CreateElement("PriceQuoteColumns");
                root.AppendChild(priceQuoteNode);
                typeNode = document.CreateElement("Head");
                priceQuoteNode.AppendChild(typeNode);
            }


            {
                // This block serves both branches. It makes sure the Code attribute is set and a
                // Fields element exists, empties Fields, then writes one Field per detail in
                // collection order. LoadUserQuoteCategoryDetail restores that order as the column
                // order.
                if (typeNode.Attributes["Code"] == null)
                {
                    XmlAttribute attr = document.CreateAttribute("Code");
                    typeNode.Attributes.Append(attr);
                }
                typeNode.Attributes["Code"].Value = string.Empty + code;

                if (typeNode["Fields"] == null)
                {
                    XmlNode fieldsNode = document.CreateElement("Fields");
                    typeNode.AppendChild(fieldsNode);
                }
                typeNode["Fields"].InnerXml = string.Empty;
                foreach (QuoteCategoryDetail detail in qute)
                {
                    XmlNode fieldNode = document.CreateElement("Field");
                    typeNode["Fields"].AppendChild(fieldNode);

                    XmlAttribute attr3 = document.CreateAttribute("Name");
                    fieldNode.Attributes.Append(attr3);
                    attr3.Value = detail.FieldName;
                }

                // The save is not wrapped in a try, so IO errors reach the caller.
                document.Save(fileName);
            }

        }
        /// <summary>
        /// 载入自定义行情视窗布局
        /// </summary>
        /// <param name="userDirectory"></param>
        public static void LoadUserMarketCategory(string userDirectory)
        {
            // A file that fails to parse makes the method return before the current menu list is
            // cleared, so the menus already loaded stay. A missing file leaves them too. Otherwise
            // the list is emptied and refilled from configuration/CategoryMenu.
            string fileName = Path.Combine(userDirectory, "MarketCategory.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(fileName))
            {
                try
                {
                    document.Load(fileName);
                }
                catch (Exception)
                {
                    return;
                }
                XmlNode xmlNode = document["configuration"]["CategoryMenu"];

                // The list is cleared and refilled in place rather than replaced, so any code
                // holding a reference to lstCategoryMenuData sees the reloaded entries.
                CategoryMenuManager.lstCategoryMenuData.Clear();

                LoadUserMarketCategory(CategoryMenuManager.lstCategoryMenuData, xmlNode.ChildNodes);
            }
        }

        /// <summary>
        /// Recursively turns Menu elements into CategoryMenuData, with nested elements going into
        /// lstSubCateMenuData. An element whose Visible attribute does not parse as a boolean is
        /// skipped together with all of its children. Visible="False" gives a hidden entry;
        /// Visible="" drops the entry. Code, Name, Filter and Visible are all required.
        /// </summary>
        private static void LoadUserMarketCategory(ICollection<CategoryMenuData> list, XmlNodeList xmlNodeList)
        {
            foreach (XmlNode node in xmlNodeList)
            {
                CategoryMenuData data = new CategoryMenuData();
                data.strModeCode = node.Attributes["Code"].Value;
                data.strModeName = node.Attributes["Name"].Value;
                data.strSortFiler = node.Attributes["Filter"].Value;
                bool visible = true;
                if (bool.TryParse(node.Attributes["Visible"].Value, out visible))
                {
                    data.Visible = visible;
                    // The sub-collection is created only for elements that have child nodes. Leaf
                    // entries keep whatever lstSubCateMenuData a new CategoryMenuData starts with,
                    // and the recursive saver writes children only when that field is non-null.
                    if (node.HasChildNodes)
                    {
                        data.lstSubCateMenuData = new Collection<CategoryMenuData>();
                        LoadUserMarketCategory(data.lstSubCateMenuData, node.ChildNodes);
                    }
                    list.Add(data);
                }
            }
        }

        /// <summary>
        /// Reorders and filters the columns of each quote category. For every Head with a numeric
        /// Code, the saved Field names are collected, and the default details of that category are
        /// placed at the positions of their names. The result then replaces that category's entry
        /// in CurrentSource. There is no try, so a malformed file or a missing attribute throws to
        /// the caller.
        /// </summary>
        public static void LoadUserQuoteCategoryDetail(string userDirectory)
        {
            string fileName = Path.Combine(userDirectory, "QuoteCategoryDetail.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(fileName))
            {
                document.Load(fileName);
                XmlNode typesNode = document["configuration"]["PriceQuoteColumns"];

                foreach (XmlNode child in typesNode.ChildNodes)
                {
                    // Only Head elements are processed; any other element under PriceQuoteColumns
                    // is ignored.
                    if (child.Name == "Head")
                    {
                        int code = 0;
                        if (int.TryParse(child.Attributes["Code"].Value, out code))
                        {
                            QuoteCategory qc = (QuoteCategory)code;
                            Collection<string> cols = new Collection<string>();
                            foreach (XmlNode node in child["Fields"].ChildNodes)
                            {
                                cols.Add(node.Attributes["Name"].Value);
                            }
                            Collection<QuoteCategoryDetail> exits = null;
                            // The details come from QuoteCategoryManager.Default, not from
                            // CurrentSource. The saved order is therefore always applied to the
                            // full default set, and a category with no default entry keeps its
                            // current columns.
                            foreach (KeyValuePair<QuoteCategoryHead, Collection<QuoteCategoryDetail>> kvp in QuoteCategoryManager.Default)
                            {
                                if (kvp.Key.Type == qc)
                                {
                                    exits = kvp.Value;
                                    break;
                                }
                            }

                            if (exits != null)
                            {
                                // The array is sized by the number of saved names. With saved [B,
                                // A] and defaults [A, B, C] the result is [B, A], and C is dropped
                                // because it was not saved. With saved [A, X] and defaults [A, B]
                                // the result is [A, null], since X matches no default. If a name
                                // is saved twice, IndexOf finds only the first position, and the
                                // second slot stays null.
                                QuoteCategoryDetail[] temp = new QuoteCategoryDetail[cols.Count];
                                foreach (QuoteCategoryDetail node in exits)
                                {
                                    int index = cols.IndexOf(node.FieldName);
                                    if (index >= 0)
                                    {
                                        temp.SetValue(node, index);
                                    }
                                }
                                // Collection<T> wraps the array it is given instead of copying it.
                                // Because an array has a fixed size, Add or Remove on this
                                // collection throws NotSupportedException, while setting an
                                // existing index works.
                                Collection<QuoteCategoryDetail> list = new Collection<QuoteCategoryDetail>(temp);

                                foreach (KeyValuePair<QuoteCategoryHead, Collection<QuoteCategoryDetail>> kvp in QuoteCategoryManager.CurrentSource)
                                {
                                    if (kvp.Key.Type == qc)
                                    {
                                        // The loop is left immediately after writing to
                                        // CurrentSource, so the enumeration does not continue over
                                        // a collection that was just modified.
                                        QuoteCategoryManager.CurrentSource[kvp.Key] = list;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the status-bar index picker. The candidates come from fileName and are kept only
        /// when FindGoods resolves them. The current selection is taken from
        /// QuoteCategoryManager.StaticIndex. On OK the chosen indices replace StaticIndex and are
        /// saved to the user's folder. A null or empty fileName throws ArgumentNullException, after
        /// the form has already been created.
        /// </summary>
        public static void ShowCustomStaticIndexDialog(IWin32Window owner, string fileName)
        {
            CustomStaticIndexForm form = new CustomStaticIndexForm();

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (File.Exists(fileName))
            {
                XmlDocument document = new XmlDocument();
                document.Load(fileName);

                StaticIndexCollection list = new StaticIndexCollection();
                foreach (XmlNode node in document["configuration"].ChildNodes)
                {
                    string exchange = node.Attributes["Exchange"].Value;
                    string code = node.Attributes["Code"].Value;
                    StaticIndex index = new StaticIndex(exchange, code);
                    // Name is assigned whether or not the goods was found, but only resolved
                    // indices reach the list the dialog shows.
                    if (!list.Contains(index))
                    {
                        QuoteGoods goods = QuoteCategoryManager.FindGoods(index.ExchangeCode, index.GoodsCode);
                        if (goods != null)
                        {
                            list.Add(index);
                        }
                        index.Name = node.Attributes["Name"].Value;
                    }
                }

                form.DataSource = list;
                form.Selected = QuoteCategoryManager.StaticIndex;
            }
            else
            {
                // A missing file shows a message, and the dialog still opens with neither
                // DataSource nor Selected set.
                MessageDialog.Show("状态栏指数备选配置文件[" + fileName + "]丢失.");
            }

            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                QuoteCategoryManager.StaticIndex = form.Selected;
                SaveUserCustomStaticIndex(UserConfigDirectory);
            }
            form.Close();
        }

        /// <summary>
        /// Uses plate code ZXG, the code of the single plate that RebuildCustomPlate puts into a
        /// default plate file.
        /// </summary>
        public static void AddPlateGoods(QuoteGoods goods)
        {
            AddPlateGoods("ZXG", goods);
        }

        /// <summary>
        /// Adds one goods to a plate, then saves CustomPlate.xml, rebuilds the KeysWizard plate
        /// data and raises CustomPlateChanged. This happens only when the goods was not already in
        /// the list; a duplicate adds nothing, saves nothing and raises no event. Throws
        /// ApplicationException before plates are loaded, and KeyNotFoundException for an unknown
        /// plate code.
        /// </summary>
        public static void AddPlateGoods(string plateCode, QuoteGoods goods)
        {
            if (customPlate == null)
            {
                throw new ApplicationException("自定义板块尚未初始化");
            }

            if (customPlate.Contains(plateCode))
            {
                if (!customPlate[plateCode].GoodsList.Contains(goods))
                {
                    customPlate[plateCode].GoodsList.Add(goods);

                    SaveUserCustomPlate(UserConfigDirectory);
                    KeysWizard.RebuildCustomPlate();

                    if (CustomPlateChanged != null)
                    {
                        CustomPlateChanged(null, EventArgs.Empty);
                    }
                }
            }
            else
            {
                throw new KeyNotFoundException("未找到代码为" + plateCode + "的板块");
            }
        }

        /// <summary>
        /// Removes from plate ZXG; see the two-argument overload.
        /// </summary>
        public static void RemovePlateGoods(QuoteGoods goods)
        {
            RemovePlateGoods("ZXG", goods);
        }

        /// <summary>
        /// Unlike AddPlateGoods, the save, rebuild and event run even when the goods was not in the
        /// plate. The same exceptions are thrown for unloaded plates and unknown codes.
        /// </summary>
        public static void RemovePlateGoods(string plateCode, QuoteGoods goods)
        {
            if (customPlate == null)
            {
                throw new ApplicationException("自定义板块尚未初始化");
            }

            if (customPlate.Contains(plateCode))
            {

                customPlate[plateCode].GoodsList.Remove(goods);
                CustomPlateChange();
            }
            else
            {
                throw new KeyNotFoundException("未找到代码为" + plateCode + "的板块");
            }
        }

        /// <summary>
        /// The plate editor's changes are saved and announced only when it closes with OK. The form
        /// is closed in both cases.
        /// </summary>
        public static void ShowCustomPlateDialog(IWin32Window owner)
        {
            CustomPlateForm form = new CustomPlateForm();
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                CustomPlateChange();
            }
            form.Close();
        }

        /// <summary>
        /// 添加商品到自定义板块面板
        /// </summary>
        /// <param name="owner"></param>
        public static void ShowPlateGoodsDialog(IWin32Window owner)
        {
            // Symbol is cleared before the dialog opens, and the dialog is centered on its owner.
            // OK triggers the same save, rebuild and event sequence as every other plate change.
            PlateGoodsForm form = new PlateGoodsForm();


            form.Symbol = string.Empty;
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                CustomPlateChange();
            }
            form.Close();
        }

        /// <summary>
        /// Shared ending for every plate change. It writes CustomPlate.xml to the current user's
        /// folder, rebuilds the KeysWizard plate data, then raises CustomPlateChanged with a null
        /// sender. If the save throws, the rebuild and the event do not run.
        /// </summary>
        private static void CustomPlateChange()
        {
            SaveUserCustomPlate(UserConfigDirectory);
            KeysWizard.RebuildCustomPlate();

            if (CustomPlateChanged != null)
            {
                CustomPlateChanged(null, EventArgs.Empty);
            }

        }
        /// <summary>
        /// 载入用户自定义板块数据
        /// </summary>
        /// <param name="userDirectory">当前用户配置文件目录</param>
        public static void LoadUserCustomPlate(string userDirectory)
        {
            // The whole load runs under platelock, so two loads cannot interleave while replacing
            // customPlate. Only this method takes the lock; saving and adding or removing goods do
            // not.
            lock (platelock)
            {
                string fileName = Path.Combine(userDirectory, "CustomPlate.xml");
                XmlDocument document = new XmlDocument();
                if (File.Exists(fileName))
                {
                    // A file that fails to parse is logged and replaced in memory by the default
                    // plate document, and a missing file uses the same default. Neither case
                    // writes the file here; the default reaches disk only on the next
                    // SaveUserCustomPlate.
                    try
                    {
                        document.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        AddinConsole.FileLog.Write(ex);
                        RebuildCustomPlate(document);
                    }
                }
                else
                {
                    RebuildCustomPlate(document);
                }
                try
                {
                    // customPlate is replaced before parsing starts. If an exception occurs
                    // midway, customPlate keeps the plates read so far, while
                    // QuoteCategoryManager.CustomPlate keeps its old value because it is assigned
                    // only after the loop.
                    customPlate = new PlateCollection();
                    foreach (XmlNode node in document["configuration"].ChildNodes)
                    {
                        string code = node.Attributes["Code"].Value;
                        string name = node.Attributes["Name"].Value;
                        string color = node.Attributes["Color"].Value;
                        string strReadOnly = node.Attributes["ReadOnly"].Value;
                        Plate plate = new Plate(code, name);

                        bool bIsReadOnly = false;
                        // "true" and "True" parse as true; any other text, including an empty
                        // value, gives false.
                        if (!bool.TryParse(strReadOnly, out bIsReadOnly))
                            bIsReadOnly = false;

                        plate.ReadOnly = bIsReadOnly;
                        // ConvertFromString accepts the forms ColorConverter knows, such as named
                        // colors or #-prefixed hex. An unrecognized string throws, the outer catch
                        // logs the failure, and the remaining plates are not loaded.
                        plate.Color = (Color)colorbuild.ConvertFromString(color);

                        // A plate element with no content skips the goods loop and is added as an
                        // empty plate.
                        if (!string.IsNullOrEmpty(node.InnerXml))
                        {
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                string exchange = child.Attributes["Exchange"].Value;
                                string symbol = child.Attributes["Code"].Value;

                                // Goods that FindGoods cannot resolve are skipped. Because
                                // SaveUserCustomPlate writes from GoodsList, those goods are gone
                                // from the file after the next save. The quote data that FindGoods
                                // searches must therefore be ready before plates are loaded.
                                QuoteGoods goods = QuoteCategoryManager.FindGoods(exchange, symbol);
                                if (goods != null)
                                {
                                    plate.GoodsList.Add(goods);
                                    AddinConsole.FileLog.Write("载入用户自定义板块" + plate.Name + ":" + goods.GoodsCode);
                                }
                            }
                        }
                        customPlate.Add(plate);
                    }
                    // The plates are published to QuoteCategoryManager, and the KeysWizard data is
                    // rebuilt, only once every plate has been parsed.
                    QuoteCategoryManager.CustomPlate = customPlate;
                    KeysWizard.RebuildCustomPlate();
                }
                catch
                {
                    AddinConsole.FileLog.Write("载入用户自定义板块出错");
                }
            }

        }

        /// <summary>
        /// 若载入用户自定义板块出错或不存在时重新生成该文件
        /// </summary>
        /// <param name="document">XmlDocument对象，带有ZXG的Plate节点</param>
        private static void RebuildCustomPlate(XmlDocument document)
        {
            // The default document is a configuration element holding one read-only Plate with
            // code ZXG, a display name and a color. LoadXml discards whatever the document held
            // before, including anything partly loaded.
            string content = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><configuration><Plate Code=\"ZXG\" Name=\"自选股\" ReadOnly=\"True\" Color=\"#ff02e2f4\"/></configuration>";
            document.LoadXml(content);
        }

        /// <summary>
        /// 保存用户自定义板块数据
        /// </summary>
        /// <param name="userDirectory">当前用户配置文件目录</param>
        public static void SaveUserCustomPlate(string userDirectory)
        {
            // Writes every plate in CustomPlate to CustomPlate.xml as a Plate element with Code,
            // Name, ReadOnly and Color, plus one Goods child per entry holding Exchange and Code.
            // Nothing is written while CustomPlate is null. Save errors propagate to the caller.
            if (CustomPlate != null)
            {
                XmlDocument document = new XmlDocument();
                XmlNode node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                foreach (Plate plate in CustomPlate)
                {
                    XmlNode plateNode = document.CreateElement("Plate");
                    root.AppendChild(plateNode);

                    XmlAttribute attr1 = document.CreateAttribute("Code");
                    plateNode.Attributes.Append(attr1);
                    attr1.Value = plate.Code;

                    XmlAttribute attr2 = document.CreateAttribute("Name");
                    plateNode.Attributes.Append(attr2);
                    attr2.Value = plate.Name;

                    XmlAttribute attr3 = document.CreateAttribute("ReadOnly");
                    plateNode.Attributes.Append(attr3);
                    // bool.ToString writes "True" or "False", which bool.TryParse in the loader
                    // reads back.
                    attr3.Value = plate.ReadOnly.ToString();

                    XmlAttribute attr6 = document.CreateAttribute("Color");
                    plateNode.Attributes.Append(attr6);
                    // The string is produced by the same converter that parses it on load, so the
                    // color round-trips.
                    attr6.Value = colorbuild.ConvertToString(plate.Color);
                    foreach (GoodsBase goods in plate.GoodsList)
                    {
                        XmlNode goodsNode = document.CreateElement("Goods");
                        plateNode.AppendChild(goodsNode);

                        XmlAttribute attr4 = document.CreateAttribute("Exchange");
                        goodsNode.Attributes.Append(attr4);
                        attr4.Value = goods.ExchangeCode;

                        XmlAttribute attr5 = document.CreateAttribute("Code");
                        goodsNode.Attributes.Append(attr5);
                        attr5.Value = goods.GoodsCode;
                    }
                }

                string fileName = Path.Combine(userDirectory, "CustomPlate.xml");
                document.Save(fileName);
            }
        }
        /// <summary>
        /// 修改或排序左侧栏行情视窗
        /// </summary>
        /// <param name="owner"></param>
        public static void ShowQuoteNavigate(IWin32Window owner)
        {
            // The left-side quote navigation menu is saved to the user folder only when the dialog
            // closes with OK.
            SetQuoteNavigateForm form = new SetQuoteNavigateForm();
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                SaveUserMarketCategory(UserConfigDirectory);
            }
            form.Close();
        }
        /// <summary>
        /// 保存左侧栏行情视窗自定义信息
        /// </summary>
        /// <param name="userDirectory"></param>
        public static void SaveUserMarketCategory(string userDirectory)
        {
            // Nothing is written while the menu list is null. An empty list writes a CategoryMenu
            // element with no children, which the loader reads back as an empty menu.
            if (CategoryMenuManager.lstCategoryMenuData != null)
            {
                string fileName = Path.Combine(userDirectory, "MarketCategory.xml");
                XmlDocument document = new XmlDocument();

                XmlNode node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                XmlNode categoryNode = document.CreateElement("CategoryMenu");
                root.AppendChild(categoryNode);

                SaveUserMarketCategory(document, categoryNode, CategoryMenuManager.lstCategoryMenuData);
                document.Save(fileName);
            }

        }

        /// <summary>
        /// Recursive writer that mirrors the private loader. Each entry becomes a Menu element with
        /// Code, Name, Filter and Visible attributes, and its sub-entries are nested inside it. The
        /// loader drops any entry whose Visible does not parse as a boolean, so this attribute must
        /// stay boolean text.
        /// </summary>
        private static void SaveUserMarketCategory(XmlDocument document, XmlNode nodeParent, ICollection<CategoryMenuData> list)
        {
            if (list != null)
            {
                foreach (CategoryMenuData data in list)
                {
                    XmlNode modeNode = document.CreateElement("Menu");

                    XmlAttribute modeAttr = document.CreateAttribute("Code");
                    modeAttr.Value = data.strModeCode;
                    modeNode.Attributes.Append(modeAttr);

                    XmlAttribute modeAttr1 = document.CreateAttribute("Name");
                    modeAttr1.Value = data.strModeName;
                    modeNode.Attributes.Append(modeAttr1);

                    XmlAttribute modeAttr2 = document.CreateAttribute("Filter");
                    modeAttr2.Value = data.strSortFiler;
                    modeNode.Attributes.Append(modeAttr2);

                    XmlAttribute modeAttr3 = document.CreateAttribute("Visible");
                    // Concatenation writes "True" or "False", which bool.TryParse reads back.
                    modeAttr3.Value = string.Empty + data.Visible;
                    modeNode.Attributes.Append(modeAttr3);

                    if (data.lstSubCateMenuData != null)
                    {
                        SaveUserMarketCategory(document, modeNode, data.lstSubCateMenuData);
                    }
                    // Children are attached to modeNode before modeNode is attached to its parent;
                    // the resulting document order is the same either way.
                    nodeParent.AppendChild(modeNode);
                }
            }

        }

        public static void SaveUseQuoteCategoryDetailColumn(QuoteCategory type, Collection<QuoteCategoryDetail> qute)
        {
            // Writes one category's columns into the current user's folder; UserConfigDirectory
            // must not be null.
            SaveUserQuoteCategoryDetail(UserConfigDirectory, type, qute);
        }

        /// <summary>
        /// On OK the options are saved and UserOptionsChanged is raised. A cancelled dialog writes
        /// nothing and raises nothing.
        /// </summary>
        public static void ShowOptionDialog(IWin32Window owner)
        {
            OptionForm form = new OptionForm();
            form.BringToFront();
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                ApplicationOptions.Default.Save(UserConfigDirectory);
                if (UserOptionsChanged != null)
                {
                    UserOptionsChanged(null, EventArgs.Empty);
                }
            }
            form.Close();
        }

        /// <summary>
        /// 添加用户自定义商品到板块
        /// </summary>
        /// <param name="goods">要添加的自定义商品</param>
        /// <param name="window">父窗体</param>
        public static void AddCustomGoods(QuoteGoods goods, IWin32Window window)
        {
            // Adds a goods to plate ZXG and tells the user the outcome. If no plates exist, or the
            // goods is already in ZXG, a message is shown and nothing changes. AddPlateGoods
            // repeats the duplicate check, but checking here lets the user see a message instead
            // of nothing.
            if (CustomPlate == null || CustomPlate.Count == 0)
            {
                MessageDialog.Show(window, "板块还没有创建！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (UserManager.CustomPlate["ZXG"].GoodsList.Contains(goods))
            {
                MessageDialog.Show(window, "此商品已存在于板块中！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // This call is not inside a try, unlike in the plate-code overload, so its exceptions
            // reach the caller.
            AddPlateGoods(goods);
            MessageDialog.Show(window, "添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 添加用户自定义商品到板块
        /// </summary>
        /// <param name="goods">要添加的自定义商品</param>
        /// <param name="window">父窗体</param>
        public static void AddCustomGoods(QuoteGoods goods, string plateCode, IWin32Window window)
        {
            // Same flow for any plate code. Exceptions thrown by AddPlateGoods are shown as a
            // message. The plate lookup in the duplicate check runs before the try, so an unknown
            // code fails there rather than being reported.
            if (CustomPlate == null || CustomPlate.Count == 0)
            {
                MessageDialog.Show(window, "板块还没有创建！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (UserManager.CustomPlate[plateCode].GoodsList.Contains(goods))
            {
                MessageDialog.Show(window, "此商品已存在于板块中！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            try
            {
                AddPlateGoods(plateCode, goods);
                MessageDialog.Show(window, "添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageDialog.Show(window, ex.Message, "提示");
            }
        }

        /// <summary>
        /// 移除用户自定义商品从板块
        /// </summary>
        /// <param name="goods">要移除的自定义商品</param>
        /// <param name="windows">父窗体</param>
        public static void RemoveCustomGoods(QuoteGoods goods, IWin32Window windows)
        {
            // Only plate ZXG is checked and changed; the same goods in other plates is left alone.
            if (CustomPlate == null || CustomPlate.Count == 0)
            {
                MessageDialog.Show(windows, "板块还没有创建！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (UserManager.CustomPlate["ZXG"].GoodsList.Contains(goods))
            {
                RemovePlateGoods(goods);
                MessageDialog.Show(windows, "移除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            MessageDialog.Show(windows, "该商品不存在于自选股中！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 判断商品是否已经
        /// </summary>
        /// <param name="goods">商品对象</param>
        /// <returns>返回判断结果TRUE表示商品已经存在于用户自定义板块中，反之亦然</returns>
        public static bool IsExistGoodsPlate(QuoteGoods goods)
        {
            // Returns true when the goods is in any plate, not only ZXG. A null goods returns
            // false without touching the plates. Plates must be loaded, because enumerating a null
            // CustomPlate throws NullReferenceException.
            if (goods == null)
            {
                return false;
            }
            bool b = false;
            foreach (Plate plate in UserManager.CustomPlate)
            {
                if (plate.GoodsList.Contains(goods))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        public static void ShowSaveStockToPlate(IWin32Window owner, Collection<QuoteGoods> goodlist)
        {
            // The form saves a whole list of goods into a plate; on OK the shared plate-change
            // sequence saves and announces the result.
            SaveGoodsToPlateForm form = new SaveGoodsToPlateForm(goodlist);
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                CustomPlateChange();
            }
            form.Close();
        }

        public static void ShowCustomChooseToPlate(IWin32Window owner, OperateType type, QuoteGoods goods)
        {
            // Same as ShowSaveStockToPlate but for a single goods, with the operation type passed
            // through to the form.
            SaveGoodsToPlateForm form = new SaveGoodsToPlateForm(type, goods);
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                CustomPlateChange();
            }
            form.Close();
        }

        /// <summary>
        /// 保存自定义因子到配置文件
        /// </summary>
        /// <param name="customfactorlist"></param>
        public static void SaveCustomFactor(Collection<CustomFactor> customfactorlist)
        {
            // Rewrites CustomFactor.xml in the current user's folder. For an existing file,
            // configuration/CustomFactors is emptied and refilled, and anything else under
            // configuration is kept. For a new file, a declaration, configuration and
            // CustomFactors are created. Both branches write the same CustomFactor shape with four
            // attributes, and the event is raised only after the save succeeds.
            string fileName = Path.Combine(UserConfigDirectory, "CustomFactor.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(fileName))
            {
                document.Load(fileName);
                XmlNode root = document["configuration"]["CustomFactors"];
                // RemoveAll removes the CustomFactors element's own attributes as well as its
                // children.
                root.RemoveAll();
                foreach (CustomFactor factor in customfactorlist)
                {
                    XmlNode node = document.CreateElement("CustomFactor");

                    XmlAttribute attr1 = document.CreateAttribute("FactorName");
                    node.Attributes.Append(attr1);
                    attr1.Value = factor.FactorName;

                    XmlAttribute attr2 = document.CreateAttribute("Explanation");
                    node.Attributes.Append(attr2);
                    attr2.Value = factor.Explanation;

                    XmlAttribute attr3 = document.CreateAttribute("Formula");
                    node.Attributes.Append(attr3);
                    attr3.Value = factor.Formula;

                    XmlAttribute attr4 = document.CreateAttribute("FormulaDescription");
                    node.Attributes.Append(attr4);
                    attr4.Value = factor.FormulaDescription;

                    root.AppendChild(node);
                }
            }
            else
            {
                XmlNode node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                XmlNode factorsNode = document.CreateElement("CustomFactors");
                root.AppendChild(factorsNode);
                foreach (CustomFactor factor in customfactorlist)
                {
                    XmlNode node2 = document.CreateElement("CustomFactor");

                    XmlAttribute attr1 = document.CreateAttribute("FactorName");
                    node2.Attributes.Append(attr1);
                    attr1.Value = factor.FactorName;

                    XmlAttribute attr2 = document.CreateAttribute("Explanation");
                    node2.Attributes.Append(attr2);
                    attr2.Value = factor.Explanation;

                    XmlAttribute attr3 = document.CreateAttribute("Formula");
                    node2.Attributes.Append(attr3);
                    attr3.Value = factor.Formula;

                    XmlAttribute attr4 = document.CreateAttribute("FormulaDescription");
                    node2.Attributes.Append(attr4);
                    attr4.Value = factor.FormulaDescription;

                    factorsNode.AppendChild(node2);
                }
            }
            document.Save(fileName);
            if (CustomFactorChanged != null)
            {
                CustomFactorChanged(null, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 装载自定义因子
        /// </summary>
        /// <returns></returns>
        public static Collection<CustomFactor> LoadCustomFactor()
        {
            // Returns an empty collection when the file is missing. Otherwise it returns one
            // CustomFactor per child of configuration/CustomFactors, in file order, and each child
            // must have all four attributes.
            Collection<CustomFactor> list = new Collection<CustomFactor>();
            string fileName = Path.Combine(UserConfigDirectory, "CustomFactor.xml");
            if (File.Exists(fileName))
            {
                XmlDocument document = new XmlDocument();
                document.Load(fileName);
                XmlNode node = document["configuration"]["CustomFactors"];
                foreach (XmlNode child in node.ChildNodes)
                {
                    string name = child.Attributes["FactorName"].Value;
                    string explain = child.Attributes["Explanation"].Value;
                    string formula = child.Attributes["Formula"].Value;
                    string desc = child.Attributes["FormulaDescription"].Value;
                    CustomFactor customFactor = new CustomFactor(name, explain, formula, desc);
                    list.Add(customFactor);
                }
            }
            return list;
        }
        /// <summary>
        /// 装载当前自定义条件表
        /// </summary>
        /// <returns></returns>
        public static Collection<DataDistillPlateType> LoadDistllPlates()
        {
            // Reads DistllPlate.xml into a list of tables. Each Table element gives Name, Range
            // and DistllType, and its children are sorted into columns or view entries by their
            // type attribute. There is no catch, so parse and format errors reach the caller.
            Collection<DataDistillPlateType> list = new Collection<DataDistillPlateType>();
            DataDistillPlateType dt = null;
            ViewSchema view = null;
            DstillTableType dtt = null;
            string fileName = Path.Combine(UserConfigDirectory, "DistllPlate.xml");
            if (File.Exists(fileName))
            {
                XmlDocument document = new XmlDocument();
                document.Load(fileName);
                XmlNode node = document["configuration"]["DistllTable"];
                foreach (XmlNode child in node.ChildNodes)
                {
                    dt = new DataDistillPlateType();
                    dt.Tablename = child.Attributes["Name"].Value;
                    dt.StrRange = child.Attributes["Range"].Value;
                    dt.DistllType = child.Attributes["DistllType"].Value;
                    foreach (XmlNode child2 in child.ChildNodes)
                    {
                        // Only the trimmed type attribute decides; element names are never
                        // checked. " 1 " counts as a column, "2" as a view entry, and any other
                        // value is ignored. A child without a type attribute throws
                        // NullReferenceException.
                        string str = child2.Attributes["type"].Value.Trim();
                        if (str == "1")
                        {
                            dtt = new DstillTableType();
                            dtt.ID = child2.Attributes["ID"].Value;
                            dtt.Factor1 = child2.Attributes["Factor1"].Value;
                            dtt.Factor2 = child2.Attributes["Factor2"].Value;
                            dtt.FactorId = child2.Attributes["FactorId"].Value;
                            dtt.Factorname = child2.Attributes["Factorname"].Value;
                            dtt.Time = child2.Attributes["Time"].Value;
                            dtt.Unit = child2.Attributes["Unit"].Value;
                            dtt.CodeName = child2.Attributes["CodeName"].Value;
                            dtt.TbName = child2.Attributes["TbName"].Value;
                            dt.Columnlist.Add(dtt);
                        }
                        else if (str == "2")
                        {
                            view = new ViewSchema();
                            view.caption = child2.Attributes["caption"].Value;
                            view.fieldName = child2.Attributes["fieldName"].Value;
                            view.Name = child2.Attributes["Name"].Value;
                            // Convert.ToInt32 throws FormatException for text such as "" or
                            // "12.5", so one bad view entry stops the whole load.
                            view.rowCount = Convert.ToInt32(child2.Attributes["rowCount"].Value);
                            view.width = Convert.ToInt32(child2.Attributes["width"].Value);
                            dt.View.Add(view);
                        }
                    }
                    list.Add(dt);
                }
            }
            return list;
        }
        /// <summary>
        /// 保存一个自定义条件列表
        /// </summary>
        /// <param name="list"></param>
        public static void SaveDistllPlate(Collection<DataDistillPlateType> list)
        {
            // Writes the given tables to DistllPlate.xml. It replaces the contents of DistllTable
            // in an existing file, or creates a new file. Each table becomes a Table element;
            // Columnlist entries become Clounm elements with type "1" and View entries become
            // Secheam elements with type "2". LoadDistllPlates dispatches on those type values.
            string fileName = Path.Combine(UserConfigDirectory, "DistllPlate.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(fileName))
            {
                document.Load(fileName);
                XmlNode xml = document["configuration"]["DistllTable"];
                // RemoveAll clears the DistllTable element's attributes as well as every old
                // table.
                xml.RemoveAll();
                foreach (DataDistillPlateType table in list)
                {
                    XmlNode tab = document.CreateElement("Table");
                    #region 表名

                    XmlAttribute tname = document.CreateAttribute("Name");
                    tab.Attributes.Append(tname);
                    tname.Value = table.Tablename;

                    XmlAttribute range = document.CreateAttribute("Range");
                    tab.Attributes.Append(range);
                    range.Value = table.StrRange;

                    XmlAttribute distllType = document.CreateAttribute("DistllType");
                    tab.Attributes.Append(distllType);
                    distllType.Value = table.DistllType;
                    #endregion

                    #region 表
                    foreach (DstillTableType dtt in table.Columnlist)
                    {
                        XmlNode dtType = document.CreateElement("Clounm");
                        tab.AppendChild(dtType);

                        XmlAttribute type = document.CreateAttribute("ID");
                        dtType.Attributes.Append(type);
                        type.Value = dtt.ID;

                        XmlAttribute types = document.CreateAttribute("type");
                        dtType.Attributes.Append(types);
                        // This fixed "1" is what sends the element to the column branch of
                        // LoadDistllPlates.
                        types.Value = "1";

                        XmlAttribute cname1 = document.CreateAttribute("Factor1");
                        dtType.Attributes.Append(cname1);
                        cname1.Value = dtt.Factor1;

                        XmlAttribute cname2 = document.CreateAttribute("Factor2");
                        dtType.Attributes.Append(cname2);
                        cname2.Value = dtt.Factor2;

                        XmlAttribute cname3 = document.CreateAttribute("Unit");
                        dtType.Attributes.Append(cname3);
                        cname3.Value = dtt.Unit;


                        XmlAttribute cname = document.CreateAttribute("Factorname");
                        dtType.Attributes.Append(cname);
                        cname.Value = dtt.Factorname;

                        XmlAttribute cname4 = document.CreateAttribute("FactorId");
                        dtType.Attributes.Append(cname4);
                        cname4.Value = dtt.FactorId;

                        XmlAttribute ctime = document.CreateAttribute("Time");
                        dtType.Attributes.Append(ctime);
                        ctime.Value = dtt.Time;

                        XmlAttribute ctbname = document.CreateAttribute("TbName");
                        dtType.Attributes.Append(ctbname);
                        ctbname.Value = dtt.TbName;

                        XmlAttribute ccodename = document.CreateAttribute("CodeName");
                        dtType.Attributes.Append(ccodename);
                        ccodename.Value = dtt.CodeName;
                    }
                    foreach (ViewSchema vs in table.View)
                    {
                        XmlNode dtType = document.CreateElement("Secheam");
                        tab.AppendChild(dtType);

                        XmlAttribute ctype = document.CreateAttribute("type");
                        dtType.Attributes.Append(ctype);
                        ctype.Value = "2";

                        XmlAttribute cwidth = document.CreateAttribute("width");
                        dtType.Attributes.Append(cwidth);
                        // Integers are written as plain text, and Convert.ToInt32 reads them back.
                        cwidth.Value = vs.width + string.Empty;

                        XmlAttribute crow = document.CreateAttribute("rowCount");
                        dtType.Attributes.Append(crow);
                        crow.Value = vs.rowCount + string.Empty;

                        XmlAttribute ccaption = document.CreateAttribute("caption");
                        dtType.Attributes.Append(ccaption);
                        ccaption.Value = vs.caption;

                        XmlAttribute cfield = document.CreateAttribute("fieldName");
                        dtType.Attributes.Append(cfield);
                        cfield.Value = vs.fieldName;

                        XmlAttribute cname = document.CreateAttribute("Name");
                        dtType.Attributes.Append(cname);
                        cname.Value = vs.Name;
                    }
                    #endregion
                    // Each table is attached only after all of its columns and view entries are
                    // built.
                    xml.AppendChild(tab);
                }
            }
            else
            {
                XmlNode node;
                node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                //创建列表节点
                XmlNode column = document.CreateElement("DistllTable");
                root.AppendChild(column);
                foreach (DataDistillPlateType table in list)
                {
                    //创建每列节点
                    XmlNode tab = document.CreateElement("Table");
                    #region 表名

                    XmlAttribute tname = document.CreateAttribute("Name");
                    tab.Attributes.Append(tname);
                    tname.Value = table.Tablename;

                    XmlAttribute range = document.CreateAttribute("Range");
                    tab.Attributes.Append(range);
                    range.Value = table.StrRange;

                    XmlAttribute distllType = document.CreateAttribute("DistllType");
                    tab.Attributes.Append(distllType);
                    distllType.Value = table.DistllType;
                    #endregion

                    #region 表
                    foreach (DstillTableType dtt in table.Columnlist)
                    {
                        XmlNode dtType = document.CreateElement("Clounm");
                        tab.AppendChild(dtType);

                        XmlAttribute type = document.CreateAttribute("ID");
                        dtType.Attributes.Append(type);
                        type.Value = dtt.ID;

                        XmlAttribute types = document.CreateAttribute("type");
                        dtType.Attributes.Append(types);
                        // Both branches build the same element shape. A change to one needs the
                        // same change to the other, so that LoadDistllPlates keeps reading files
                        // from either.
                        types.Value = "1";

                        XmlAttribute cname1 = document.CreateAttribute("Factor1");
                        dtType.Attributes.Append(cname1);
                        cname1.Value = dtt.Factor1;

                        XmlAttribute cname2 = document.CreateAttribute("Factor2");
                        dtType.Attributes.Append(cname2);
                        cname2.Value = dtt.Factor2;

                        XmlAttribute cname3 = document.CreateAttribute("Unit");
                        dtType.Attributes.Append(cname3);
                        cname3.Value = dtt.Unit;


                        XmlAttribute cname = document.CreateAttribute("Factorname");
                        dtType.Attributes.Append(cname);
                        cname.Value = dtt.Factorname;

                        XmlAttribute cname4 = document.CreateAttribute("FactorId");
                        dtType.Attributes.Append(cname4);
                        cname4.Value = dtt.FactorId;

                        XmlAttribute ctime = document.CreateAttribute("Time");
                        dtType.Attributes.Append(ctime);
                        ctime.Value = dtt.Time;

                        XmlAttribute ctbname = document.CreateAttribute("TbName");
                        dtType.Attributes.Append(ctbname);
                        ctbname.Value = dtt.TbName;

                        XmlAttribute ccodename = document.CreateAttribute("CodeName");
                        dtType.Attributes.Append(ccodename);
                        ccodename.Value = dtt.CodeName;
                    }
                    foreach (ViewSchema vs in table.View)
                    {
                        XmlNode dtType = document.CreateElement("Secheam");
                        tab.AppendChild(dtType);

                        XmlAttribute ctype = document.CreateAttribute("type");
                        dtType.Attributes.Append(ctype);
                        ctype.Value = "2";

                        XmlAttribute cwidth = document.CreateAttribute("width");
                        dtType.Attributes.Append(cwidth);
                        cwidth.Value = vs.width + string.Empty;

                        XmlAttribute crow = document.CreateAttribute("rowCount");
                        dtType.Attributes.Append(crow);
                        crow.Value = vs.rowCount + string.Empty;

                        XmlAttribute ccaption = document.CreateAttribute("caption");
                        dtType.Attributes.Append(ccaption);
                        ccaption.Value = vs.caption;

                        XmlAttribute cfield = document.CreateAttribute("fieldName");
                        dtType.Attributes.Append(cfield);
                        cfield.Value = vs.fieldName;

                        XmlAttribute cname = document.CreateAttribute("Name");
                        dtType.Attributes.Append(cname);
                        cname.Value = vs.Name;
                    }
                    #endregion
                    column.AppendChild(tab);
                }
            }
            // One save serves both branches, and IO errors propagate.
            document.Save(fileName);
        }
        /// <summary>
        /// 打开保存自定义条件表单
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="table"></param>
        /// <param name="rang"></param>
        public static void ShowSaveDistllForm(IWin32Window owner, DataDistillPlateType table, string rang)
        {
            // On OK, form.List is passed to SaveDistllPlate, which replaces all saved tables with
            // that list.
            SaveDistllPlateForm form = new SaveDistllPlateForm(table, rang);
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                SaveDistllPlate(form.List);
            }
        }
        /// <summary>
        /// 形成一个当前自定义条件表
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="type"></param>
        public static DataDistillPlateType ShowDistllForm(IWin32Window owner, int type)
        {
            // Returns the table the form produced on OK, and null when the dialog is cancelled.
            OpenPlateForm form = new OpenPlateForm(type);
            DataDistillPlateType dt = null;
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                dt = form.dt;
            }
            form.Close();
            return dt;
        }
        /// <summary>
        /// 保存添加投资随笔到磁盘
        /// </summary>
        /// <param name="CurrLogs"></param>
        public static void SaveInserstLogs(Collection<InvestLogs> CurrLogs)
        {
            // Logs live in an InvestLogData subfolder of the user directory, which is created on
            // demand.
            string investlogpath = Path.Combine(UserConfigDirectory, "InvestLogData");
            if (!Directory.Exists(investlogpath))
            {
                Directory.CreateDirectory(investlogpath);
            }
            string fileName = Path.Combine(investlogpath, "InvestLog.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(fileName))
            {
                document.Load(fileName);
                XmlNode root2 = document["configuration"];
                // RemoveAll empties the configuration root, including its attributes. The XML
                // declaration sits outside the root and is kept.
                root2.RemoveAll();
                foreach (InvestLogs il in CurrLogs)
                {
                    XmlNode node = document.CreateElement("InvestLog");

                    XmlAttribute attr1 = document.CreateAttribute("ID");
                    node.Attributes.Append(attr1);
                    attr1.Value = il.ID;

                    XmlAttribute attr2 = document.CreateAttribute("GoodCode");
                    node.Attributes.Append(attr2);
                    attr2.Value = il.GoodCode;

                    XmlAttribute attr3 = document.CreateAttribute("GoodName");
                    node.Attributes.Append(attr3);
                    attr3.Value = il.GoodName;

                    XmlAttribute attr4 = document.CreateAttribute("ExchangeCode");
                    node.Attributes.Append(attr4);
                    attr4.Value = il.ExchangeCode;

                    XmlAttribute attr5 = document.CreateAttribute("ModifyTime");
                    node.Attributes.Append(attr5);
                    attr5.Value = il.ModifyTime;

                    XmlAttribute attr6 = document.CreateAttribute("Caption");
                    node.Attributes.Append(attr6);
                    attr6.Value = il.Caption;

                    XmlAttribute attr7 = document.CreateAttribute("textAlign");
                    node.Attributes.Append(attr7);
                    // Alignment is stored as a number: Left 0, Right 1, Center 2, and any other
                    // value 0. LoadInvestLog casts the number straight to TextAlign, so this
                    // mapping must agree with TextAlign's numeric values for alignment to
                    // round-trip.
                    switch (il.textAign)
                    {
                        case TextAlign.Left:
                            attr7.Value = "0";
                            break;
                        case TextAlign.Right:
                            attr7.Value = "1";
                            break;
                        case TextAlign.Center:
                            attr7.Value = "2";
                            break;
                        default:
                            attr7.Value = "0";
                            break;
                    }


                    // "Content" is only the section's initial text; the next line replaces it with
                    // the log body. A CDATA section keeps markup characters in the body unescaped.
                    XmlCDataSection attr8 = document.CreateCDataSection("Content");
                    attr8.Value = il.Content;
                    node.AppendChild(attr8);

                    root2.AppendChild(node);
                }
            }
            else
            {
                XmlNode root = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(root);
                XmlNode root2 = document.CreateElement("configuration");
                document.AppendChild(root2);
                foreach (InvestLogs il in CurrLogs)
                {
                    XmlNode node = document.CreateElement("InvestLog");

                    XmlAttribute attr1 = document.CreateAttribute("ID");
                    node.Attributes.Append(attr1);
                    attr1.Value = il.ID;

                    XmlAttribute attr2 = document.CreateAttribute("GoodCode");
                    node.Attributes.Append(attr2);
                    attr2.Value = il.GoodCode;

                    XmlAttribute attr3 = document.CreateAttribute("GoodName");
                    node.Attributes.Append(attr3);
                    attr3.Value = il.GoodName;

                    XmlAttribute attr4 = document.CreateAttribute("ExchangeCode");
                    node.Attributes.Append(attr4);
                    attr4.Value = il.ExchangeCode;

                    XmlAttribute attr5 = document.CreateAttribute("ModifyTime");
                    node.Attributes.Append(attr5);
                    attr5.Value = il.ModifyTime;

                    XmlAttribute attr6 = document.CreateAttribute("Caption");
                    node.Attributes.Append(attr6);
                    attr6.Value = il.Caption;

                    XmlAttribute attr7 = document.CreateAttribute("textAlign");
                    node.Attributes.Append(attr7);
                    switch (il.textAign)
                    {
                        case TextAlign.Left:
                            attr7.Value = "0";
                            break;
                        case TextAlign.Right:
                            attr7.Value = "1";
                            break;
                        case TextAlign.Center:
                            attr7.Value = "2";
                            break;
                        default:
                            attr7.Value = "0";
                            break;
                    }

                    XmlCDataSection attr8 = document.CreateCDataSection("Content");
                    attr8.Value = il.Content;
                    node.AppendChild(attr8);

                    root2.AppendChild(node);
                }
            }
            document.Save(fileName);

            // The event follows the save, so handlers that reload the file see the new logs.
            if (InvestLogChanged != null)
            {
                InvestLogChanged(null, new EventArgs());
            }
        }
        /// <summary>
        /// 装载投资日记
        /// </summary>
        public static Collection<InvestLogs> LoadInvestLog()
        {
            // Returns an empty collection when the file is missing. Each child of configuration
            // must carry ID, GoodCode, GoodName, ExchangeCode, ModifyTime and Caption; textAlign
            // is optional.
            Collection<InvestLogs> LogCol = new Collection<InvestLogs>();
            string investlogpath = Path.Combine(UserConfigDirectory, "InvestLogData");
            string fileName = Path.Combine(investlogpath, "InvestLog.xml");
            if (File.Exists(fileName))
            {
                XmlDocument document = new XmlDocument();
                document.Load(fileName);
                XmlNode node = document["configuration"];
                foreach (XmlNode child in node.ChildNodes)
                {
                    string id = child.Attributes["ID"].Value;
                    string code = child.Attributes["GoodCode"].Value;
                    string name = child.Attributes["GoodName"].Value;
                    string excode = child.Attributes["ExchangeCode"].Value;
                    string time = child.Attributes["ModifyTime"].Value;
                    string pisman = child.Attributes["Caption"].Value;
                    // This default text is used when an element has no child node. Otherwise the
                    // value of the first child is used, which is the CDATA section SaveInserstLogs
                    // writes.
                    string content = "没有内容！";
                    if (child.HasChildNodes)
                    {
                        content = child.ChildNodes[0].Value;
                    }
                    int result = 0;
                    TextAlign align = TextAlign.Left;

                    // Files without textAlign, or with a value that is not an integer, load as
                    // Left. An integer is cast without a range check.
                    if (child.Attributes["textAlign"] != null)
                    {
                        if (int.TryParse(child.Attributes["textAlign"].Value, out result))
                        {
                            align = (TextAlign)result;
                        }
                    }

                    InvestLogs log = new InvestLogs(id, code, name, excode, time, pisman, content, align);

                    LogCol.Add(log);
                }
            }
            return LogCol;
        }
        /// <summary>
        /// 保存价位警戒数据
        /// </summary>
        /// <param name="predlist"></param>
        public static void SavePredictVigilance(Collection<PredictVigilance> predlist)
        {
            // Writes price alerts to PredictVigilanceData.xml, one PredictVigilance element with
            // seventeen attributes per alert. An existing file has its configuration root emptied
            // before the entries are written again; otherwise a new declaration and root are
            // created. Both branches write the same attributes.
            string filename = Path.Combine(UserConfigDirectory, "PredictVigilanceData.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(filename))
            {
                document.Load(filename);
                XmlNode root2 = document["configuration"];
                root2.RemoveAll();
                foreach (PredictVigilance pred in predlist)
                {
                    XmlNode node = document.CreateElement("PredictVigilance");
                    XmlAttribute attr1 = document.CreateAttribute("GoodCode");
                    node.Attributes.Append(attr1);
                    attr1.Value = pred.GoodCode;

                    XmlAttribute attr2 = document.CreateAttribute("ExchangeCode");
                    node.Attributes.Append(attr2);
                    attr2.Value = pred.ExchangeCode;

                    XmlAttribute attr3 = document.CreateAttribute("GoodName");
                    node.Attributes.Append(attr3);
                    attr3.Value = pred.GoodName;

                    XmlAttribute attr4 = document.CreateAttribute("UpLimitPrice");
                    node.Attributes.Append(attr4);
                    // Decimals are written through the current culture, and the loader's
                    // decimal.TryParse reads them under the current culture too.
                    attr4.Value = pred.UpLimitPrice.ToString();

                    XmlAttribute attr5 = document.CreateAttribute("DownLimitPrice");
                    node.Attributes.Append(attr5);
                    attr5.Value = pred.DownLimitPrice.ToString();

                    XmlAttribute attr6 = document.CreateAttribute("UpExtent");
                    node.Attributes.Append(attr6);
                    attr6.Value = pred.UpExtent.ToString();

                    XmlAttribute attr7 = document.CreateAttribute("DownExtent");
                    node.Attributes.Append(attr7);
                    attr7.Value = pred.DownExtent.ToString();

                    XmlAttribute attr8 = document.CreateAttribute("Swing");
                    node.Attributes.Append(attr8);
                    attr8.Value = pred.Swing.ToString();

                    XmlAttribute attr9 = document.CreateAttribute("TurnoverRate");
                    node.Attributes.Append(attr9);
                    attr9.Value = pred.TurnoverRate.ToString();

                    XmlAttribute attr10 = document.CreateAttribute("StandardPrice");
                    node.Attributes.Append(attr10);
                    attr10.Value = pred.StandardPrice.ToString();

                    XmlAttribute attr11 = document.CreateAttribute("IncreaseExtent");
                    node.Attributes.Append(attr11);
                    attr11.Value = pred.IncreaseExtent.ToString();

                    XmlAttribute attr12 = document.CreateAttribute("DegressionExtent");
                    node.Attributes.Append(attr12);
                    attr12.Value = pred.DegressionExtent.ToString();

                    XmlAttribute attr13 = document.CreateAttribute("IncreaseUp");
                    node.Attributes.Append(attr13);
                    attr13.Value = pred.IncreaseUp.ToString();

                    XmlAttribute attr14 = document.CreateAttribute("DegressionDown");
                    node.Attributes.Append(attr14);
                    attr14.Value = pred.DegressionDown.ToString();

                    XmlAttribute attr15 = document.CreateAttribute("StartUpEqualizerAlarm");
                    node.Attributes.Append(attr15);
                    // bool.ToString writes "True" or "False"; the loader upper-cases the value and
                    // compares it with "TRUE".
                    attr15.Value = pred.StartUpEqualizerAlarm.ToString();

                    XmlAttribute attr16 = document.CreateAttribute("UpLimitBargaining");
                    node.Attributes.Append(attr16);
                    // The enum is written as its integer, and the loader maps "0", "1" and "2"
                    // back to Price, Scale and Both.
                    attr16.Value = ((int)pred.UpLimitBargaining).ToString();

                    XmlAttribute attr17 = document.CreateAttribute("DownLimitBargaing");
                    node.Attributes.Append(attr17);
                    attr17.Value = ((int)pred.DownLimitBargaing).ToString();

                    root2.AppendChild(node);
                }
            }
            else
            {
                XmlNode root = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(root);
                XmlNode root2 = document.CreateElement("configuration");
                document.AppendChild(root2);
                foreach (PredictVigilance pred in predlist)
                {
                    XmlNode node = document.CreateElement("PredictVigilance");
                    XmlAttribute attr1 = document.CreateAttribute("GoodCode");
                    node.Attributes.Append(attr1);
                    attr1.Value = pred.GoodCode;

                    XmlAttribute attr2 = document.CreateAttribute("ExchangeCode");
                    node.Attributes.Append(attr2);
                    attr2.Value = pred.ExchangeCode;

                    XmlAttribute attr3 = document.CreateAttribute("GoodName");
                    node.Attributes.Append(attr3);
                    attr3.Value = pred.GoodName;

                    XmlAttribute attr4 = document.CreateAttribute("UpLimitPrice");
                    node.Attributes.Append(attr4);
                    attr4.Value = pred.UpLimitPrice.ToString();

                    XmlAttribute attr5 = document.CreateAttribute("DownLimitPrice");
                    node.Attributes.Append(attr5);
                    attr5.Value = pred.DownLimitPrice.ToString();

                    XmlAttribute attr6 = document.CreateAttribute("UpExtent");
                    node.Attributes.Append(attr6);
                    attr6.Value = pred.UpExtent.ToString();

                    XmlAttribute attr7 = document.CreateAttribute("DownExtent");
                    node.Attributes.Append(attr7);
                    attr7.Value = pred.DownExtent.ToString();

                    XmlAttribute attr8 = document.CreateAttribute("Swing");
                    node.Attributes.Append(attr8);
                    attr8.Value = pred.Swing.ToString();

                    XmlAttribute attr9 = document.CreateAttribute("TurnoverRate");
                    node.Attributes.Append(attr9);
                    attr9.Value = pred.TurnoverRate.ToString();

                    XmlAttribute attr10 = document.CreateAttribute("StandardPrice");
                    node.Attributes.Append(attr10);
                    attr10.Value = pred.StandardPrice.ToString();

                    XmlAttribute attr11 = document.CreateAttribute("IncreaseExtent");
                    node.Attributes.Append(attr11);
                    attr11.Value = pred.IncreaseExtent.ToString();

                    XmlAttribute attr12 = document.CreateAttribute("DegressionExtent");
                    node.Attributes.Append(attr12);
                    attr12.Value = pred.DegressionExtent.ToString();

                    XmlAttribute attr13 = document.CreateAttribute("IncreaseUp");
                    node.Attributes.Append(attr13);
                    attr13.Value = pred.IncreaseUp.ToString();

                    XmlAttribute attr14 = document.CreateAttribute("DegressionDown");
                    node.Attributes.Append(attr14);
                    attr14.Value = pred.DegressionDown.ToString();

                    XmlAttribute attr15 = document.CreateAttribute("StartUpEqualizerAlarm");
                    node.Attributes.Append(attr15);
                    attr15.Value = pred.StartUpEqualizerAlarm.ToString();

                    XmlAttribute attr16 = document.CreateAttribute("UpLimitBargaining");
                    node.Attributes.Append(attr16);
                    attr16.Value = ((int)pred.UpLimitBargaining).ToString();

                    XmlAttribute attr17 = document.CreateAttribute("DownLimitBargaing");
                    node.Attributes.Append(attr17);
                    attr17.Value = ((int)pred.DownLimitBargaing).ToString();

                    root2.AppendChild(node);
                }
            }
            document.Save(filename);
        }
        /// <summary>
        /// 加载价位警戒数据
        /// </summary>
        /// <returns></returns>
        public static Collection<PredictVigilance> LoadPredictVigilance()
        {
            // Returns an empty collection when the file is missing. Every attribute is required: a
            // missing one throws NullReferenceException, and there is no catch.
            Collection<PredictVigilance> col = new Collection<PredictVigilance>();
            string predictpath = Path.Combine(UserConfigDirectory, "PredictVigilanceData.xml");
            if (File.Exists(predictpath))
            {
                XmlDocument document = new XmlDocument();
                document.Load(predictpath);
                XmlNode root = document["configuration"];
                foreach (XmlNode child in root.ChildNodes)
                {
                    PredictVigilance pred = new PredictVigilance();
                    pred.GoodCode = child.Attributes["GoodCode"].Value;
                    pred.GoodName = child.Attributes["GoodName"].Value;
                    pred.ExchangeCode = child.Attributes["ExchangeCode"].Value;
                    decimal values = 0;
                    // A value that fails to parse becomes 0, so "abc" in UpLimitPrice loads as 0.
                    decimal.TryParse(child.Attributes["UpLimitPrice"].Value, out values);
                    pred.UpLimitPrice = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["DownLimitPrice"].Value, out values);
                    pred.DownLimitPrice = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["UpExtent"].Value, out values);
                    pred.UpExtent = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["DownExtent"].Value, out values);
                    pred.DownExtent = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["Swing"].Value, out values);
                    pred.Swing = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["TurnoverRate"].Value, out values);
                    pred.TurnoverRate = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["StandardPrice"].Value, out values);
                    pred.StandardPrice = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["IncreaseExtent"].Value, out values);
                    pred.IncreaseExtent = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["DegressionExtent"].Value, out values);
                    pred.DegressionExtent = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["IncreaseUp"].Value, out values);
                    pred.IncreaseUp = values;
                    values = 0;

                    decimal.TryParse(child.Attributes["DegressionDown"].Value, out values);
                    pred.DegressionDown = values;
                    // ID is not stored in the file; it is rebuilt on each load by concatenation.
                    // GoodCode "A1" with ExchangeCode "X" gives "A1X".
                    pred.ID = pred.GoodCode + pred.ExchangeCode;

                    // Both sides are upper-cased, so "True", "true" and "TRUE" give true, and any
                    // other text gives false.
                    if (child.Attributes["StartUpEqualizerAlarm"].Value.ToUpper() == "true".ToUpper())
                    {
                        pred.StartUpEqualizerAlarm = true;
                    }
                    else
                    {
                        pred.StartUpEqualizerAlarm = false;
                    }


                    // Only "0", "1" and "2" are recognized. Any other value leaves the property at
                    // whatever a new PredictVigilance starts with.
                    switch (child.Attributes["UpLimitBargaining"].Value)
                    {

                        case "0": pred.UpLimitBargaining = BargainingType.Price; break;
                        case "1": pred.UpLimitBargaining = BargainingType.Scale; break;
                        case "2": pred.UpLimitBargaining = BargainingType.Both; break;
                    }
                    switch (child.Attributes["DownLimitBargaing"].Value)
                    {
                        case "0": pred.DownLimitBargaing = BargainingType.Price; break;
                        case "1": pred.DownLimitBargaing = BargainingType.Scale; break;
                        case "2": pred.DownLimitBargaing = BargainingType.Both; break;
                    }


                    col.Add(pred);
                }
            }

            return col;
        }
        /// <summary>
        /// 保存自定义公式报警公式
        /// </summary>
        /// <param name="prfList"></param>
        public static void SavePredictFormula(Collection<PredictFormula> prfList)
        {
            // Writes formula alerts to PredictFormula.xml as Formula elements with FormulaCode,
            // FormulaName and FormulaParam. An existing configuration root is emptied first;
            // otherwise a new file skeleton is built.
            string filename = Path.Combine(UserConfigDirectory, "PredictFormula.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(filename))
            {
                document.Load(filename);
                XmlNode root = document["configuration"];
                root.RemoveAll();
                foreach (PredictFormula prf in prfList)
                {
                    XmlNode node2 = document.CreateElement("Formula");

                    XmlAttribute attr1 = document.CreateAttribute("FormulaCode");
                    node2.Attributes.Append(attr1);
                    attr1.Value = prf.FormulaCode;

                    XmlAttribute attr2 = document.CreateAttribute("FormulaName");
                    node2.Attributes.Append(attr2);
                    attr2.Value = prf.FormulaName;

                    XmlAttribute attr3 = document.CreateAttribute("FormulaParam");
                    node2.Attributes.Append(attr3);
                    attr3.Value = prf.FormulaParam;

                    root.AppendChild(node2);
                }
            }
            else
            {
                XmlNode node;
                node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                foreach (PredictFormula prf in prfList)
                {
                    XmlNode node2 = document.CreateElement("Formula");

                    XmlAttribute attr1 = document.CreateAttribute("FormulaCode");
                    node2.Attributes.Append(attr1);
                    attr1.Value = prf.FormulaCode;

                    XmlAttribute attr2 = document.CreateAttribute("FormulaName");
                    node2.Attributes.Append(attr2);
                    attr2.Value = prf.FormulaName;

                    XmlAttribute attr3 = document.CreateAttribute("FormulaParam");
                    node2.Attributes.Append(attr3);
                    attr3.Value = prf.FormulaParam;

                    root.AppendChild(node2);
                }
            }

            document.Save(filename);
        }
        /// <summary>
        /// 加载自定义公式报警公式
        /// </summary>
        /// <returns></returns>
        public static Collection<PredictFormula> LoadPredictFormula()
        {
            // Returns an empty list when the file is missing. The three attributes are required on
            // every element.
            Collection<PredictFormula> list = new Collection<PredictFormula>();
            string filename = Path.Combine(UserConfigDirectory, "PredictFormula.xml");
            if (File.Exists(filename))
            {
                XmlDocument document = new XmlDocument();
                document.Load(filename);
                XmlNode root = document["configuration"];
                foreach (XmlNode child in root.ChildNodes)
                {
                    PredictFormula prf = new PredictFormula();
                    prf.FormulaCode = child.Attributes["FormulaCode"].Value;
                    prf.FormulaName = child.Attributes["FormulaName"].Value;
                    prf.FormulaParam = child.Attributes["FormulaParam"].Value;
                    // ID is rebuilt on load as code plus parameter, so "F1" with "10" gives
                    // "F110".
                    prf.ID = prf.FormulaCode + prf.FormulaParam;
                    list.Add(prf);
                }
            }

            return list;

        }
        /// <summary>
        /// 保存行情雷达设置
        /// </summary>
        /// <param name="mfc"></param>
        public static void SaveMarketRada(MarketRadaConfig mfc)
        {
            // Writes the radar settings to MarketRadaConfig.xml as a single MarketRada element
            // with nineteen attributes. For an existing file the configuration root is emptied
            // first, so the old MarketRada element is replaced rather than added to.
            string filename = Path.Combine(UserConfigDirectory, "MarketRadaConfig.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(filename))
            {
                document.Load(filename);
                XmlNode root = document["configuration"];
                root.RemoveAll();
                XmlNode node = document.CreateElement("MarketRada");

                XmlAttribute attr1 = document.CreateAttribute("PriceNewTop");
                node.Attributes.Append(attr1);
                attr1.Value = mfc.PriceNewTop.ToString();

                XmlAttribute attr2 = document.CreateAttribute("PriceNewDown");
                node.Attributes.Append(attr2);
                attr2.Value = mfc.PriceNewDown.ToString();

                XmlAttribute attr3 = document.CreateAttribute("UpCriticalRate");
                node.Attributes.Append(attr3);
                attr3.Value = mfc.UpCriticalRate.ToString();

                XmlAttribute attr4 = document.CreateAttribute("UpCriticalRateValue");
                node.Attributes.Append(attr4);
                attr4.Value = mfc.UpCriticalRateValue;

                XmlAttribute attr5 = document.CreateAttribute("DownCriticalRate");
                node.Attributes.Append(attr5);
                attr5.Value = mfc.DownCriticalRate.ToString();

                XmlAttribute attr6 = document.CreateAttribute("DownCriticalRateValue");
                node.Attributes.Append(attr6);
                attr6.Value = mfc.DownCriticalRateValue;

                XmlAttribute attr7 = document.CreateAttribute("SingularityRise");
                node.Attributes.Append(attr7);
                attr7.Value = mfc.SingularityRise.ToString();

                XmlAttribute attr8 = document.CreateAttribute("SingularityRiseValue");
                node.Attributes.Append(attr8);
                attr8.Value = mfc.SingularityRiseValue;

                XmlAttribute attr9 = document.CreateAttribute("SingularityDown");
                node.Attributes.Append(attr9);
                attr9.Value = mfc.SingularityDown.ToString();

                XmlAttribute attr10 = document.CreateAttribute("SingularityDownValue");
                node.Attributes.Append(attr10);
                attr10.Value = mfc.SingularityDownValue;

                XmlAttribute attr11 = document.CreateAttribute("BigQuantumlimit");
                node.Attributes.Append(attr11);
                attr11.Value = mfc.BigQuantumlimit.ToString();

                XmlAttribute attr12 = document.CreateAttribute("BigQuantumlimitValue");
                node.Attributes.Append(attr12);
                attr12.Value = mfc.BigQuantumlimitValue;

                XmlAttribute attr13 = document.CreateAttribute("BigBargainOn");
                node.Attributes.Append(attr13);
                attr13.Value = mfc.BigBargainOn.ToString();

                XmlAttribute attr14 = document.CreateAttribute("OverLimit");
                node.Attributes.Append(attr14);
                attr14.Value = mfc.OverLimit.ToString();

                XmlAttribute attr15 = document.CreateAttribute("Flux");
                node.Attributes.Append(attr15);
                attr15.Value = mfc.Flux;

                XmlAttribute attr16 = document.CreateAttribute("AlarmVoiceSet");
                node.Attributes.Append(attr16);
                // AlarmVoiceSet and RadaGoodSet are written as integers, and the loader casts them
                // back.
                attr16.Value = ((int)mfc.AlarmVoiceSet).ToString();

                XmlAttribute attr17 = document.CreateAttribute("CustomVoicePath");
                node.Attributes.Append(attr17);
                attr17.Value = mfc.CustomVoicePath;

                XmlAttribute attr18 = document.CreateAttribute("PopDialogBox");
                node.Attributes.Append(attr18);
                attr18.Value = mfc.PopDialogBox.ToString();

                XmlAttribute attr19 = document.CreateAttribute("RadaGoodSet");
                node.Attributes.Append(attr19);
                attr19.Value = ((int)mfc.RadaGoodSet).ToString();

                root.AppendChild(node);

            }
            else
            {
                XmlNode node;
                node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                XmlNode node2 = document.CreateElement("MarketRada");

                XmlAttribute attr1 = document.CreateAttribute("PriceNewTop");
                node2.Attributes.Append(attr1);
                attr1.Value = mfc.PriceNewTop.ToString();

                XmlAttribute attr2 = document.CreateAttribute("PriceNewDown");
                node2.Attributes.Append(attr2);
                attr2.Value = mfc.PriceNewDown.ToString();

                XmlAttribute attr3 = document.CreateAttribute("UpCriticalRate");
                node2.Attributes.Append(attr3);
                attr3.Value = mfc.UpCriticalRate.ToString();

                XmlAttribute attr4 = document.CreateAttribute("UpCriticalRateValue");
                node2.Attributes.Append(attr4);
                attr4.Value = mfc.UpCriticalRateValue;

                XmlAttribute attr5 = document.CreateAttribute("DownCriticalRate");
                node2.Attributes.Append(attr5);
                attr5.Value = mfc.DownCriticalRate.ToString();

                XmlAttribute attr6 = document.CreateAttribute("DownCriticalRateValue");
                node2.Attributes.Append(attr6);
                attr6.Value = mfc.DownCriticalRateValue;

                XmlAttribute attr7 = document.CreateAttribute("SingularityRise");
                node2.Attributes.Append(attr7);
                attr7.Value = mfc.SingularityRise.ToString();

                XmlAttribute attr8 = document.CreateAttribute("SingularityRiseValue");
                node2.Attributes.Append(attr8);
                attr8.Value = mfc.SingularityRiseValue;

                XmlAttribute attr9 = document.CreateAttribute("SingularityDown");
                node2.Attributes.Append(attr9);
                attr9.Value = mfc.SingularityDown.ToString();

                XmlAttribute attr10 = document.CreateAttribute("SingularityDownValue");
                node2.Attributes.Append(attr10);
                attr10.Value = mfc.SingularityDownValue;

                XmlAttribute attr11 = document.CreateAttribute("BigQuantumlimit");
                node2.Attributes.Append(attr11);
                attr11.Value = mfc.BigQuantumlimit.ToString();

                XmlAttribute attr12 = document.CreateAttribute("BigQuantumlimitValue");
                node2.Attributes.Append(attr12);
                attr12.Value = mfc.BigQuantumlimitValue;

                XmlAttribute attr13 = document.CreateAttribute("BigBargainOn");
                node2.Attributes.Append(attr13);
                attr13.Value = mfc.BigBargainOn.ToString();

                XmlAttribute attr14 = document.CreateAttribute("OverLimit");
                node2.Attributes.Append(attr14);
                attr14.Value = mfc.OverLimit.ToString();

                XmlAttribute attr15 = document.CreateAttribute("Flux");
                node2.Attributes.Append(attr15);
                attr15.Value = mfc.Flux;


                XmlAttribute attr16 = document.CreateAttribute("AlarmVoiceSet");
                node2.Attributes.Append(attr16);
                attr16.Value = ((int)mfc.AlarmVoiceSet).ToString();

                XmlAttribute attr17 = document.CreateAttribute("CustomVoicePath");
                node2.Attributes.Append(attr17);
                attr17.Value = mfc.CustomVoicePath;

                XmlAttribute attr18 = document.CreateAttribute("PopDialogBox");
                node2.Attributes.Append(attr18);
                attr18.Value = mfc.PopDialogBox.ToString();

                XmlAttribute attr19 = document.CreateAttribute("RadaGoodSet");
                node2.Attributes.Append(attr19);
                attr19.Value = ((int)mfc.RadaGoodSet).ToString();

                root.AppendChild(node2);
            }
            document.Save(filename);
        }
        /// <summary>
        /// 载入行情雷达保存的数据
        /// </summary>
        /// <returns></returns>
        public static MarketRadaConfig LoadMarketRadaData()
        {
            // Returns null when the file is missing, so callers must be ready for null. Otherwise
            // it reads configuration/MarketRada, where every attribute must be present; a missing
            // one throws NullReferenceException.
            MarketRadaConfig config = null;
            string filename = Path.Combine(UserConfigDirectory, "MarketRadaConfig.xml");
            if (File.Exists(filename))
            {
                config = new MarketRadaConfig();
                XmlDocument document = new XmlDocument();
                document.Load(filename);
                XmlNode root = document["configuration"]["MarketRada"];
                bool i = false;

                // Each flag starts at a fallback and is overwritten only by a value that parses.
                // PriceNewTop and PriceNewDown fall back to false; every other flag falls back to
                // true.
                config.PriceNewTop = false;
                if (bool.TryParse(root.Attributes["PriceNewTop"].Value, out i))
                {
                    config.PriceNewTop = i;
                }

                config.PriceNewDown = false;
                if (bool.TryParse(root.Attributes["PriceNewDown"].Value, out i))
                {
                    config.PriceNewDown = i;
                }

                config.UpCriticalRate = true;
                if (bool.TryParse(root.Attributes["UpCriticalRate"].Value, out i))
                {
                    config.UpCriticalRate = i;
                }
                // An empty value string is replaced by a fixed default: "5" here and for
                // DownCriticalRateValue, "1" for both singularity values, and "4" for
                // BigQuantumlimitValue. Non-empty text is kept as it is, without any validation.
                if (root.Attributes["UpCriticalRateValue"].Value == "")
                {
                    config.UpCriticalRateValue = "5";
                }
                else
                {
                    config.UpCriticalRateValue = root.Attributes["UpCriticalRateValue"].Value;
                }

                config.DownCriticalRate = true;
                if (bool.TryParse(root.Attributes["DownCriticalRate"].Value, out i))
                {
                    config.DownCriticalRate = i;
                }
                if (root.Attributes["DownCriticalRateValue"].Value == "")
                {
                    config.DownCriticalRateValue = "5";
                }
                else
                {
                    config.DownCriticalRateValue = root.Attributes["DownCriticalRateValue"].Value;
                }

                config.SingularityRise = true;
                if (bool.TryParse(root.Attributes["SingularityRise"].Value, out i))
                {
                    config.SingularityRise = i;
                }
                if (root.Attributes["SingularityRiseValue"].Value == "")
                {
                    config.SingularityRiseValue = "1";
                }
                else
                {
                    config.SingularityRiseValue = root.Attributes["SingularityRiseValue"].Value;
                }

                config.SingularityDown = true;
                if (bool.TryParse(root.Attributes["SingularityDown"].Value, out i))
                {
                    config.SingularityDown = i;
                }
                if (root.Attributes["SingularityDownValue"].Value == "")
                {
                    config.SingularityDownValue = "1";
                }
                else
                {
                    config.SingularityDownValue = root.Attributes["SingularityDownValue"].Value;
                }


                config.BigQuantumlimit = true;
                if (bool.TryParse(root.Attributes["BigQuantumlimit"].Value, out i))
                {
                    config.BigQuantumlimit = i;
                }
                if (root.Attributes["BigQuantumlimitValue"].Value == "")
                {
                    config.BigQuantumlimitValue = "4";
                }
                else
                {
                    config.BigQuantumlimitValue = root.Attributes["BigQuantumlimitValue"].Value;
                }

                config.BigBargainOn = true;
                if (bool.TryParse(root.Attributes["BigBargainOn"].Value, out i))
                {
                    config.BigBargainOn = i;
                }

                config.OverLimit = true;
                if (bool.TryParse(root.Attributes["OverLimit"].Value, out i))
                {
                    config.OverLimit = i;
                }

                // Flux is copied as it is; the empty case assigns an empty string, just as the
                // copy would.
                if (root.Attributes["Flux"].Value == "")
                {
                    config.Flux = "";
                }
                else
                {
                    config.Flux = root.Attributes["Flux"].Value;
                }

                int result = 0;
                // AlarmVoiceSet falls back to Hokkien when the text is not an integer. An integer
                // is cast without a range check, so a value such as 99 yields an AlarmVoice with
                // no named member.
                config.AlarmVoiceSet = AlarmVoice.Hokkien;
                if (int.TryParse(root.Attributes["AlarmVoiceSet"].Value, out result))
                {
                    config.AlarmVoiceSet = (AlarmVoice)result;
                }

                config.CustomVoicePath = root.Attributes["CustomVoicePath"].Value;

                config.PopDialogBox = true;
                if (bool.TryParse(root.Attributes["PopDialogBox"].Value, out i))
                {
                    config.PopDialogBox = i;
                }

                // RadaGoodSet falls back to Main in the same way and is likewise cast without a
                // range check.
                config.RadaGoodSet = RadaGoodsConfig.Main;
                if (int.TryParse(root.Attributes["RadaGoodSet"].Value, out result))
                {
                    config.RadaGoodSet = (RadaGoodsConfig)result;
                }

            }
            return config;
        }
        /// <summary>
        /// 保存行情雷达被监控对象
        /// </summary>
        /// <param name="goodlist"></param>
        public static void SaveMarketRadaGoods(Collection<QuoteGoods> goodlist)
        {
            // Writes the watched goods to MarketRadaGoods.xml as goods elements with Code and a
            // lowercase exchange attribute. LoadRadaGoods reads exactly those attribute names.
            string filename = Path.Combine(UserConfigDirectory, "MarketRadaGoods.xml");
            XmlDocument document = new XmlDocument();

            if (File.Exists(filename))
            {
                document.Load(filename);
                XmlNode root = document["configuration"];
                root.RemoveAll();
                foreach (QuoteGoods goods in goodlist)
                {
                    XmlNode node2 = document.CreateElement("goods");

                    XmlAttribute attr1 = document.CreateAttribute("Code");
                    node2.Attributes.Append(attr1);
                    attr1.Value = goods.GoodsCode;

                    XmlAttribute attr2 = document.CreateAttribute("exchange");
                    node2.Attributes.Append(attr2);
                    attr2.Value = goods.ExchangeCode;

                    root.AppendChild(node2);
                }


            }
            else
            {

                XmlNode node;
                node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                foreach (QuoteGoods goods in goodlist)
                {
                    XmlNode node2 = document.CreateElement("goods");

                    XmlAttribute attr1 = document.CreateAttribute("Code");
                    node2.Attributes.Append(attr1);
                    attr1.Value = goods.GoodsCode;

                    XmlAttribute attr2 = document.CreateAttribute("exchange");
                    node2.Attributes.Append(attr2);
                    attr2.Value = goods.ExchangeCode;

                    root.AppendChild(node2);

                }
            }
            document.Save(filename);



        }
        /// <summary>
        /// 加载行情雷达被监控对象
        /// </summary>
        /// <returns></returns>
        public static Collection<QuoteGoods> LoadRadaGoods()
        {
            // Returns an empty collection when the file is missing. Otherwise each entry is
            // resolved through FindGoods, and the result is added as returned, in file order.
            Collection<QuoteGoods> goodscol = new Collection<QuoteGoods>();
            string filename = Path.Combine(UserConfigDirectory, "MarketRadaGoods.xml");
            if (File.Exists(filename))
            {
                XmlDocument document = new XmlDocument();
                document.Load(filename);
                XmlNode root = document["configuration"];
                QuoteGoods goods = null;
                foreach (XmlNode child in root.ChildNodes)
                {
                    string strExchange = child.Attributes["exchange"].Value;
                    string strGoodsCode = child.Attributes["Code"].Value;
                    goods = QuoteCategoryManager.FindGoods(strExchange, strGoodsCode);
                    goodscol.Add(goods);
                }
            }

            return goodscol;
        }
        /// <summary>
        /// 保存预警语音设置
        /// </summary>
        /// <param name="pcf"></param>
        public static void SavePredictVoice(PredictVoiceConfig pcf)
        {
            // The file name PriedictVoice.xml is also used by LoadPredictVoice, so the two must
            // keep the same spelling. The file holds one PredictVoice element with Voice,
            // VoiceFilePath and IsPupForm attributes.
            string filename = Path.Combine(UserConfigDirectory, "PriedictVoice.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(filename))
            {
                document.Load(filename);
                XmlNode root = document["configuration"];
                root.RemoveAll();
                XmlNode node = document.CreateElement("PredictVoice");
                XmlAttribute attr1 = document.CreateAttribute("Voice");
                node.Attributes.Append(attr1);
                // Voice is written as an integer, and LoadPredictVoice casts it back.
                attr1.Value = ((int)pcf.Voice).ToString();

                XmlAttribute attr2 = document.CreateAttribute("VoiceFilePath");
                node.Attributes.Append(attr2);
                attr2.Value = pcf.VoiceFilePath;

                XmlAttribute attr3 = document.CreateAttribute("IsPupForm");
                node.Attributes.Append(attr3);
                attr3.Value = pcf.IsPupForm.ToString();
                root.AppendChild(node);


            }
            else
            {
                XmlNode node;
                node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                XmlNode node2 = document.CreateElement("PredictVoice");
                XmlAttribute attr1 = document.CreateAttribute("Voice");
                node2.Attributes.Append(attr1);
                attr1.Value = ((int)pcf.Voice).ToString();

                XmlAttribute attr2 = document.CreateAttribute("VoiceFilePath");
                node2.Attributes.Append(attr2);
                attr2.Value = pcf.VoiceFilePath;

                XmlAttribute attr3 = document.CreateAttribute("IsPupForm");
                node2.Attributes.Append(attr3);
                attr3.Value = pcf.IsPupForm.ToString();
                root.AppendChild(node2);
            }

            document.Save(filename);
        }
        /// <summary>
        /// 加载保存的预警语言设置
        /// </summary>
        /// <returns></returns>
        public static PredictVoiceConfig LoadPredictVoice()
        {
            // Returns null when the file is missing. Voice falls back to Hokkien and IsPupForm to
            // true when their text does not parse, and VoiceFilePath is copied as it is. All three
            // attributes are required.
            PredictVoiceConfig config = null;
            string filename = Path.Combine(UserConfigDirectory, "PriedictVoice.xml");
            if (File.Exists(filename))
            {


                XmlDocument document = new XmlDocument();
                document.Load(filename);
                XmlNode root = document["configuration"]["PredictVoice"];
                config = new PredictVoiceConfig();
                int i = 0;

                config.Voice = AlarmVoice.Hokkien;
                if (int.TryParse(root.Attributes["Voice"].Value, out i))
                {
                    config.Voice = (AlarmVoice)i;
                }

                config.VoiceFilePath = root.Attributes["VoiceFilePath"].Value;

                bool bo = true;
                config.IsPupForm = true;
                if (bool.TryParse(root.Attributes["IsPupForm"].Value, out bo))
                {
                    config.IsPupForm = bo;
                }
            }
            return config;
        }

        public static void SaveAddgoodslistToDisk(Dictionary<QuoteGoods, List<QuoteGoods>> goodslist)
        {
            // Writes each dictionary key as an Addgoods element with exchange and goodscode
            // attributes, and nests one goods element per entry of its list. File order follows
            // the dictionary's enumeration order.
            string filename = Path.Combine(UserConfigDirectory, "AddGoodsView.xml");
            XmlDocument document = new XmlDocument();
            if (File.Exists(filename))
            {
                document.Load(filename);
                XmlNode root = document["configuration"];
                root.RemoveAll();
                foreach (KeyValuePair<QuoteGoods, List<QuoteGoods>> kvp in goodslist)
                {
                    XmlNode node2 = document.CreateElement("Addgoods");

                    XmlAttribute attr1 = document.CreateAttribute("exchange");
                    node2.Attributes.Append(attr1);
                    attr1.Value = kvp.Key.ExchangeCode.ToString();

                    XmlAttribute attr2 = document.CreateAttribute("goodscode");
                    node2.Attributes.Append(attr2);
                    attr2.Value = kvp.Key.GoodsCode;

                    foreach (QuoteGoods goods in kvp.Value)
                    {
                        XmlNode node3 = document.CreateElement("goods");

                        XmlAttribute attr3 = document.CreateAttribute("exchange");
                        node3.Attributes.Append(attr3);
                        attr3.Value = goods.ExchangeCode;

                        XmlAttribute attr4 = document.CreateAttribute("goodscode");
                        node3.Attributes.Append(attr4);
                        attr4.Value = goods.GoodsCode;
                        node2.AppendChild(node3);
                    }
                    root.AppendChild(node2);
                }
            }
            else
            {
                XmlNode node;
                node = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(node);
                XmlNode root = document.CreateElement("configuration");
                document.AppendChild(root);
                foreach (KeyValuePair<QuoteGoods, List<QuoteGoods>> kvp in goodslist)
                {
                    XmlNode node2 = document.CreateElement("Addgoods");


                    XmlAttribute attr1 = document.CreateAttribute("exchange");
                    node2.Attributes.Append(attr1);
                    attr1.Value = kvp.Key.ExchangeCode.ToString();

                    XmlAttribute attr2 = document.CreateAttribute("goodscode");
                    node2.Attributes.Append(attr2);
                    attr2.Value = kvp.Key.GoodsCode;

                    foreach (QuoteGoods goods in kvp.Value)
                    {
                        XmlNode node3 = document.CreateElement("goods");

                        XmlAttribute attr3 = document.CreateAttribute("exchange");
                        node3.Attributes.Append(attr3);
                        attr3.Value = goods.ExchangeCode;

                        XmlAttribute attr4 = document.CreateAttribute("goodscode");
                        node3.Attributes.Append(attr4);
                        attr4.Value = goods.GoodsCode;

                        node2.AppendChild(node3);
                    }
                    root.AppendChild(node2);
                }
            }

            document.Save(filename);
        }
        /// <summary>
        /// 加载常用列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<QuoteGoods, List<QuoteGoods>> LoadAddgoodsView()
        {
            // Rebuilds the dictionary keyed by resolved goods. A key that FindGoods cannot resolve
            // is skipped together with all of its children. A missing file gives an empty
            // dictionary.
            Dictionary<QuoteGoods, List<QuoteGoods>> returngoods = new Dictionary<QuoteGoods, List<QuoteGoods>>();
            string filename = Path.Combine(UserConfigDirectory, "AddGoodsView.xml");
            if (File.Exists(filename))
            {
                XmlDocument document = new XmlDocument();
                document.Load(filename);
                XmlNode root = document["configuration"];
                List<QuoteGoods> gcol;
                QuoteGoods goods;
                QuoteGoods kgoods;
                foreach (XmlNode child in root.ChildNodes)
                {
                    gcol = new List<QuoteGoods>();
                    kgoods = QuoteCategoryManager.FindGoods(
                        child.Attributes["exchange"].Value,
                        child.Attributes["goodscode"].Value);
                    if (kgoods != null)
                    {
                        if (!returngoods.ContainsKey(kgoods))
                        {
                            foreach (XmlNode node in child.ChildNodes)
                            {
                                goods = QuoteCategoryManager.FindGoods(
                                    node.Attributes["exchange"].Value,
                                    node.Attributes["goodscode"].Value);

                                // Child goods are added exactly as FindGoods returns them.
                                gcol.Add(goods);
                            }
                        }
                        returngoods.Add(kgoods, gcol);
                    }

                }


            }

            return returngoods;


        }

        /// <summary>
        /// Lock object used only by LoadUserCustomPlate. Static field initializers run before the
        /// field is first read, so declaring it at the end of the class does not matter.
        /// </summary>
        private static object platelock = new object();
    }
}
