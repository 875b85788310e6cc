/*
 * Wraps the quote list's tab strip so setup code can add, select and remove header pages. Each
 * AddTabPage overload stores a different kind of Tag: a filter string, a ContextMenuStrip or a
 * CategoryMenuData. QuoteList.RaiseHeaderClick later decides what a header click does from that
 * Tag's type. Pages that open a popup get QuoteList.PopupString appended to their text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;

namespace Zalrilia.Apis.CommonControl.Quote
{
    public class CustomTabAndMenuEventArgs : EventArgs
    {
        private XtraTabControl m_tabControl;
        private QuoteList m_list;
        internal XtraTabControl TabControl
        {
            get
            {
                return this.m_tabControl;
            }
        }

        /// <summary>
        /// Internal, so only this assembly builds it; QuoteList passes itself and its own tab
        /// control on first load.
        /// </summary>
        internal CustomTabAndMenuEventArgs(QuoteList list, XtraTabControl tabcontrol)
        {
            this.m_list = list;
            this.m_tabControl = tabcontrol;
        }

        public void ActivePage(XtraTabPage page)
        {
            this.m_tabControl.SelectedTabPage = page;
            // Setting SelectedTabPage alone raises no header event, so the click handling is run
            // here as if the header had been clicked.
            this.m_list.RaiseHeaderClick(page);
        }

        public void AddTabPage(XtraTabPage page, string filter)
        {
            page.Tag = filter;
            this.m_tabControl.TabPages.Add(page);
        }

        public void AddTabPage(XtraTabPage page, ContextMenuStrip strip)
        {
            page.Text += QuoteList.PopupString;
            page.Tag = strip;
            this.m_tabControl.TabPages.Add(page);
        }

        public void AddTabPage(XtraTabPage page, CategoryMenuData cateData)
        {
            page.Text = cateData.strModeName;
            // The popup marker is appended only when there is at least one sub-item; a null or
            // empty list leaves the plain mode name.
            if (cateData.lstSubCateMenuData != null && cateData.lstSubCateMenuData.Count > 0)
            {
                page.Text += QuoteList.PopupString;
            }
            page.Tag = cateData;
            page.PageVisible = cateData.Visible;
            this.m_tabControl.TabPages.Add(page);
        }

        internal void HideAdvancePage()
        {
            for (Int32 i = 0; i < this.m_tabControl.TabPages.Count; i++)
            {
                XtraTabPage page = this.m_tabControl.TabPages[i];
                if (page.Name == "Advance")
                {
                    this.m_tabControl.TabPages.Remove(page);
                }
            }
        }

        internal void RemoveAllPage()
        {
            for (Int32 i = 0; i < this.m_tabControl.TabPages.Count; i++)
            {
                XtraTabPage page = this.m_tabControl.TabPages[i];
                CategoryMenuData cateMenu = page.Tag as CategoryMenuData;
                // Only pages tagged with CategoryMenuData are removed, and only when
                // HasNominalQuote is true. Example: with tagged pages A and B at indexes 0 and 1,
                // removing A shifts B to index 0. The i-- then makes the next pass read index 0
                // again instead of skipping B.
                if(QuoteCategoryManager.HasNominalQuote && cateMenu != null)
                {
                   
                    this.m_tabControl.TabPages.Remove(page);
                    i--;
                }
            }
        }
    }
}
