namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 键盘精灵表（Caches KeysWizardData）中一行的类别，存于 Type 列
    /// </summary>
    public enum WizardType
    {
        Goods = 0,
        Cycle = 1,
        Plate = 2,
        Indicator = 3
    }
}
