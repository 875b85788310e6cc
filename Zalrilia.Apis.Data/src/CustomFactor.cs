/*
 * Plain container for a user-defined indicator: its name, explanation, formula and usage text, all
 * as settable strings.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Zalrilia.Apis.Data
{
    public class CustomFactor
    {
        /// <summary>
        /// Each field backs exactly one property, with no checks or conversions.
        /// </summary>
        private string m_factorName;        //指标名称
        private string m_Explanation;		//指标名说明
        private string m_Formula;			//公式描述
        private string m_FormulaDescription;	//公式用法

        //指标名称
        public string FactorName
        {
            get { return m_factorName; }
            set { m_factorName = value; }
        }
        //指标名说明
        public string Explanation
        {
            get { return m_Explanation; }
            set { m_Explanation = value; }
        }
        //公式描述
        public string Formula
        {
            get { return m_Formula; }
            set { m_Formula = value; }
        }
        //公式用法
        public string FormulaDescription
        {
            get { return m_FormulaDescription; }
            set { m_FormulaDescription = value; }
        }

        /// <summary>
        /// Leaves all four strings null; values are then assigned through the properties.
        /// </summary>
        public CustomFactor()
        {
        }
        /// <summary>
        /// Sets all four fields at once, storing each argument as given, including null.
        /// </summary>
        public CustomFactor(string name, string explanation, string formula, string formuladescription)
        {
            m_factorName = name;
            m_Explanation = explanation;
            m_Formula = formula;
            m_FormulaDescription = formuladescription;
        }
    }
}
