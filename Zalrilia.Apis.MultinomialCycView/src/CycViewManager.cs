/*
 * Keeps one lazily created instance of each of two view forms and opens them for a goods item.
 * Each open method reads the form through its property, which builds a new form when none exists
 * or the last one was disposed. It then initialises the form from the event args, titles it with
 * the goods name and returns the cached field.
 */
using Zalrilia.Apis.Data;
namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 多股同列和多周期图的管理类
    /// </summary>
    public static class CycViewManager
    {
        #region 多周期图视图
        private static MultinoCycViewForm m_CycView;
        /// <summary>
        /// 多周期视图管理
        /// </summary>
        public static MultinoCycViewForm CycView
        {
            get { return InitCycView(); }
        }
        //初始化周期视图管理
        private static MultinoCycViewForm InitCycView()
        {
            // A disposed form cannot be shown again, so closing the view leads to a fresh instance
            // on the next access.
            if (m_CycView == null || m_CycView.IsDisposed)
            {
                m_CycView = new MultinoCycViewForm();
            }
            return m_CycView;
        }
        #endregion
        #region 多股同列视图

        private static MultinoStockViewForm m_multionStock;
        public static MultinoStockViewForm MultionStock
        {
            get { return InitMulitionStock(); }
        }
        //初始化多股同列视图
        private static MultinoStockViewForm InitMulitionStock()
        {
            if (m_multionStock == null || m_multionStock.IsDisposed)
            {
                m_multionStock = new MultinoStockViewForm();
            }
            return m_multionStock;
        }
        #endregion
        /// <summary>
        /// 打开多周期视图
        /// </summary>
        public static MultinoCycViewForm OpenMultionCycView(QuoteGoodsEventArgs args)
        {
            CycView.InitMutilCycView(args);
            // If args.Goods is null, this line throws after initialisation has already run.
            CycView.Text = "多周期图[" + args.Goods.Name + "]";
            // The CycView access above has already assigned the field, so this returns the same
            // instance.
            return m_CycView;
        }
        /// <summary>
        /// 打开多股同列视图
        /// </summary>
        public static MultinoStockViewForm OpenMultionStockView(QuoteGoodsEventArgs args, CycleType cyc)
        {
            // The cycle is set before the view is initialised from the args.
            MultionStock.CurrCyc = cyc;
            MultionStock.IniteStockView(args);
            MultionStock.Text = "多股同列[" + args.Goods.Name + "]";
            return m_multionStock;
        }
    }
}
