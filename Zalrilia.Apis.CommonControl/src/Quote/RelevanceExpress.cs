using System;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// One relation of a goods (same category, index components, a custom plate). Expression is
    /// what the relevance list loads: a goods-row filter or a plate code.
    /// </summary>
    public class RelevanceExpress : EventArgs
    {
        public RelevanceExpress(string code, string name, RelevanceExpressType expressType, string expression)
        {
            Code = code;
            Name = name;
            ExpressType = expressType;
            Expression = expression;
        }

        public string Code { get; private set; }
        public string Name { get; private set; }
        public RelevanceExpressType ExpressType { get; private set; }
        public string Expression { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
