/*
 * Describes a named layout as a collection of items keyed by code. Add builds a LayoutItem,
 * optionally linked to a parent code, and stores it.
 */
using System;
using System.Windows.Forms;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 布局
    /// </summary>
    public class Layout
    {
        private string m_Code;

        public string Code
        {
            get { return m_Code; }
        }

        private string m_Name;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// The code is stored unchecked and cannot be changed afterwards; Name stays null until
        /// set.
        /// </summary>
        public Layout(string code)
        {
            m_Code = code;
            m_Items = new LayoutItemCollection();
        }

        private LayoutItemCollection m_Items;

        public LayoutItemCollection Items
        {
            get { return m_Items; }
        }

        public LayoutItem Add(string code, string parentCode, LayoutItemType itemType, DockStyle dockStyle,
            double scaleX, double scaleY,double widthProportion,double heightProportion,string annex)
        {
            // Only the item's own code is required.
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }
            LayoutItem item = null;
            // An empty parent code makes a root item with a null ParentCode; the parent code is
            // not checked against existing items.
            if (string.IsNullOrEmpty(parentCode))
            {
                item = new LayoutItem(code);
            }
            else
            {
                item = new LayoutItem(code, parentCode);
            }
            item.ItemType = itemType;
            item.DockStyle = dockStyle;
            item.ScaleX = scaleX;
            item.ScaleY = scaleY;
            item.WidthProportion = widthProportion;
            item.HeightProportion = heightProportion;
            item.Annex = annex;
            // An item code already present makes this throw ArgumentException. The collection is
            // then left unchanged, though the item was already built.
            m_Items.Add(item);
            return item;
        }
    }
}
