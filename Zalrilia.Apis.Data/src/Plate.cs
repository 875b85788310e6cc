/*
 * A named board grouping goods. Its code is fixed at construction, while its goods list, color,
 * name and read-only flag can change.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 板块类
    /// ================
    /// 在黄金界面和还有板块界面上都
    /// 用过
    /// </summary>
    public class Plate
    {
        private List<Goods> m_GoodsList;

        public List<Goods> GoodsList
        {
            // The list reference cannot be replaced, but callers add and remove goods through it
            // directly.
            get { return m_GoodsList; }
        }

        private string m_Code;

        public string Code
        {
            get { return m_Code; }
        }

        private Color m_Color;

        public Color Color
        {
            set { m_Color = value; }
            get { return m_Color; }
        }

        private string m_Name;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private bool m_ReadOnly;

        /// <summary>
        /// 是否是系统默认的
        /// </summary>
        public bool ReadOnly
        {
            set { m_ReadOnly = value; }
            get { return m_ReadOnly; }
        }

        /// <summary>
        /// The code is stored unchecked, and the list always starts empty.
        /// </summary>
        public Plate(string code)
        {
            m_GoodsList = new List<Goods>();
            m_Code = code;
        }

        public Plate(string code, string name)
            : this(code)
        {
            m_Name = name;
        }
    }

}
