/*
 * Carries one choice from the key wizard: the kind of row picked and up to two trimmed values.
 * Empty, built with the parameterless constructor, stands for no choice, with HasResult false.
 */
namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 键盘精灵的选择结果。商品：Value 为交易所代码，Value2 为商品代码；
    /// 板块：Value 为板块代码；指标、周期：Value 为其编号。
    /// </summary>
    public class KeysWizardResult
    {
        internal static readonly KeysWizardResult Empty = new KeysWizardResult();

        internal KeysWizardResult()
        {
        }

        internal KeysWizardResult(KeysWizardFilters type, string value, string value2)
        {
            HasResult = true;
            Type = type;
            Value = value;
            Value2 = value2;
        }

        public bool HasResult { get; private set; }

        public KeysWizardFilters Type { get; private set; }

        public string Value { get; private set; }

        public string Value2 { get; private set; }
    }
}
