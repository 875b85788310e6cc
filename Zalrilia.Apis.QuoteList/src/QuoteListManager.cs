/*
 * Keeps one shared quote list window and fills it with goods rows chosen by a plate title, a
 * filter expression or a startup expression. Each public method recreates the window if it is null
 * or disposed, gets rows from QuoteCategoryManager, passes them with a caption to InitQuote and
 * returns that instance. The title-based opener tries group config pages (or the nominal exchange
 * when there are none), then user custom plates, then category menu entries, skipping later stages
 * once a tab has been selected. The shared firstOpen flag lets the startup expression apply on the
 * first call only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.QuoteList.Properties;

namespace Zalrilia.Apis.QuoteList
{
    public static class QuoteListManager
    {

        /// <summary>
        /// Backing field that the title and filter openers read directly, repeating the recreate
        /// check instead of going through QuoteList.
        /// </summary>
        private static QuoteListForm m_QuoteList;
        internal static QuoteListForm QuoteList
        {
            // Any read may create a new form, so two reads can return different instances if the
            // form is disposed in between.
            get { return InitQuoteListForm(); }
        }
        /// <summary>
        /// Starts true and is cleared only after FirstOpenExpression has been applied; nothing sets
        /// it back.
        /// </summary>
        private static bool firstOpen =true;
        private static QuoteListForm InitQuoteListForm()
        {
            if (m_QuoteList == null || m_QuoteList.IsDisposed)
            {
                m_QuoteList = new QuoteListForm();
                
                m_QuoteList.Text = Resources.QuoteListFormTextNormal;
            }
            return m_QuoteList;
        }
		
        public static QuoteListForm OpenQuoteList()
        {
            // With no startup expression, or once it has been used, the "ZXG" custom plate is
            // loaded if present; otherwise the form is returned with its current rows.
            if (string.IsNullOrEmpty(PremissionHelper.FirstOpenExpression) || !firstOpen)
            {
                if (QuoteCategoryManager.CustomPlate != null && QuoteCategoryManager.CustomPlate.Contains("ZXG"))
                    QuoteList.InitQuote(QuoteCategoryManager.SelectDefaultCustomPlateGoods(), QuoteCategoryManager.CustomPlate["ZXG"].Name);
            }
            else
            {
                QuoteList.InitQuote(QuoteCategoryManager.SelectGoodsRow(PremissionHelper.FirstOpenExpression, true), "推荐商品");
                // Clearing the flag here sends every later call to the custom plate branch.
                firstOpen = false;
            }

            return QuoteList;
        }
        public static QuoteListForm OpenQuoteListByPlateName(string title)
        {
            try
            {
                // An empty title returns null without creating the form.
                if (string.IsNullOrEmpty(title))
                {
                    return null;
                }

                if (m_QuoteList == null || m_QuoteList.IsDisposed)
                {
                    m_QuoteList = new QuoteListForm();

                    m_QuoteList.Text = Resources.QuoteListFormTextNormal;
                }
                bool breakFlag = false;

                if (GroupConfigManager.PageList != null && GroupConfigManager.PageList.Count > 0)
                {
                    for (int i = 0; i < GroupConfigManager.PageList.Count; i++)
                    {
                        LablePage lablePage = GroupConfigManager.PageList[i];
                        if (title.Equals(lablePage.LableName))
                        {
                            foreach (DevExpress.XtraTab.XtraTabPage xtrPage in m_QuoteList.quoteGrid1.tabMenu.TabPages)
                            {
                                if (xtrPage.Text.Equals(title))
                                {
                                    CategoryMenuData data = xtrPage.Tag as CategoryMenuData;
                                    // A tab without filter data is still selected, but the grid
                                    // keeps its previous rows.
                                    if (data != null && !string.IsNullOrEmpty(data.strSortFiler))
                                    {
                                        m_QuoteList.InitQuote(QuoteCategoryManager.GetzFilterGoodRow(QuoteCategoryManager.NominalExchangeCode, data.strSortFiler), title);
                                    }
                                    m_QuoteList.quoteGrid1.tabMenu.TabPages.TabControl.SelectedTabPage = xtrPage;
                                    breakFlag = true;
                                    break;
                                }

                            }

                            // Only the first page whose name matches is tried, even when no tab
                            // carried that name.
                            break;
                        }
                    }
                }
                else
                {
                    // With no group pages, this stage handles only the nominal exchange
                    // abbreviation.
                    if (title.Equals(QuoteCategoryManager.NominalExchangeAbbr))
                    {
                        string exchange = null;
                        // The value after '=' loses its first and last character, so "X='AB'"
                        // gives "'AB'" and then "AB". An expression without '=' throws, and the
                        // catch below turns that into null.
                        string[] array = QuoteCategoryManager.NominalQuoteFilterExpression.Split('=');
                        exchange = array[1].Remove(array[1].Length - 1, 1);
                        exchange = exchange.Remove(0, 1);
                        m_QuoteList.InitQuote(QuoteCategoryManager.ForeachGoodRow(exchange), title);

                        foreach (DevExpress.XtraTab.XtraTabPage xtrPage in m_QuoteList.quoteGrid1.tabMenu.TabPages)
                        {
                            if (xtrPage.Text.Equals(title))
                            {
                                m_QuoteList.quoteGrid1.tabMenu.TabPages.TabControl.SelectedTabPage = xtrPage;
                                breakFlag = true;
                                break;
                            }

                        }
                    }
                }

                // This stage runs only if no tab has been selected yet, so a title that matches
                // both a group page and a plate loads only the group page rows.
                if (UserManager.CustomPlate != null && breakFlag == false)
                {
                    foreach (Plate _plate in UserManager.CustomPlate)
                    {
                        if (title.Equals(_plate.Name))
                        {
                            m_QuoteList.InitQuote(QuoteCategoryManager.SelectCustomPlateGoods(_plate.Code), title);
                            foreach (DevExpress.XtraTab.XtraTabPage xtrPage in m_QuoteList.quoteGrid1.tabMenu.TabPages)
                            {
                                // The title "自选股" selects the tab "自选"; any other plate selects
                                // the tab named "自定" followed by PopupString.
                                if ((xtrPage.Text.Equals("自定" + Zalrilia.Apis.CommonControl.Quote.QuoteList.PopupString) && title != "自选股") || (xtrPage.Text.Equals("自选") && title == "自选股"))
                                {
                                    breakFlag = true;
                                    m_QuoteList.quoteGrid1.tabMenu.TabPages.TabControl.SelectedTabPage = xtrPage;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }

                // This is the last stage, so it never sets breakFlag, and it runs whenever the
                // earlier stages selected no tab.
                if (CategoryMenuManager.lstCategoryMenuData != null && breakFlag == false)
                {
                    foreach (CategoryMenuData data in CategoryMenuManager.lstCategoryMenuData)
                    {
                        if (title.Equals(data.strModeName))
                        {
                            m_QuoteList.InitQuote(QuoteCategoryManager.SelectGoodsRow(data.strSortFiler, true), title);
                            foreach (DevExpress.XtraTab.XtraTabPage xtrPage in m_QuoteList.quoteGrid1.tabMenu.TabPages)
                            {
                                if (xtrPage.Text.Equals(title))
                                {
                                    m_QuoteList.quoteGrid1.tabMenu.TabPages.TabControl.SelectedTabPage = xtrPage;
                                    break;
                                }

                            }

                            break;
                        }
                    }
                }

                return m_QuoteList;
            }
            catch (Exception)
            {
                // Any exception in the lookup gives null, so callers must check for null as well
                // as for an empty title.
                return null;
            }
        }

        /// <summary>
        /// Loads rows matching the filter under the given caption.
        /// </summary>
        public static QuoteListForm OpenQuoteList(string title, string filter)
        {
            if (m_QuoteList == null || m_QuoteList.IsDisposed)
            {
                m_QuoteList = new QuoteListForm();

                m_QuoteList.Text = Resources.QuoteListFormTextNormal;
            }
            DataRow[] rows = QuoteCategoryManager.SelectGoodsRow(filter, true);
            m_QuoteList.InitQuote(rows, title);

            // Filter is assigned after InitQuote, so the form holds the expression that produced
            // its current rows.
            m_QuoteList.Filter = filter;
            return m_QuoteList;
        }

    }
}
