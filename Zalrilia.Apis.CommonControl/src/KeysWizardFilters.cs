using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 键盘精灵要列出的内容，可组合；结果的 KeysWizardResult.Type 为所选行的那一种
    /// </summary>
    [Flags]
    public enum KeysWizardFilters
    {
        None = 0,
        /// <summary>商品（按代码、简拼、名称）</summary>
        Goods = 1,
        /// <summary>自定义板块</summary>
        Plate = 2,
        /// <summary>技术指标</summary>
        Indicator = 4,
        /// <summary>周期快捷码（如 JSX 即时线、FST 分时图）</summary>
        Alias = 8
    }
}
