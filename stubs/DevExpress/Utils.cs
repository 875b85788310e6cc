// Stand-in for DevExpress WinForms (DevExpress.Utils): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True = 0, False = 1, Default = 2 }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }

        // The StringFormat these options stand for; defaults to left-aligned, vertically centred, one line.
        public StringFormat GetStringFormat()
        {
            var f = new StringFormat();
            f.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            f.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            f.Trimming = StringTrimming.EllipsisCharacter;
            return f;
        }
    }

    public class AppearanceObject
    {
        Color foreColor = Color.Empty, backColor = Color.Empty;
        Font font;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        // Setting a value also switches on its Use* option, as the designer code does.
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; } }
        public Font Font { get { return font; } set { font = value; Options.UseFont = value != null; } }
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public Image Image { get; set; }
        public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.Horizontal;

        public Font GetFont() { return font ?? Control.DefaultFont; }
        public Color GetForeColor() { return foreColor.IsEmpty ? SystemColors.ControlText : foreColor; }

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0 || backColor.IsEmpty) return;
            if (!BackColor2.IsEmpty)
                using (var b = new LinearGradientBrush(bounds, backColor, BackColor2, GradientMode)) cache.Graphics.FillRectangle(b, bounds);
            else
                using (var b = new SolidBrush(backColor)) cache.Graphics.FillRectangle(b, bounds);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            if (string.IsNullOrEmpty(text)) return;
            using (var b = new SolidBrush(GetForeColor()))
            using (var f = TextOptions.GetStringFormat())
                cache.Graphics.DrawString(text, GetFont(), b, bounds, f);
        }

        /// <summary>
        /// Copies the stored values behind the properties, so this object's Options (the Use*
        /// flags) stay as they were and no Use* flag follows the copied colours or font;
        /// DevExpress's Assign copies the options as well.
        /// </summary>
        public void Assign(AppearanceObject a)
        {
            foreColor = a.foreColor; backColor = a.backColor; font = a.font; BackColor2 = a.BackColor2; BorderColor = a.BorderColor;
            Image = a.Image; GradientMode = a.GradientMode;
            TextOptions.HAlignment = a.TextOptions.HAlignment; TextOptions.VAlignment = a.TextOptions.VAlignment; TextOptions.WordWrap = a.TextOptions.WordWrap;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
        public IFormatProvider Format { get; set; }

        // Formats a cell value as the grid shows it.
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                try
                {
                    if (FormatString.Contains("{")) return string.Format(Format, FormatString, value);
                    if (value is IFormattable f) return f.ToString(FormatString, Format);
                }
                catch (FormatException) { }
            }
            return Convert.ToString(value);
        }
    }
}
