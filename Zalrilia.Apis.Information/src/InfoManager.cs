using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// Opens the pages of the information site as MDI forms (MainForm shows them). Relative page
    /// paths resolve against ApplicationParamater.InformationRoot, or, when the log-on gave none,
    /// the WebSite of Config\Nominal.config (the stand-in server's pages on its port + 1). Each kind
    /// of page has one form: opening it again navigates the open form.
    /// </summary>
    public static class InfoManager
    {
        static readonly Dictionary<string, WebPageForm> s_Forms = new Dictionary<string, WebPageForm>();

        /// <summary>The root of the information site, or null when none is configured.</summary>
        public static Uri Root
        {
            get { return ApplicationParamater.InformationRoot ?? ApplicationParamater.NominalInfo.WebSite; }
        }

        /// <summary>An absolute address as it is; a page path relative to Root (null without a root).</summary>
        public static Uri Resolve(string url)
        {
            Uri u;
            if (Uri.TryCreate(url, UriKind.Absolute, out u) && !u.IsFile) return u;
            return Root == null || string.IsNullOrEmpty(url) ? null : new Uri(Root, url);
        }

        /// <summary>The page of a site type (page path relative to the site, or a full address).</summary>
        public static Form OpenSubSite(WebSiteType siteType, string url)
        {
            return Open(siteType.ToString(), siteType, Resolve(url));
        }

        public static Form OpenSubSite(string url)
        {
            return OpenSubSite(WebSiteType.Default, url);
        }

        /// <summary>Economic calendars and indicators (HKCalendar, EOCCalendar, MultiIndexWeb, ...).</summary>
        public static Form OpenEconomyIndex(WebSiteType siteType)
        {
            return OpenSubSite(siteType, "ForClient/Economy/" + siteType + ".aspx?userGroup=" + PremissionHelper.UserGroupCode);
        }

        /// <summary>帮助: Nominal's HelpSite, else the site's help page.</summary>
        public static Form OpenHelp()
        {
            Uri help = ApplicationParamater.NominalInfo.HelpSite ?? Resolve("help/");
            return Open("Help", WebSiteType.Default, help);
        }

        /// <summary>操作指导</summary>
        public static Form OpenOperateHelp()
        {
            return OpenSubSite(WebSiteType.OperateGuide, "help/OperateGuide.aspx");
        }

        /// <summary>今日必读</summary>
        public static Form OpenTodayRead()
        {
            return Open("TodayRead", WebSiteType.NewsFinanceWeb, Resolve("ForClient/TodayRead.aspx?userGroup=" + PremissionHelper.UserGroupCode));
        }

        /// <summary>A whole web site (the company site of Nominal.config).</summary>
        public static Form OpenWebSite(Uri site)
        {
            return Open(WebSiteType.OutWebSite.ToString(), WebSiteType.OutWebSite, site);
        }

        /// <summary>导航首页; null when no site is configured.</summary>
        public static SystemFristPageFrom OpenNagetive()
        {
            return Open("Nagetive", WebSiteType.WebGuide, Resolve("navigate/Default.aspx?userGroup=" + PremissionHelper.UserGroupCode)) as SystemFristPageFrom;
        }

        static WebPageForm Open(string key, WebSiteType siteType, Uri url)
        {
            if (url == null) return null;
            WebPageForm form;
            if (!s_Forms.TryGetValue(key, out form) || form.IsDisposed)
            {
                form = key == "Nagetive" ? (WebPageForm)new SystemFristPageFrom() : new WebSiteForm(siteType);
                form.Text = url.ToString();
                s_Forms[key] = form;
            }
            form.Navigate(url);
            return form;
        }
    }
}
