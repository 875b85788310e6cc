/*
 * Describes one node of a layout: a fixed code and optional parent code, plus mutable placement
 * settings such as dock style, scales, size proportions and an annex string.
 */
using System;
using System.Windows.Forms;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 布局项
    /// </summary>
    public class LayoutItem
    {
        private string m_Code;

        public string Code
        {
            get { return m_Code; }
        }

        private string m_ParentCode;

        public string ParentCode
        {
            get { return m_ParentCode; }
        }

        private LayoutItemType m_ItemType;

        public LayoutItemType ItemType
        {
            get { return m_ItemType; }
            set { m_ItemType = value; }
        }

        private DockStyle m_DockStyle;

        public DockStyle DockStyle
        {
            get { return m_DockStyle; }
            set { m_DockStyle = value; }
        }

        private double m_ScaleX;

        /// <summary>
        /// Any double is accepted, including zero, negative and NaN; no range is enforced here or
        /// on the other scale and proportion values.
        /// </summary>
        public double ScaleX
        {
            get { return m_ScaleX; }
            set { m_ScaleX = value; }
        }

        private double m_ScaleY;
        public double ScaleY
        {
            get { return m_ScaleY; }
            set { m_ScaleY = value; }
        }

        private double m_WidthProportion;
        public double WidthProportion
        {
            get { return m_WidthProportion; }
            set { m_WidthProportion = value; }
        }

        private double m_HeightProportion;
        public double HeightProportion
        {
            get { return m_HeightProportion; }
            set { m_HeightProportion = value; }
        }

        private string m_Annex;
        public string Annex
        {
            get { return m_Annex; }
            set { m_Annex = value; }
        }

        /// <summary>
        /// Root form: the code must be non-empty, and ParentCode stays null.
        /// </summary>
        public LayoutItem(string code)
        {
            // Both null and empty codes throw ArgumentNullException.
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }
            m_Code = code;
        }

        /// <summary>
        /// Child form: the code is checked first, then the parent code must also be non-empty.
        /// </summary>
        public LayoutItem(string code, string parentCode)
            : this(code)
        {
            if (string.IsNullOrEmpty(parentCode))
            {
                throw new ArgumentNullException("parentCode");
            }
            m_ParentCode = parentCode;
        }
    }
}
