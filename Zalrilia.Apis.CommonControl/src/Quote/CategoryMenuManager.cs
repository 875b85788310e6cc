using System.Collections.ObjectModel;
using DevExpress.XtraTab;
using Zalrilia.Apis.Cache;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// The market category menus of the quote lists. lstDefultMenuData holds the menus the server
    /// defines (T_JD_MODE rows for the user group), lstCategoryMenuData the ones the user keeps;
    /// every QuoteList turns the visible ones into tabs when it loads.
    /// </summary>
    public static class CategoryMenuManager
    {
        private static readonly Collection<CategoryMenuData> m_CategoryMenuData = new Collection<CategoryMenuData>();
        private static readonly Collection<CategoryMenuData> m_DefultMenuData = new Collection<CategoryMenuData>();
        private const string NominalModeCode = "Nominal";

        /// <summary>The market modes (T_JD_MODE), used to look up sub-markets.</summary>
        public static CacheTable dtMarketDetail { get; set; }

        public static Collection<CategoryMenuData> lstCategoryMenuData
        {
            get { return m_CategoryMenuData; }
        }

        public static Collection<CategoryMenuData> lstDefultMenuData
        {
            get { return m_DefultMenuData; }
        }

        /// <summary>A user without a saved menu list starts from the default menus.</summary>
        public static void Init()
        {
            if (m_CategoryMenuData.Count == 0)
            {
                foreach (CategoryMenuData data in m_DefultMenuData)
                {
                    m_CategoryMenuData.Add(data);
                }
            }
        }

        /// <summary>Puts the nominal exchange first, as a tab that lists its goods.</summary>
        public static void InitNominalTab()
        {
            if (!QuoteCategoryManager.HasNominalQuote)
            {
                return;
            }
            CategoryMenuData nominal = new CategoryMenuData();
            nominal.strModeCode = NominalModeCode;
            nominal.strModeName = QuoteCategoryManager.NominalExchangeAbbr;
            nominal.strSortFiler = QuoteCategoryManager.NominalQuoteFilterExpression;
            nominal.Visible = true;
            InsertNominal(m_DefultMenuData, nominal);
            InsertNominal(m_CategoryMenuData, nominal);
        }

        private static void InsertNominal(Collection<CategoryMenuData> list, CategoryMenuData nominal)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].strModeCode == NominalModeCode) list.RemoveAt(i);
            }
            list.Insert(0, nominal);
        }

        /// <summary>
        /// Adds a tab per category menu to a loading QuoteList. With a nominal quote the old
        /// category tabs and the sort-board tab give way to the category tabs.
        /// </summary>
        public static void InitCustomTabAndMenu(CustomTabAndMenuEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            e.RemoveAllPage();
            if (QuoteCategoryManager.HasNominalQuote)
            {
                e.HideAdvancePage();
            }
            foreach (CategoryMenuData data in m_CategoryMenuData)
            {
                XtraTabPage page = new XtraTabPage();
                page.Name = "Category" + data.strModeCode;
                e.AddTabPage(page, data);
            }
        }
    }
}
