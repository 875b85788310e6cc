/*
 * Describes a table layout made of a table name, a type abbreviation and precision text, a list of
 * ViewSchema view settings and a list of DstillTableType column definitions. ViewSchema is a bare
 * set of public fields, while DstillTableType wraps nine strings in properties. None of the three
 * types validates or converts anything.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    public class DataDistillPlateType
    {
        private string m_tablename;
        private string m_DistllType;
        private string m_strRange;
        /// <summary>
        /// Both collections start empty, so a new object's getters never return null unless a
        /// setter assigns null.
        /// </summary>
        private Collection<ViewSchema> m_view = new Collection<ViewSchema>();
        private Collection<DstillTableType> m_Columnlist = new Collection<DstillTableType>();
        /// <summary>
        /// 表名
        /// </summary>
        public string Tablename
        {
            get { return m_tablename; }
            set { m_tablename = value; }
        }
        /// <summary>
        /// 类型简拼
        /// </summary>
        public string DistllType
        {
            get { return m_DistllType; }
            set { m_DistllType = value; }
        }
        /// <summary>
        /// 数据精度
        /// </summary>
        public string StrRange
        {
            // StrRange is stored as text, not parsed to a number.
            get { return m_strRange; }
            set { m_strRange = value; }
        }
        /// <summary>
        /// 视图方案
        /// </summary>
        public Collection<ViewSchema> View
        {
            get { return m_view; }
            // Assigning a new collection replaces the list held by this object; references that
            // callers already hold keep pointing at the old one.
            set { m_view = value; }
        }
        /// <summary>
        /// 表头内容
        /// </summary>
        public Collection<DstillTableType> Columnlist
        {
            get { return m_Columnlist; }
            set { m_Columnlist = value; }
        }
    }

    /// <summary>
    /// Public fields with no properties, so they default to 0 for the ints and null for the strings
    /// and are read and written directly.
    /// </summary>
    public class ViewSchema
    {
        //视图属性
        public int width;		//列宽
        public int rowCount;	//按行显示
        public string caption;	//表头说明
        public string fieldName;	//字段名
        public string Name;		//显示字段名

    }

    public class DstillTableType
    {
        /// <summary>
        /// All nine backing fields are strings that start null; ID reads and writes m_Id.
        /// </summary>
        private string m_Id;                //ID
        private string m_factor1;
        private string m_factor2;
        private string m_unit;
        private string m_factorname;
        private string m_Factorid;
        private string m_time;
        private string m_tbName;
        private string m_CodeName;

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        public string Factor1
        {
            get { return m_factor1; }
            set { m_factor1 = value; }
        }
        public string Factor2
        {
            get { return m_factor2; }
            set { m_factor2 = value; }
        }
        public string Unit
        {
            get { return m_unit; }
            set { m_unit = value; }
        }
        public string Factorname
        {
            get { return m_factorname; }
            set { m_factorname = value; }
        }
        public string FactorId
        {
            get { return m_Factorid; }
            set { m_Factorid = value; }
        }
        public string Time
        {
            get { return m_time; }
            set { m_time = value; }
        }
        public string TbName
        {
            get { return m_tbName; }
            set { m_tbName = value; }
        }
        public string CodeName
        {
            get { return m_CodeName; }
            set { m_CodeName = value; }
        }
    }
}
