using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 报价显示的共用资源：字体、涨跌颜色、价格/比率/金额/数量的格式化，以及报价表格的列与单元格绘制
    /// </summary>
    public static class PriceSources
    {
        /// <summary>
        /// 报价颜色（黑底）：涨红、跌绿、平常为白，持仓/数量为黄，焦点为青
        /// </summary>
        public class PriceColors
        {
            public Color Up { get; set; }
            public Color Down { get; set; }
            public Color Normal { get; set; }
            public Color Sustained { get; set; }
            public Color HotTrack { get; set; }
        }

        static readonly PriceColors m_DefaultColor = new PriceColors
        {
            Up = Color.Red,
            Down = Color.Lime,
            Normal = Color.WhiteSmoke,
            Sustained = Color.Yellow,
            HotTrack = Color.Cyan
        };

        static PriceSources()
        {
            PriceTabFont = new Font(FontFamily.GenericSansSerif, 9f);
            PriceHeadFont = new Font(FontFamily.GenericSansSerif, 10.5f, FontStyle.Bold);
            RowFieldFont = new Font(FontFamily.GenericSansSerif, 9f);
            RowHeadFont = new Font(FontFamily.GenericSansSerif, 9f);
            RowValueFont = new Font(FontFamily.GenericSansSerif, 10.5f);
        }

        public static PriceColors DefaultColor { get { return m_DefaultColor; } }

        /// <summary>报价面板页签字体</summary>
        public static Font PriceTabFont { get; set; }

        /// <summary>报价面板标题（商品名）字体</summary>
        public static Font PriceHeadFont { get; set; }

        /// <summary>报价面板字段名字体</summary>
        public static Font RowFieldFont { get; set; }

        /// <summary>报价表格列头字体</summary>
        public static Font RowHeadFont { get; set; }

        /// <summary>报价数值字体</summary>
        public static Font RowValueFont { get; set; }

        /// <summary>
        /// 与基准价比较的颜色：高于为涨色，低于为跌色，相等或任一为 0 为平常色
        /// </summary>
        public static Color CalcColor(decimal value, decimal baseValue)
        {
            // Zero on either side counts as no price, so value 10 against base 0 stays the normal
            // colour, not up.
            if (value == 0 || baseValue == 0 || value == baseValue) return m_DefaultColor.Normal;
            return value > baseValue ? m_DefaultColor.Up : m_DefaultColor.Down;
        }

        /// <summary>
        /// 按正负取颜色：正为涨色，负为跌色，0 为平常色
        /// </summary>
        public static Color CalcColorByZero(decimal value)
        {
            if (value == 0) return m_DefaultColor.Normal;
            return value > 0 ? m_DefaultColor.Up : m_DefaultColor.Down;
        }

        static int Decimals(QuoteGoods goods)
        {
            // A null goods or negative decimal places falls back to 2. More than 8 is capped, e.g.
            // 10 places gives "F8".
            return goods == null || goods.DecimalPlaces < 0 ? 2 : Math.Min(goods.DecimalPlaces, 8);
        }

        /// <summary>
        /// 价格，按商品的小数位数，如 2 位小数时 12.5 为 "12.50"
        /// </summary>
        public static string PriceFormat(decimal price, QuoteGoods goods)
        {
            return price.ToString("F" + Decimals(goods), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 比率，两位小数；percent 为真时带 "%"，如 1.234 为 "1.23%"
        /// </summary>
        public static string PriceRateFormat(decimal rate, QuoteGoods goods, bool percent)
        {
            // The rate is printed as given, not multiplied by 100, e.g. 0.5 becomes "0.50%".
            return rate.ToString("F2", CultureInfo.InvariantCulture) + (percent ? "%" : string.Empty);
        }

        /// <summary>
        /// 金额：满一亿以"亿"、满一万以"万"为单位取两位小数，否则按商品的小数位数
        /// </summary>
        public static string AmountFormat(decimal amount, QuoteGoods goods)
        {
            return Scale(amount, "F" + Decimals(goods));
        }

        /// <summary>
        /// 数量（成交量、持仓量）：满一亿以"亿"、满一万以"万"为单位取两位小数，否则取整数
        /// </summary>
        public static string VolumeFormat(decimal volume, QuoteGoods goods)
        {
            return Scale(volume, "F0");
        }

        static string Scale(decimal value, string smallFormat)
        {
            // Thresholds use the absolute value, so negatives scale too: -25000 gives "-2.50万" and
            // 123456789 gives "1.23亿".
            decimal abs = Math.Abs(value);
            if (abs >= 100000000m) return (value / 100000000m).ToString("F2", CultureInfo.InvariantCulture) + "亿";
            if (abs >= 10000m) return (value / 10000m).ToString("F2", CultureInfo.InvariantCulture) + "万";
            return value.ToString(smallFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 按报价分类的表头（先用户当前设置，后服务器默认）重建表格的列；没有该分类时用基本报价列
        /// </summary>
        public static void CreateField(GridColumnCollection columns, QuoteCategory category)
        {
            if (columns == null) return;
            Collection<QuoteCategoryDetail> details = null;
            // Lookup order is the current source first, then the server default, then the built-in
            // list below.
            QuoteCategoryHead head = QuoteCategoryManager.CurrentSource.Find(category);
            if (head != null) details = QuoteCategoryManager.CurrentSource[head];
            else if ((head = QuoteCategoryManager.Default.Find(category)) != null) details = QuoteCategoryManager.Default[head];
            if (details == null)
            {
                details = new Collection<QuoteCategoryDetail>();
                foreach (string field in new[] { "MarketCode", "Name", "Last", "Change", "ChangeRate", "Bid", "Ask", "Volume", "TotalVolume", "Open", "Preclose", "High", "Low", "TotalTurnover", "Amplitude" })
                    details.Add(new QuoteCategoryDetail(field, field == "Name" || field.EndsWith("Volume") || field == "TotalTurnover" ? 90 : 70, true));
            }
            columns.Clear();
            int visibleIndex = 0;
            foreach (QuoteCategoryDetail detail in details)
            {
                GridColumn column = new GridColumn();
                column.FieldName = detail.FieldName;
                column.Name = "col" + detail.FieldName;
                // A missing resource entry leaves the raw field name as caption.
                string caption = Properties.Resources.ResourceManager.GetString("GoodsField_" + detail.FieldName, Properties.Resources.Culture);
                column.Caption = string.IsNullOrEmpty(caption) ? detail.FieldName : caption;
                // Widths grow with the grid's row font, e.g. a 12pt row font against a 10.5pt
                // value font widens 70 to 80.
                column.Width = (int)Math.Round(detail.Width * Widening(columns.View.Appearance.Row.Font));
                columns.Add(column);
                // Visible columns get consecutive VisibleIndex values in list order. Hidden ones
                // are not counted.
                column.Visible = detail.Visible;
                if (detail.Visible) column.VisibleIndex = visibleIndex++;
            }
        }

        /// <summary>
        /// 绘制报价单元格：按字段设置颜色与显示文本。行对象是商品对照（如 AH 股）时，字段名以商品所在属性的首字母为前缀（ALast、HLast）。
        /// </summary>
        public static void CustomDrawCell(QuoteCategory category, QuoteGoods goods, CustomDrawCellEventArgs e)
        {
            DrawCell(goods, e, m_DefaultColor.Normal);
        }

        /// <summary>
        /// 绘制报价单元格，用于白底的表格（衍生证、牛熊证查询）：平盘的值保留表格自己的前景色
        /// </summary>
        public static void CustomDrawCellDefault(QuoteCategory category, QuoteGoods goods, CustomDrawCellEventArgs e)
        {
            if (e == null || e.DrawArgs == null) return;
            DrawCell(goods, e, e.DrawArgs.Appearance.ForeColor);
        }

        static void DrawCell(QuoteGoods goods, CustomDrawCellEventArgs e, Color normal)
        {
            if (goods == null || e == null || e.DrawArgs == null || e.DrawArgs.Column == null) return;
            string field = FieldOf(goods, e);
            if (field == null) return;
            // A branch that leaves the colour normal ends with the caller's normal colour. This is
            // how the white-background variant keeps the grid's own fore colour.
            Color color = m_DefaultColor.Normal;
            string text = null;
            switch (field)
            {
                case "Last": case "Open": case "High": case "Low": case "Average": case "Bid": case "Ask": case "Settle": case "Iep":
                    // Reflection reads the property named like the field. It must exist on
                    // QuoteGoods and be decimal, or this throws.
                    decimal price = (decimal)typeof(QuoteGoods).GetProperty(field).GetValue(goods, null);
                    color = CalcColor(price, goods.Preclose);
                    // A zero price shows "-" in the normal colour, since CalcColor treats 0 as no
                    // price.
                    text = price == 0 ? "-" : PriceFormat(price, goods);
                    break;
                case "Preclose": case "Presettle": case "YearHigh": case "YearLow":
                    decimal plain = (decimal)typeof(QuoteGoods).GetProperty(field).GetValue(goods, null);
                    text = plain == 0 ? "-" : PriceFormat(plain, goods);
                    break;
                case "Change":
                    color = CalcColorByZero(goods.Change);
                    // With no last price, change is shown as "-" even when Change is non-zero.
                    text = goods.Last == 0 ? "-" : PriceFormat(goods.Change, goods);
                    break;
                case "ChangeRate":
                    color = CalcColorByZero(goods.ChangeRate);
                    text = goods.Last == 0 ? "-" : PriceRateFormat(goods.ChangeRate, goods, true);
                    break;
                case "Amplitude": case "TurnoverRate":
                    text = PriceRateFormat(Convert.ToDecimal(typeof(QuoteGoods).GetProperty(field).GetValue(goods, null)), goods, true);
                    break;
                case "EntitlementRatio": case "EntitlementRation":
                    // AH/AB 对照行的 AEntitlementRatio、HEntitlementRation 是商品的换手率；商品自己的行（窝轮）里是换股比率，不改
                    if (field != e.DrawArgs.Column.FieldName)
                        text = PriceRateFormat(goods.TurnoverRate, goods, true);
                    break;
                case "Volume": case "TotalVolume": case "BidVolume": case "AskVolume": case "InsideVolume": case "OutsideVolume": case "OpenInterest":
                    color = m_DefaultColor.Sustained;
                    text = VolumeFormat(Convert.ToDecimal(typeof(QuoteGoods).GetProperty(field).GetValue(goods, null)), goods);
                    break;
                case "Turnover": case "TotalTurnover":
                    color = m_DefaultColor.Sustained;
                    text = AmountFormat(Convert.ToDecimal(typeof(QuoteGoods).GetProperty(field).GetValue(goods, null)), goods);
                    break;
            }
            e.DrawArgs.Appearance.ForeColor = color == m_DefaultColor.Normal ? normal : color;
            // Fields not listed above keep the grid's own text and get only the colour.
            if (text != null) e.DrawArgs.DisplayText = text;
        }

        /// <summary>
        /// 单元格对应商品的哪个属性；行对象就是商品时即列的字段名，否则去掉商品所在属性名的首字母前缀
        /// </summary>
        static string FieldOf(QuoteGoods goods, CustomDrawCellEventArgs e)
        {
            string field = e.DrawArgs.Column.FieldName;
            object row = e.View == null ? null : e.View.GetRow(e.DrawArgs.RowHandle);
            // When the row is the goods itself or cannot be read, the column field name is used as
            // is.
            if (row == null || row == goods) return field;
            foreach (PropertyInfo p in row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Matches the property holding this goods by reference, and the column's first
                // letter against the property name's. For example, column "HLast" with a property
                // starting "H" reads "Last".
                if (p.GetIndexParameters().Length == 0 && typeof(QuoteGoods).IsAssignableFrom(p.PropertyType)
                    && p.GetValue(row, null) == goods && field.Length > 1 && field[0] == p.Name[0])
                    return field.Substring(1);
            }
            // No match leaves the cell untouched.
            return null;
        }

        /// <summary>列宽随行字体加宽的倍数：字体大于数值字体时按字号之比</summary>
        public static float Widening(Font rowFont)
        {
            // Never below 1, so smaller fonts keep their widths. For example, 12.5pt over 10.5pt
            // gives about 1.19.
            return rowFont == null ? 1f : Math.Max(1f, rowFont.Size / RowValueFont.Size);
        }

        /// <summary>
        /// 报价表格的字体样式：行用数值字体（小号减 1 磅、大号加 2 磅、斜体），列头用列头字体；
        /// 字体大于数值字体时列随字体加宽，换回时还原
        /// </summary>
        public static void ApplyFontStyle(GridView view, QuoteGridFontStyle style)
        {
            if (view == null) return;
            Font value = RowValueFont;
            float size = value.Size;
            FontStyle fontStyle = value.Style;
            switch (style)
            {
                // Small never goes under 6pt.
                case QuoteGridFontStyle.Small: size = Math.Max(6f, size - 1f); break;
                case QuoteGridFontStyle.Big: size += 2f; break;
                case QuoteGridFontStyle.FontItalic: fontStyle |= FontStyle.Italic; break;
                // Grid uses the field font's size and style unchanged.
                case QuoteGridFontStyle.Grid: value = RowFieldFont; size = value.Size; fontStyle = value.Style; break;
            }
            Font font = new Font(value.FontFamily, size, fontStyle);
            // Computed before the row font is replaced, because it reads the old font. Dividing by
            // the old widening undoes it before the new one applies, e.g. going from 12.5pt back
            // to 10.5pt divides widths by about 1.19.
            float widen = Widening(font) / Widening(view.Appearance.Row.Font);
            foreach (GridColumn column in view.Columns) column.Width = (int)Math.Round(column.Width * widen);
            view.Appearance.Row.Font = font;
            view.Appearance.FocusedRow.Font = font;
            view.Appearance.HeaderPanel.Font = RowHeadFont;
        }
    }
}
