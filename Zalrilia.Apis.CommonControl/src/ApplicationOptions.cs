/*
 * Holds the application's user options (window layout, bars, import/export, mouse wheel, hot keys,
 * quote view and quote list settings) and reads them from or writes them to an Options.xml file in
 * a given folder. One shared instance is built by the static constructor and exposed through
 * Default. The instance constructor seeds every setting with built-in or
 * ApplicationParamater.NominalInfo values, and Load then overlays whatever the file holds. Load
 * and Save use the same element and attribute paths under a configuration root, so a file written
 * by Save reads back into the same values. Quote list fonts also flow through the static
 * PriceSources holder and the Default instance's QuoteList, whichever instance is loading or
 * saving.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using DevExpress.XtraBars;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.CommonControl
{
    public class ApplicationOptions
    {
        /// <summary>
        /// File name joined to the folder passed to Load and Save, so both methods read and write
        /// the same file.
        /// </summary>
        private const string OptionsFileName = "Options.xml";
        /// <summary>
        /// Backing field for Default; it is assigned once in the static constructor and is not
        /// replaced anywhere in this class.
        /// </summary>
        private static ApplicationOptions defaultOption;

        /// <summary>
        ///     默认参数
        /// </summary>
        public static ApplicationOptions Default
        {
            get { return defaultOption; }
        }

        /// <summary>
        ///     MDI布局方式
        /// </summary>
        public int MdiLayoutMode { get; set; }

        /// <summary>
        ///     工具栏目状态
        /// </summary>
        public BarDockStyle ToolBarMode { get; set; }


        /// <summary>
        ///     是否显示工具栏
        /// </summary>
        public bool ToolBarVisible { get; set; }

        /// <summary>
        ///     是否显示状态栏
        /// </summary>
        public bool StatusBarVisible { get; set; }

        /// <summary>
        ///     是否显示新闻条
        /// </summary>
        public bool NewsBarVisible { get; set; }


        /// <summary>
        ///     导入导出选项
        /// </summary>
        public ImportExportMode ImportExportMode { get; set; }


        /// <summary>
        ///     鼠标滚动方式
        /// </summary>
        public MouseListWheelMode MouseListWheelMode { get; set; }


        /// <summary>
        ///     报价视图
        /// </summary>
        public QuoteViewOption QuoteView { get; private set; }

        /// <summary>
        ///     报价序列
        /// </summary>
        public QuoteListOption QuoteList { get; private set; }

        /// <summary>
        /// Hot-key modifier kept as a plain int and round-tripped through the KeyHot element's
        /// KeyModifiers attribute; 2 is both the constructor value and Load's parse fallback.
        /// </summary>
        public int KeyModifiers { get; set; }

        /// <summary>
        /// Main hot-key value kept as a plain int and saved in KeyHot's MainPress attribute; 112 is
        /// both the constructor value and Load's parse fallback.
        /// </summary>
        public int MainPress { get; set; }

        /// <summary>
        /// Runs once, before the class is first used, so Default exists before any caller reads it;
        /// because the instance constructor reads ApplicationParamater.NominalInfo, that value is
        /// read at this point.
        /// </summary>
        static ApplicationOptions()
        {
            defaultOption = new ApplicationOptions();
        }

        /// <summary>
        /// Gives every option a starting value, so an instance is usable without any file, and Load
        /// can leave a setting untouched when its element is absent or its step throws.
        /// </summary>
        public ApplicationOptions()
        {
            QuoteView = new QuoteViewOption();
            QuoteView.PricePanelWidth = 250;
            QuoteView.ViewCount = ViewCount.Quadrate;
            // The nominal int is cast straight to RelevancePosition; Load falls back to the same
            // source when a saved VisiblePosition fails to parse.
            QuoteView.VisiblePosition = (RelevancePosition) ApplicationParamater.NominalInfo.RelevanceVisible;

            // The new QuoteListOption copies the PriceSources fonts that are current at this
            // moment through its field initializers.
            QuoteList = new QuoteListOption();
            // Goes through the BorderDisplayTime setter, so a nominal value outside 0..5 is stored
            // as 0.
            QuoteList.BorderDisplayTime = ApplicationParamater.NominalInfo.BorderDisplayTime;


            // Same value that Load uses when MdiLayout's Mode does not parse.
            MdiLayoutMode = 4;

            ToolBarVisible = true;
            ToolBarMode = BarDockStyle.Left;

            StatusBarVisible = true;

            NewsBarVisible = true;


            MouseListWheelMode = MouseListWheelMode.OnePage;

            KeyModifiers = 2;
            MainPress = 112;


            // Flag combination; Save writes it as its int value, and Load casts the parsed int
            // back, with 7 as its parse fallback.
            ImportExportMode =
                ImportExportMode.Environment | ImportExportMode.QuoteChart | ImportExportMode.UserData;
        }

        /// <summary>
        ///     加载
        /// </summary>
        public void Load(string filePath)
        {
            // Reads Options.xml from the folder and overlays its values on this instance; a
            // missing file leaves everything as it is. All steps run in order inside one try, so a
            // step whose node is absent throws and the catch logs it. Settings assigned before
            // that step stay applied, and all later settings keep their prior values.
            string optionsFilePath = Path.Combine(filePath, OptionsFileName);
            if (File.Exists(optionsFilePath))
            {
                XmlDocument optionsFile = new XmlDocument();
                try
                {
                    optionsFile.Load(optionsFilePath);

                    // If the configuration, Environment or Conventional element is missing, this
                    // indexer chain yields null and the next lookup throws, which ends the load
                    // here.
                    XmlNode env = optionsFile["configuration"]["Environment"]["Conventional"];
                    int mode = 4;
                    // int.TryParse sets its out value to 0 on failure, so each fallback is
                    // assigned again inside the if. For example, a Mode of "abc" leaves mode at 0
                    // after the call, and then the branch resets it to 4.
                    if (!int.TryParse(env["MdiLayout"].Attributes["Mode"].Value, out mode))
                    {
                        mode = 4;
                    }
                    MdiLayoutMode = mode;

                    // The ToolBar element is required, because both its Mode and Visible
                    // attributes are read without a null check.
                    mode = 1;
                    if (!int.TryParse(env["ToolBar"].Attributes["Mode"].Value, out mode))
                    {
                        mode = 1;
                    }
                    // The parsed int is cast straight to BarDockStyle; its fallback is 1, while
                    // the constructor starts from BarDockStyle.Left.
                    ToolBarMode = (BarDockStyle) mode;

                    Boolean open = true;
                    // Save writes booleans by string concatenation, which gives "True" or "False",
                    // and bool.TryParse reads those back ignoring case.
                    if (!bool.TryParse(env["ToolBar"].Attributes["Visible"].Value, out open))
                    {
                        open = true;
                    }
                    ToolBarVisible = open;


                    open = true;
                    if (!bool.TryParse(env["StatusBar"].Attributes["Visible"].Value, out open))
                    {
                        open = true;
                    }
                    StatusBarVisible = open;

                    open = true;
                    // NewsBar is optional: when the element is missing, the && short-circuits,
                    // open stays true and the bar is shown; a present but unparsable value also
                    // gives true.
                    if (env["NewsBar"] != null &&
                        !bool.TryParse(env["NewsBar"].Attributes["Visible"].Value, out open))
                    {
                        open = true;
                    }
                    NewsBarVisible = open;



                    mode = 7;
                    // ImportExport is required here, as is Mouse/ListWheel below; if either is
                    // absent, this step throws and every later setting is skipped.
                    if (!int.TryParse(optionsFile["configuration"]["Environment"]["ImportExport"].Attributes["Mode"].Value,
                                      out mode))
                    {
                        mode = 7;
                    }
                    ImportExportMode = (ImportExportMode) mode;


                    mode = 0;
                    if (!int.TryParse(optionsFile["configuration"]["Environment"]["Mouse"]["ListWheel"].Attributes["Mode"].Value,
                                      out mode))
                    {
                        mode = 0;
                    }
                    MouseListWheelMode = (MouseListWheelMode) mode;

                    mode = 2;
                    // Keyboard/KeyHot is read twice, first for KeyModifiers and then for
                    // MainPress, and both reads fall back to the constructor's values.
                    if (!int.TryParse(optionsFile["configuration"]["Environment"]["Keyboard"]["KeyHot"].Attributes["KeyModifiers"].Value,
                                      out mode))
                    {
                        mode = 2;
                    }
                    KeyModifiers = mode;

                    // The fallback KeyModifiers 2 and MainPress 112 take effect only when a value
                    // fails to parse. If KeyHot is missing, the step throws and the catch keeps
                    // the current values, which for a new instance are the constructor's 2 and 112.
                    mode = 112;
                    if (!int.TryParse(optionsFile["configuration"]["Environment"]["Keyboard"]["KeyHot"].Attributes["MainPress"].Value,
                       out mode))
                    {
                        mode = 112;
                    }
                    MainPress = mode;

                    // QuoteView carries the OpenMode attribute plus several child elements;
                    // OpenMode and PricePanel are required, and the other children are checked for
                    // null before use.
                    XmlNode quoteView = optionsFile["configuration"]["QuoteView"];

                    mode = 0;
                    // An unparsable OpenMode becomes 0, which is then cast to QuoteViewOpenMode.
                    if (!int.TryParse(quoteView.Attributes["OpenMode"].Value, out mode))
                    {
                        mode = 0;
                    }
                    QuoteView.OpenMode = (QuoteViewOpenMode) mode;

                    mode = 250;
                    if (!int.TryParse(quoteView["PricePanel"].Attributes["Width"].Value, out mode))
                    {
                        mode = 250;
                    }
                    // An unparsable width falls back to 250, the same width the constructor sets.
                    QuoteView.PricePanelWidth = mode;

                    Boolean hidePanel = false;
                    // A missing RelevancePanel gives false, and a present but unparsable
                    // HidedState also gives false.
                    if (quoteView["RelevancePanel"] != null &&
                        !bool.TryParse(quoteView["RelevancePanel"].Attributes["HidedState"].Value, out hidePanel))
                    {
                        hidePanel = false;
                    }
                    QuoteView.RelevancePanelState = hidePanel;

                    int count = 4;
                    // Unlike Axis below, a missing Multinomial still assigns the cast of 4 here
                    // instead of keeping the constructor's value.
                    if (quoteView["Multinomial"] != null &&
                        !int.TryParse(quoteView["Multinomial"].Attributes["ViewCount"].Value, out count))
                    {
                        count = 4;
                    }
                    QuoteView.ViewCount = (ViewCount) count;


                    int left = 1;
                    // When Axis is absent, LeftAxis and RightAxis keep their current values; the
                    // fallbacks 1 and 2 apply only to unparsable attributes of an Axis that is
                    // present.
                    if (quoteView["Axis"] != null)
                    {
                        if (!int.TryParse(quoteView["Axis"].Attributes["LeftShow"].Value, out left))
                        {
                            left = 1;
                        }
                        QuoteView.LeftAxis = (AxisShow) left;
                    }


                    left = 2;
                    if (quoteView["Axis"] != null)
                    {
                        if (!int.TryParse(quoteView["Axis"].Attributes["RightShow"].Value, out left))
                        {
                            left = 2;
                        }
                        QuoteView.RightAxis = (AxisShow) left;
                    }


                    //报价版面
                    int relevanceVisible = -1;
                    // An absent RelevanceVisible keeps the current value, and an unparsable
                    // VisiblePosition reverts to the nominal one, so the initial -1 is never
                    // assigned.
                    if (quoteView["RelevanceVisible"] != null)
                    {
                        if (
                            !int.TryParse(quoteView["RelevanceVisible"].Attributes["VisiblePosition"].Value,
                                          out relevanceVisible))
                        {
                            relevanceVisible = ApplicationParamater.NominalInfo.RelevanceVisible;
                        }
                        QuoteView.VisiblePosition = (RelevancePosition) relevanceVisible;
                    }

                    mode = 0;
                    // QuoteList and its FontStyle attribute are required, so their absence throws
                    // here; an unparsable FontStyle becomes 0.
                    if (!int.TryParse(optionsFile["configuration"]["QuoteList"].Attributes["FontStyle"].Value, out mode))
                    {
                        mode = 0;
                    }
                    QuoteList.FontStyle = (QuoteGridFontStyle) mode;
                    {
                        // DefaultQuoteList is optional and overwrites the property only when the
                        // attribute is present; Save always writes it.
                        if (optionsFile["configuration"]["QuoteList"].Attributes.GetNamedItem("DefaultQuoteList") != null)
                        {
                            string defaultQuoteList = string.Empty;
                            defaultQuoteList =
                                optionsFile[
                                    "configuration"
                                    ]["QuoteList"].Attributes[
                                        "DefaultQuoteList"
                                    ].Value;
                            QuoteList.DefaultQuoteList = defaultQuoteList;
                        }

                        //字体和颜色
                        string fontName = string.Empty;
                        float fontSize = 0;
                        XmlNode quoteListNode = optionsFile["configuration"]["QuoteList"];
                        int firstCovered;
                        
                        // FirstCovered changes only when the attribute exists and parses as an
                        // int; for a new instance it otherwise stays false.
                        if (quoteListNode.Attributes.GetNamedItem("FirstCovered") != null)
                        {
                            string first = string.Empty;
                            first = quoteListNode.Attributes["FirstCovered"].Value;
                            if (int.TryParse(first, out firstCovered))
                            {
                                // Any positive int gives true, and zero or a negative value gives
                                // false; for example "1" gives true and "0" gives false.
                                QuoteList.FirstCovered = firstCovered > 0 ? true : false;
                            }
                        }
                        // sour decides whether the border time and the four fonts below are taken
                        // from the file. It is false only when NominalInfo.FirstCover is set and
                        // FirstCovered is false. For example, FirstCover on with a FirstCovered of
                        // "0" skips them, while FirstCover off always applies them. Save writes
                        // FirstCovered as "1", so a file written by Save passes this check.
                        bool sour = true;
                        if (ApplicationParamater.NominalInfo.FirstCover) 
                        {
                            if (QuoteList.FirstCovered) 
                            {
                                sour = true;
                            }
                            else 
                            {
                                sour = false;
                            }
                        }
                        
                        
                        if (sour) 
                        {
                            // The border time is taken only when it parses, and it goes through
                            // the setter's range rule; for example, "8" is stored as 0 and "2" as
                            // 2.
                            if (quoteListNode.Attributes.GetNamedItem("BorderDisplayTime") != null)
                            {
                                int  borderDisplayTime;
                                string borderTime  = string.Empty;
                                borderTime = quoteListNode.Attributes["BorderDisplayTime"].Value;
                                if(int.TryParse(borderTime,out borderDisplayTime) )
                                {
                                    QuoteList.BorderDisplayTime = borderDisplayTime;
                                }
                            }
                            // Each of the four font elements follows the same pattern: read the
                            // name and size, and build a Font only when the name is non-empty and
                            // the size is positive. The Font is then stored both in PriceSources
                            // and in the Default instance's QuoteList, not in this instance's.
                            if (quoteListNode["PriceHeadFont"] != null)
                            {
                                if (quoteListNode["PriceHeadFont"].GetAttribute("FontName") != null)
                                {
                                    fontName = quoteListNode["PriceHeadFont"].Attributes["FontName"].Value;
                                }
                                if (quoteListNode["PriceHeadFont"].GetAttribute("FontSize") != null)
                                {
                                    // A failed parse leaves fontSize at 0, which makes the check
                                    // below skip this font.
                                    float.TryParse(quoteListNode["PriceHeadFont"].Attributes["FontSize"].Value, out fontSize);
                                }
                                if (!string.IsNullOrEmpty(fontName) && fontSize > 0)
                                {
                                    // The Default instance is used even when Load runs on another
                                    // ApplicationOptions, so the parsed font lands in the shared
                                    // options.
                                    QuoteListOption quoteFont = ApplicationOptions.Default.QuoteList;
    
                                    Font ft = new Font
                                        (fontName, fontSize);
                                    // PriceSources and the options share the same Font object.
                                    PriceSources.PriceHeadFont = ft;
                                    quoteFont.PriceHeadFont = ft;
                                }
                            }


                            // Row field font, read by the same rules as PriceHeadFont.
                            if (quoteListNode["RowFieldFont"] != null)
                            {
                                if (quoteListNode["RowFieldFont"].GetAttribute("FontName") != null)
                                {
                                    fontName = quoteListNode["RowFieldFont"].Attributes["FontName"].Value;
                                }
                                if (quoteListNode["RowFieldFont"].GetAttribute("FontSize") != null)
                                {
                                    float.TryParse(quoteListNode["RowFieldFont"].Attributes["FontSize"].Value, out fontSize);
                                }
                                if (!string.IsNullOrEmpty(fontName) && fontSize > 0)
                                {
                                    QuoteListOption quoteFont = ApplicationOptions.Default.QuoteList;

                                    Font ft = new Font(fontName, fontSize);
                                    PriceSources.RowFieldFont = ft;
                                    quoteFont.RowFieldFont = ft;
                                }
                            }


                            // Row head font, read by the same rules as PriceHeadFont.
                            if (quoteListNode["RowHeadFont"] != null)
                            {
                                if (quoteListNode["RowHeadFont"].GetAttribute("FontName") != null)
                                {
                                    fontName = quoteListNode["RowHeadFont"].Attributes["FontName"].Value;
                                }
                                if (quoteListNode["RowHeadFont"].GetAttribute("FontSize") != null)
                                {
                                    float.TryParse(quoteListNode["RowHeadFont"].Attributes["FontSize"].Value, out fontSize);
                                }
                                if (!string.IsNullOrEmpty(fontName) && fontSize > 0)
                                {
                                    QuoteListOption quoteFont = ApplicationOptions.Default.QuoteList;

                                    Font ft = new Font(fontName, fontSize);
                                    PriceSources.RowHeadFont = ft;
                                    quoteFont.RowHeadFont = ft;
                                }
                            }
                            // Row value font, read by the same rules as PriceHeadFont; it is the
                            // last step of the load.
                            if (quoteListNode["RowValueFont"] != null)
                            {
                                if (quoteListNode["RowValueFont"].GetAttribute("FontName") != null)
                                {
                                    fontName = quoteListNode["RowValueFont"].Attributes["FontName"].Value;
                                }
                                if (quoteListNode["RowValueFont"].GetAttribute("FontSize") != null)
                                {
                                    float.TryParse(quoteListNode["RowValueFont"].Attributes["FontSize"].Value, out fontSize);
                                }
                                if (!string.IsNullOrEmpty(fontName) && fontSize > 0)
                                {
                                    QuoteListOption quoteFont = ApplicationOptions.Default.QuoteList;

                                    Font ft = new Font(fontName, fontSize);
                                    PriceSources.RowValueFont = ft;
                                    quoteFont.RowValueFont = ft;
                                }
                            }
                        }
                    }



                }
                catch (Exception err)
                {
                    // Every exception from node lookup or from loading the XML ends here and is
                    // only written to the log, so a malformed or incomplete file does not reach
                    // the caller.
                    AddinConsole.FileLog.Write(err);
                }
            }
        }



        /// <summary>
        /// Builds a fresh Options.xml with the element layout that Load reads and writes it into
        /// the folder. Unlike Load, this method has no catch, so a failure while writing reaches
        /// the caller.
        /// </summary>
        public void Save(string filePath) 
        {
            string optionsFilePath = Path.Combine(filePath, OptionsFileName);
            XmlDocument optionsFile = new XmlDocument();

            // Declaration with version only, without an encoding or standalone attribute.
            XmlNode declear = optionsFile.CreateXmlDeclaration("1.0",null,null);
            optionsFile.AppendChild(declear);

            XmlNode node = optionsFile.CreateElement("configuration");
            optionsFile.AppendChild(node);
            
            
            XmlNode node_environ = optionsFile.CreateElement("Environment");
            node.AppendChild(node_environ);


            XmlNode node_quoteView = optionsFile.CreateElement("QuoteView");
            node.AppendChild(node_quoteView);


            XmlNode node_quoteList = optionsFile.CreateElement("QuoteList");
            node.AppendChild(node_quoteList);


            // Element names and nesting must match the paths Load indexes, for example
            // configuration/Environment/Conventional/MdiLayout for the layout mode.
            XmlNode node_conventional = optionsFile.CreateElement("Conventional");
            node_environ.AppendChild(node_conventional);


            XmlNode node_importExport = optionsFile.CreateElement("ImportExport");
            node_environ.AppendChild(node_importExport);


            XmlNode node_keyboard = optionsFile.CreateElement("Keyboard");
            node_environ.AppendChild(node_keyboard);


            XmlNode node_keyHot = optionsFile.CreateElement("KeyHot");//快捷键
            node_keyboard.AppendChild(node_keyHot);


            XmlNode node_mouse = optionsFile.CreateElement("Mouse");
            node_environ.AppendChild(node_mouse);


            // Start and FontsColors are written empty, and Load reads neither of them.
            XmlNode node_start = optionsFile.CreateElement("Start");
            node_environ.AppendChild(node_start);

            XmlNode node_fontsColors = optionsFile.CreateElement("FontsColors");
            node_environ.AppendChild(node_fontsColors);


            XmlNode node_pricePanel = optionsFile.CreateElement("PricePanel");
            node_quoteView.AppendChild(node_pricePanel);


            XmlNode node_relevancePanel = optionsFile.CreateElement("RelevancePanel");
            node_quoteView.AppendChild(node_relevancePanel);

            XmlNode node_mdiLayout = optionsFile.CreateElement("MdiLayout");
            node_conventional.AppendChild(node_mdiLayout);

            XmlNode node_vieCounts = optionsFile.CreateElement("Multinomial");
            node_quoteView.AppendChild(node_vieCounts);

            XmlNode node_axis = optionsFile.CreateElement("Axis");
            node_quoteView.AppendChild(node_axis);

            XmlNode node_relevanceVisible = optionsFile.CreateElement("RelevanceVisible");
            node_quoteView.AppendChild(node_relevanceVisible);
            

            
            XmlNode node_toolbar = optionsFile.CreateElement("ToolBar");
            node_conventional.AppendChild(node_toolbar);

 
            XmlNode node_statusBar = optionsFile.CreateElement("StatusBar");
            node_conventional.AppendChild(node_statusBar);

            XmlNode node_newsBar = optionsFile.CreateElement("NewsBar");
            node_conventional.AppendChild(node_newsBar);

            XmlNode node_listWheel = optionsFile.CreateElement("ListWheel");
            node_mouse.AppendChild(node_listWheel);


            XmlAttribute attr_relevance = optionsFile.CreateAttribute("VisiblePosition");
            // Enums and ints are written as decimal text through string concatenation, the form
            // that Load's int.TryParse reads back.
            attr_relevance.Value = String.Empty+(int)QuoteView.VisiblePosition;
            node_relevanceVisible.Attributes.Append(attr_relevance);

            XmlAttribute attr_keyModifies = optionsFile.CreateAttribute("KeyModifiers");
            attr_keyModifies.Value = string.Empty+KeyModifiers.ToString();
            node_keyHot.Attributes.Append(attr_keyModifies);


            XmlAttribute attr_mainPress = optionsFile.CreateAttribute("MainPress");
            attr_mainPress.Value = string.Empty+MainPress.ToString();
            node_keyHot.Attributes.Append(attr_mainPress);


            XmlAttribute attr_layoutMode = optionsFile.CreateAttribute("Mode");
            attr_layoutMode.Value = String.Empty+MdiLayoutMode;
            node_mdiLayout.Attributes.Append(attr_layoutMode);

            XmlAttribute attr_toolBarMode = optionsFile.CreateAttribute("Mode");
            attr_toolBarMode.Value = String.Empty+(int)ToolBarMode;
            node_toolbar.Attributes.Append(attr_toolBarMode);

            XmlAttribute attr_toolBarVisible = optionsFile.CreateAttribute("Visible");
            attr_toolBarVisible.Value = string.Empty+ToolBarVisible;
            node_toolbar.Attributes.Append(attr_toolBarVisible);

            XmlAttribute attr_newsBarVisible = optionsFile.CreateAttribute("Visible");
            attr_newsBarVisible.Value = string.Empty+NewsBarVisible;
            node_newsBar.Attributes.Append(attr_newsBarVisible);


            XmlAttribute attr_statusBarVisible = optionsFile.CreateAttribute("Visible");
            attr_statusBarVisible.Value = string.Empty+StatusBarVisible;
            node_statusBar.Attributes.Append(attr_statusBarVisible);

            XmlAttribute attr_imImportExportMode = optionsFile.CreateAttribute("Mode");
            attr_imImportExportMode.Value = string.Empty+(int)ImportExportMode;
            node_importExport.Attributes.Append(attr_imImportExportMode);

            XmlAttribute attr_listWheelMode = optionsFile.CreateAttribute("Mode");
            attr_listWheelMode.Value = string.Empty+(int)MouseListWheelMode;
            node_listWheel.Attributes.Append(attr_listWheelMode);
            
            XmlAttribute attr_openMode = optionsFile.CreateAttribute("OpenMode");
            attr_openMode.Value = string.Empty+(int)QuoteView.OpenMode;
            node_quoteView.Attributes.Append(attr_openMode);

            XmlAttribute attr_pricePanelWidht = optionsFile.CreateAttribute("Width");
            attr_pricePanelWidht.Value = string.Empty+QuoteView.PricePanelWidth;
            node_pricePanel.Attributes.Append(attr_pricePanelWidht);


            XmlAttribute attr_relevancePanel = optionsFile.CreateAttribute("HidedState");
            attr_relevancePanel.Value = string.Empty + QuoteView.RelevancePanelState;
            node_relevancePanel.Attributes.Append(attr_relevancePanel);


            XmlAttribute attr_viecounts = optionsFile.CreateAttribute("ViewCount");
            attr_viecounts.Value = string.Empty + (int)QuoteView.ViewCount;
            node_vieCounts.Attributes.Append(attr_viecounts);

            XmlAttribute attr_leftAxis = optionsFile.CreateAttribute("LeftShow");
            attr_leftAxis.Value = string.Empty + (int)QuoteView.LeftAxis;
            node_axis.Attributes.Append(attr_leftAxis);

            XmlAttribute attr_rightAxis = optionsFile.CreateAttribute("RightShow");
            attr_rightAxis.Value = string.Empty + (int)QuoteView.RightAxis;
            node_axis.Attributes.Append(attr_rightAxis);


            XmlAttribute attrFontStyle = optionsFile.CreateAttribute("FontStyle");
            attrFontStyle.Value = String.Empty+(int)QuoteList.FontStyle;
            node_quoteList.Attributes.Append(attrFontStyle);
            XmlAttribute attrQuoteList = optionsFile.CreateAttribute("DefaultQuoteList");
            attrQuoteList.Value = this.QuoteList.DefaultQuoteList;
            node_quoteList.Attributes.Append(attrQuoteList);
            XmlAttribute attrBorderTime = optionsFile.CreateAttribute("BorderDisplayTime");
            attrBorderTime.Value = this.QuoteList.BorderDisplayTime.ToString();
            node_quoteList.Attributes.Append(attrBorderTime);
            XmlAttribute attrCovered = optionsFile.CreateAttribute("FirstCovered");
            // Always "1", so the next Load sees FirstCovered as true and, by its sour check,
            // applies the saved border time and fonts.
            attrCovered.Value = "1";
            node_quoteList.Attributes.Append(attrCovered);

            XmlElement xmlE = null;
            XmlAttribute attrEle = null;
            // Fonts are taken from the Default instance's QuoteList and pushed into PriceSources
            // before writing, so the file holds the shared fonts whichever instance calls Save.
            PriceSources.PriceHeadFont = Default.QuoteList.PriceHeadFont;
            PriceSources.RowFieldFont = Default.QuoteList.RowFieldFont;
            PriceSources.RowHeadFont = Default.QuoteList.RowHeadFont;
            PriceSources.RowValueFont = Default.QuoteList.RowValueFont;
            xmlE = optionsFile.CreateElement("PriceHeadFont");
            attrEle = optionsFile.CreateAttribute("FontName");
            // Only the family name and the size are saved, and Load rebuilds each Font from these
            // two values; the size text uses the current culture, as does float.TryParse in Load.
            attrEle.Value = PriceSources.PriceHeadFont.FontFamily.Name;
            xmlE.Attributes.Append(attrEle);
            attrEle = optionsFile.CreateAttribute("FontSize");
            attrEle.Value = PriceSources.PriceHeadFont.Size.ToString();
            xmlE.Attributes.Append(attrEle);
            node_quoteList.AppendChild(xmlE);
            
            xmlE = optionsFile.CreateElement("RowFieldFont");
            attrEle = optionsFile.CreateAttribute("FontName");
            attrEle.Value = PriceSources.RowFieldFont.FontFamily.Name;
            xmlE.Attributes.Append(attrEle);
            attrEle = optionsFile.CreateAttribute("FontSize");
            attrEle.Value = PriceSources.RowFieldFont.Size.ToString();
            xmlE.Attributes.Append(attrEle);
            node_quoteList.AppendChild(xmlE);

            xmlE = optionsFile.CreateElement("RowHeadFont");
            attrEle = optionsFile.CreateAttribute("FontName");
            attrEle.Value = PriceSources.RowHeadFont.FontFamily.Name;
            xmlE.Attributes.Append(attrEle);
            attrEle = optionsFile.CreateAttribute("FontSize");
            attrEle.Value = PriceSources.RowHeadFont.Size.ToString();
            xmlE.Attributes.Append(attrEle);
            node_quoteList.AppendChild(xmlE);

            xmlE = optionsFile.CreateElement("RowValueFont");
            attrEle = optionsFile.CreateAttribute("FontName");
            attrEle.Value = PriceSources.RowValueFont.FontFamily.Name;
            xmlE.Attributes.Append(attrEle);
            attrEle = optionsFile.CreateAttribute("FontSize");
            attrEle.Value = PriceSources.RowValueFont.Size.ToString();
            xmlE.Attributes.Append(attrEle);
            node_quoteList.AppendChild(xmlE);

            // Overwrites any existing file at this path.
            optionsFile.Save(optionsFilePath);
        }
    }

    /// <summary>
    ///     报价单
    /// </summary>
    public class QuoteListOption
    {
        /// <summary>
        /// Quote list settings owned by an ApplicationOptions; the internal constructor keeps
        /// creation inside this assembly. The font fields start as whatever PriceSources fonts are
        /// current when the instance is built.
        /// </summary>
        internal QuoteListOption()
        {
        }

        /// <summary>
        ///     报价单显示方式
        /// </summary>
        public QuoteGridFontStyle FontStyle { get; set; }
        //以下字体与颜色
        public Font PriceHeadFont = PriceSources.PriceHeadFont;//列头

        public Font RowFieldFont = PriceSources.RowFieldFont;//行头

        public Font RowValueFont = PriceSources.RowValueFont;//行值

        public Font RowHeadFont = PriceSources.RowHeadFont;//客户端的左边那一列头
        /// <summary>
        /// Set by Load from the FirstCovered attribute; when NominalInfo.FirstCover is on, a false
        /// value stops Load from applying the file's border time and fonts.
        /// </summary>
        public bool FirstCovered { get; set; }

        /// <summary>
        /// Starts at 3 without going through the setter.
        /// </summary>
        private int _borderDisplayTime = 3;
        //报价表闪烁时间
        public int BorderDisplayTime 
        {
            get 
            {
                return _borderDisplayTime;
            }
            set 
            {
                // Values from 0 to 5 are kept and anything else becomes 0; for example, 5 stays 5,
                // while 6 or -1 becomes 0.
                if (value >= 0 && value <= 5)
                {
                    this._borderDisplayTime = value;
                }
                else
                {
                    this._borderDisplayTime = 0;
                }
            }
        }
        public string DefaultQuoteList { get; set; }
    }
}
