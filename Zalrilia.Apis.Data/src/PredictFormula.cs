namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 预警公式的信息
    /// </summary>
    public class PredictFormula
    {
        /// <summary>
        /// 公式规则ID
        /// </summary>
        private string m_id;
        /// <summary>
        /// 公式编码
        /// </summary>
        private string m_formulaCode;
        /// <summary>
        /// 公式名称
        /// </summary>
        private string m_formulaName;
        /// <summary>
        /// 参数设置
        /// </summary>
        private string m_formulaParam;
        /// <summary>
        /// 公式规则ID
        /// </summary>
        public string ID
        {
            get { return m_id; }
            set { m_id = value; }
        }
        /// <summary>
        /// 公式编码
        /// </summary>
        public string FormulaCode
        {
            get { return m_formulaCode; }
            set { m_formulaCode = value; }
        }
        /// <summary>
        /// 公式名称
        /// </summary>
        public string FormulaName
        {
            get { return m_formulaName; }
            set { m_formulaName = value; }
        }
        /// <summary>
        /// 参数设置
        /// </summary>
        public string FormulaParam
        {
            get { return m_formulaParam; }
            set { m_formulaParam = value; }
        }
    }
}
