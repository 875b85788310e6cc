/*
 * Holds one set of text-drawing settings (two colours, a font, trimming, hotkey-prefix handling,
 * horizontal and vertical alignment, and word wrap) and shows them in the property grid as an
 * expandable object. A single lazily created instance serves as the shared default. Clone copies
 * all eight fields into a new instance. Equals and GetHashCode compare and hash those same eight
 * fields, so styles can be matched by value.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 外观样式
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceStyle : ICloneable, IEquatable<AppearanceStyle>
    {
        #region private method
        /// <summary>
        /// Backing field for DefaultAppearance; it stays null until the first read and then holds
        /// the one shared instance.
        /// </summary>
        private static AppearanceStyle defaultStyle = null;
        #endregion

        #region public method
        /// <summary>
        /// 默认的外观样式
        /// </summary>
        public static AppearanceStyle DefaultAppearance
        {
            // Returns the same mutable object on every call, so setting a property on it changes
            // the default seen by every later caller; callers that need their own copy use Clone.
            get { return GetDefault(); }
        }

        private static AppearanceStyle GetDefault()
        {
            // Created on first access only; later calls return the cached object.
            if (defaultStyle == null)
            {
                defaultStyle = new AppearanceStyle();
            }

            return defaultStyle;
        }

        /// <summary>
        /// Setters store values with no checks. The colours start as Color.Empty, the font as null,
        /// the alignments as Near, the prefix as None and wrap as false; the colour and enum
        /// starting values match the DefaultValue attributes below.
        /// </summary>
        private Color m_BackColor;
        private Color m_ForeColor;
        private Font m_Font;
        /// <summary>
        /// Trimming alone starts at a non-zero value, EllipsisCharacter, so a new style cuts
        /// overlong text with an ellipsis unless it is changed; its DefaultValue attribute names
        /// the same value.
        /// </summary>
        private StringTrimming m_Trimming = StringTrimming.EllipsisCharacter;
        private HotkeyPrefix m_HotkeyPrefix;
        private StringAlignment m_HAlignment;
        private StringAlignment m_VAlignment;
        private bool m_WordWrap;


        /// <summary>
        /// 构造函数
        /// </summary>
        public AppearanceStyle()
        {

        }

        /// <summary>
        /// 获取或设置背景色
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置背景色")]
        [DefaultValue(typeof(Color), "")]
        public Color BackColor
        {
            get { return this.m_BackColor; }
            set { this.m_BackColor = value; }
        }

        /// <summary>
        /// 获取或设置前景色
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置前景色")]
        [DefaultValue(typeof(Color), "")]
        public Color ForeColor
        {
            get { return this.m_ForeColor; }
            set { this.m_ForeColor = value; }
        }

        /// <summary>
        /// 获取或设置字体
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置字体")]
        [DefaultValue(typeof(Font), "")]
        [Localizable(true)]
        [Bindable(true)]
        [AmbientValue("")]
        public Font Font
        {
            get { return this.m_Font; }
            set { this.m_Font = value; }
        }

        /// <summary>
        /// 获取或设置文本修剪方式
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置文本省略方式")]
        [DefaultValue(StringTrimming.EllipsisCharacter)]
        public StringTrimming Trimming
        {
            get { return this.m_Trimming; }
            set { this.m_Trimming = value; }
        }
        /// <summary>
        /// 获取或设置前缀处理方式，该设置导致使用 & 来表示下划线模式
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置热键前缀显示方式")]
        [DefaultValue(HotkeyPrefix.None)]
        public HotkeyPrefix HotkeyPrefix
        {
            get { return this.m_HotkeyPrefix; }
            set { this.m_HotkeyPrefix = value; }
        }

        /// <summary>
        /// 获取或设置水平对齐方式
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置横向对齐方式")]
        [DefaultValue(StringAlignment.Near)]
        public StringAlignment HAlignment
        {
            get { return this.m_HAlignment; }
            set { this.m_HAlignment = value; }
        }

        /// <summary>
        /// 获取或设置垂直对齐方式
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置纵向对齐方式")]
        [DefaultValue(StringAlignment.Near)]
        public StringAlignment VAlignment
        {
            get { return this.m_VAlignment; }
            set { this.m_VAlignment = value; }
        }

        /// <summary>
        /// 获取或设置自动换行
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置文字是否转行")]
        [DefaultValue(false)]
        public bool WordWrap
        {
            get { return this.m_WordWrap; }
            set { this.m_WordWrap = value; }
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Copies each of the eight fields. Font is a reference type, so the clone shares the
            // same Font object rather than getting a new one, and the clone compares equal to its
            // source.
            AppearanceStyle style = new AppearanceStyle();

            style.BackColor = this.m_BackColor;
            style.Font = this.m_Font;
            style.ForeColor = this.m_ForeColor;
            style.HAlignment = this.m_HAlignment;
            style.HotkeyPrefix = this.m_HotkeyPrefix;
            style.Trimming = this.m_Trimming;
            style.VAlignment = this.m_VAlignment;
            style.WordWrap = this.m_WordWrap;

            return style;
        }
        #endregion

        #region IEquatable<AppearanceStyle>
        /// <summary>
        /// 与指定的对象相比,是否相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Objects of any other type make the as-cast yield null, so they and null both compare
            // unequal.
            if (obj != null)
            {
                AppearanceStyle other = obj as AppearanceStyle;

                if (other != null)
                {
                    return this.Equals(other);
                }
            }

            return false;
        }

        /// <summary>
        /// 比较指定的对象是否相等
        /// </summary>
        /// <param name="other">要比较的对象</param>
        /// <returns>相等返回true否则返回false</returns>
        public bool Equals(AppearanceStyle other)
        {
            if (other != null)
            {
                // Every field is checked even after a mismatch, and the result is true only when
                // all eight match. Color.Equals also compares how a colour was made, so a named
                // colour and the same ARGB value built with FromArgb are unequal.
                bool ret = true;

                if (!this.m_BackColor.Equals(other.BackColor))
                {
                    ret = false;
                }

                // A null font equals only another null font.
                if (!object.Equals(this.m_Font, other.Font))
                {
                    ret = false;
                }

                if (!this.m_ForeColor.Equals(other.ForeColor))
                {
                    ret = false;
                }

                if (!this.m_HAlignment.Equals(other.HAlignment))
                {
                    ret = false;
                }

                if (!this.m_HotkeyPrefix.Equals(other.HotkeyPrefix))
                {
                    ret = false;
                }

                if (!this.m_Trimming.Equals(other.Trimming))
                {
                    ret = false;
                }

                if (!this.m_VAlignment.Equals(other.VAlignment))
                {
                    ret = false;
                }

                if (!this.m_WordWrap.Equals(other.WordWrap))
                {
                    ret = false;
                }

                return ret;
            }

            // A null argument is never equal.
            return false;
        }

        /// <summary>
        /// 获取对象的hash码
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A null font adds 0 to the hash. Styles that compare equal hash alike, which matters
            // when used as dictionary keys.
            int f = 0;

            if (this.m_Font != null)
            {
                f = this.m_Font.GetHashCode();
            }

            // Colours enter as their ARGB integers and the other fields by their own hash codes,
            // all summed. Equal colours have equal ARGB values, so equal styles hash alike.
            return this.m_BackColor.ToArgb()
                + this.m_ForeColor.ToArgb()
                + this.m_WordWrap.GetHashCode()
                + this.m_HAlignment.GetHashCode()
                + this.m_Trimming.GetHashCode()
                + this.m_VAlignment.GetHashCode()
                + this.m_HotkeyPrefix.GetHashCode()
                + f;
        }

        /// <summary>
        /// 获取对象的字符串表示形式
        /// </summary>
        /// <returns>字符串表示形式</returns>
        public override string ToString()
        {
            // Prints only the colours, both alignments and word wrap. Two styles that differ only
            // in font, trimming or hotkey prefix give the same text, so the string does not
            // identify a style.
            return "{B=" + this.m_BackColor
                + ",F=" + this.m_ForeColor
                + ",H=" + this.m_HAlignment
                + ",V=" + this.m_VAlignment
                + ",W=" + this.m_WordWrap
                + "}";
        }
        #endregion
    }
}
