using System;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// A page of the information site (F10/F11, news, data centre...). Typing a code on the page
    /// opens the keyboard wizard; the goods chosen is raised as WebSiteKeyPressArg with the site type,
    /// so MainForm can open the same kind of page for it.
    /// </summary>
    public class WebSiteForm : WebPageForm, IWebNavigate
    {
        public event EventHandler<WebSiteKeyPress> WebSiteKeyPressArg;

        public WebSiteForm(WebSiteType siteType)
        {
            SiteType = siteType;
            m_View.KeyPress += View_KeyPress;
        }

        public WebSiteType SiteType { get; private set; }

        void View_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsLetterOrDigit(e.KeyChar) || WebSiteKeyPressArg == null) return;
            KeysWizardResult r = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods);
            if (!r.HasResult || r.Type != KeysWizardFilters.Goods) return;
            QuoteGoods goods = QuoteCategoryManager.FindGoods(r.Value, r.Value2);
            if (goods != null) WebSiteKeyPressArg(this, new WebSiteKeyPress(SiteType, goods));
        }
    }
}
