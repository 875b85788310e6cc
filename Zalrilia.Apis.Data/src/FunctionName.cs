/*
 * Explicit values 0 to 8 keep stored integers stable. None (0) is also the value of an unset
 * field.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 首页扩展模式里的功能区（配置文件各项 @Name 的整数值）
    /// </summary>
    public enum FunctionName
    {
        None = 0,
        Quote = 1,
        QuoteView = 2,
        QuoteListFrom = 3,
        MyStock = 4,
        Multinomial = 5,
        MultinoStockView = 6,
        MutilNoCycView = 7,
        SmartTechie = 8
    }
}
