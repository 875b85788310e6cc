namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// These are bare file names with no folder, used for each user's settings files. Renaming a
    /// value means files saved under the old name are no longer found. The names do not always
    /// match their constant names, so always refer to a file through its constant. In OperateType,
    /// None is 0 and is the default for an unset value.
    /// </summary>
    internal static class ConfigFiles
    {
        /// <summary>
        /// 我的策略版面
        /// </summary>
        public const string CustomPlate = "CustomPlate.xml";

        /// <summary>
        /// 版面信息
        /// </summary>
        public const string CustomLayout = "CustomLayout.xml";

        /// <summary>
        /// 行情分类
        /// </summary>
        public const string MarketCategory = "MarketCategory.xml";

        /// <summary>
        /// 商品明细分类
        /// </summary>
        public const string QuoteCategoryDetail = "QuoteCategoryDetail.xml";

        /// <summary>
        ///动态指数
        /// </summary>
        public const string CustomStaticIndex = "CustomStaticIndex.xml";

        /// <summary>
        ///答案之星因子配置信息
        /// </summary>
        public const string CustomFactor = "CustomFactor.xml";

        /// <summary>
        ///答案之星筛选规则
        /// </summary>
        public const string DistillPlate = "DistllPlate.xml";

        /// <summary>
        ///小能手投资日志配置信息
        /// </summary>
        public const string InvestLogs = "InvestLog.xml";

        /// <summary>
        /// 行情预警配置文件
        /// </summary>
        public const string PredictVigilance = "PredictVigilanceData.xml";

        /// <summary>
        /// 技术图线预警公式配置文件
        /// </summary>
        public const string PriedictFormula = "PredictFormula.xml";

        /// <summary>
        /// 市场雷达配置文件
        /// </summary>
        public const string MarketRada = "MarketRadaConfig.xml";

        /// <summary>
        /// 市场雷达商品配置文件
        /// </summary>
        public const string MarketRadaGoods = "MarketRadaGoods.xml";

        /// <summary>
        /// 语音预警配置文件
        /// </summary>
        public const string PriedictVoice = "PriedictVoice.xml";

        /// <summary>
        /// 添加商品显示配置文件
        /// </summary>
        public const string AddGoodsView = "AddGoodsView.xml";
    }

    /// <summary>
    /// 指定用户处理商品外部操作类型
    /// </summary>
    public enum OperateType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        None = 0,

        /// <summary>
        /// 添加商品
        /// </summary>
        AddGood = 1,

        /// <summary>
        /// 删除商品
        /// </summary>
        RemoveGood = 2
    }
}
