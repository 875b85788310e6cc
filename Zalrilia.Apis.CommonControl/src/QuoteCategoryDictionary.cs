/*
 * Groups quote field details under category heads, keeping the heads ordered by the hash code of
 * their category type. Callers get a head for a category with Find, then use it as the key to
 * reach that head's details, each holding a field name, width and visibility.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    public class QuoteCategoryDictionary : SortedDictionary<QuoteCategoryHead, Collection<QuoteCategoryDetail>>
    {
        /// <summary>
        /// Scans the keys one by one because a dictionary lookup needs a head instance. Returns the
        /// first head whose Type matches, or null when none does.
        /// </summary>
        public QuoteCategoryHead Find(QuoteCategory category)
        {
            foreach (QuoteCategoryHead key in Keys)
            {
                if (key.Type == category) return key;
            }

            return null;
        }
    }

    [DebuggerDisplay("{Type}")]
    public class QuoteCategoryHead : System.IComparable<QuoteCategoryHead>
    {
        private QuoteCategory m_Type;
        private int m_LayoutUse;
        private string m_Sorts;

        public QuoteCategory Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Changing LayoutUse does not move a head, because ordering uses only Type.
        /// </summary>
        public int LayoutUse
        {
            get { return m_LayoutUse; }
            set { m_LayoutUse = value; }
        }

        public string Sorts
        {
            get { return m_Sorts; }
        }

        public QuoteCategoryHead(QuoteCategory type, string sorts, string layout)
        {
            m_Type = type;
            m_Sorts = sorts;
        }

        public override int GetHashCode()
        {
            return m_Type.GetHashCode();
        }

        /// <summary>
        /// Orders heads by the hash codes of their Type, so two heads with the same Type compare
        /// equal and SortedDictionary treats them as one key. A null other is compared as hash 0.
        /// </summary>
        public int CompareTo(QuoteCategoryHead other)
        {
            int thisVal = 0;
            if (other != null)
            {
                thisVal = other.GetHashCode();
            }

            return GetHashCode().CompareTo(thisVal);
        }
    }

    [DebuggerDisplay("{FieldName}")]
    public class QuoteCategoryDetail
    {
        private string m_FieldName;
        private int m_Width;
        private bool m_Visible;

        public string FieldName
        {
            get { return m_FieldName; }
        }

        public int Width
        {
            get { return m_Width; }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        public QuoteCategoryDetail(string fieldName, int width, bool visible)
        {
            m_FieldName = fieldName;
            m_Width = width;
            m_Visible = visible;
        }
    }
}
