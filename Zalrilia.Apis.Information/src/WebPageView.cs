/*
 * Shows a web page in one of two ways chosen once in the constructor: a WebBrowser, or its own
 * text view that downloads the HTML, strips the tags into a read-only text box and lists the
 * page's links below it. Only one set of controls is built, so m_Browser is null exactly in text
 * mode, and each public member branches on it. In text mode the view keeps its own history:
 * Navigate, GoBack and GoForward move addresses between m_Back and m_Forward and then call Load,
 * which raises Navigated. Intercept is asked before a link is followed in both modes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// Shows a web page (F10, news, help) for the information forms. The one place that chooses how:
    /// System.Windows.Forms.WebBrowser where it works, otherwise the page's text in a plain text box,
    /// with its links listed below. Tried under Mono: WebBrowser constructs but never loads a
    /// document, so Mono always gets the text view.
    /// </summary>
    public class WebPageView : UserControl
    {
        /// <summary>
        /// Tags matches any tag. Links captures a double-quoted href as group 1 and the anchor's
        /// inner HTML as group 2; the match is non-greedy and spans lines, so each anchor ends at
        /// its own &lt;/a&gt;.
        /// </summary>
        static readonly Regex Tags = new Regex("<[^>]*>"), Links = new Regex("<a\\s[^>]*href\\s*=\\s*\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Group 1 is the inner text of the first title element.
        /// </summary>
        static readonly Regex Title = new Regex("<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        readonly WebBrowser m_Browser;
        readonly TextBox m_Text;
        readonly ListBox m_Links;
        /// <summary>
        /// In text mode the last item of m_Back is the previous page and the first item of
        /// m_Forward is the next page.
        /// </summary>
        readonly List<Uri> m_Back = new List<Uri>(), m_Forward = new List<Uri>();
        Uri m_Url;

        /// <summary>Raised when a page has been shown.</summary>
        public event EventHandler Navigated;

        /// <summary>Asked before a link is followed; true keeps the page (the form handled the link).</summary>
        public Func<Uri, bool> Intercept;

        public WebPageView()
        {
            if (UseBrowser)
            {
                m_Browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
                // A true answer from Intercept cancels the navigation, so the current page stays.
                // Without an Intercept every link is followed.
                m_Browser.Navigating += (s, e) => e.Cancel = Intercept != null && e.Url != null && Intercept(e.Url);
                // Url, PageText and PageTitle are refreshed before Navigated is raised, so
                // handlers see the new page.
                m_Browser.DocumentCompleted += (s, e) => { m_Url = m_Browser.Url; PageText = m_Browser.DocumentText; PageTitle = m_Browser.DocumentTitle; OnNavigated(); };
                // The key value is cast to a char, so the A key (65) is raised as 'A' whatever the
                // shift state.
                m_Browser.PreviewKeyDown += (s, e) => { char c = (char)e.KeyValue; if (char.IsLetterOrDigit(c)) OnKeyPress(new KeyPressEventArgs(c)); };
                Controls.Add(m_Browser);
                // Returning here means the text box and link list are never created in browser
                // mode.
                return;
            }
            m_Text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White };
            m_Text.KeyPress += (s, e) => OnKeyPress(e);
            // DisplayMember "Key" shows the link text of the KeyValuePair items that Load adds.
            m_Links = new ListBox { Dock = DockStyle.Bottom, Height = 96, DisplayMember = "Key", Visible = false };
            m_Links.DoubleClick += (s, e) => FollowLink();
            m_Links.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) FollowLink(); };
            // The Fill box is added before the Bottom list, so WinForms docks the list first and
            // the text box fills only the space above it.
            Controls.Add(m_Text);
            Controls.Add(m_Links);
        }

        /// <summary>WebBrowser off Mono; the text view under Mono (see the class comment).</summary>
        public static bool UseBrowser
        {
            // The view counts as running on Mono when the Mono.Runtime type can be found.
            get { return Type.GetType("Mono.Runtime") == null; }
        }

        public Uri Url { get { return m_Url; } }
        /// <summary>The page as served (HTML), and its title.</summary>
        public string PageText { get; private set; }
        public string PageTitle { get; private set; }

        public bool CanGoBack { get { return m_Browser != null ? m_Browser.CanGoBack : m_Back.Count > 0; } }
        public bool CanGoForward { get { return m_Browser != null ? m_Browser.CanGoForward : m_Forward.Count > 0; } }

        public void Navigate(Uri url)
        {
            if (url == null) return;
            if (m_Browser != null) { m_Browser.Navigate(url); return; }
            // The page being left goes onto m_Back, and any new navigation clears m_Forward. On
            // the first navigation nothing is pushed, because m_Url is still null.
            if (m_Url != null) m_Back.Add(m_Url);
            m_Forward.Clear();
            Load(url);
        }

        public bool GoBack()
        {
            if (m_Browser != null) return m_Browser.GoBack();
            if (m_Back.Count == 0) return false;
            // For example, with m_Back [A, B] and C showing, GoBack shows B and leaves m_Back [A]
            // and m_Forward [C]. GoForward takes index 0, so it returns to C.
            m_Forward.Insert(0, m_Url);
            Uri u = m_Back[m_Back.Count - 1];
            m_Back.RemoveAt(m_Back.Count - 1);
            Load(u);
            return true;
        }

        public bool GoForward()
        {
            if (m_Browser != null) return m_Browser.GoForward();
            if (m_Forward.Count == 0) return false;
            m_Back.Add(m_Url);
            Uri u = m_Forward[0];
            m_Forward.RemoveAt(0);
            Load(u);
            return true;
        }

        public void RefreshPage()
        {
            if (m_Browser != null) m_Browser.Refresh();
            else if (m_Url != null) Load(m_Url);
        }

        /// <summary>Reads the page (an http address or a local file); throws when it cannot be read.</summary>
        public static string Fetch(Uri url)
        {
            // Both local files and HTTP responses are decoded as UTF-8.
            if (url.IsFile) return File.ReadAllText(url.LocalPath, Encoding.UTF8);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // The timeout is in milliseconds, so this is 10 seconds.
            req.Timeout = 10000;
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                return r.ReadToEnd();
        }

        void Load(Uri url)
        {
            // m_Url is set before the fetch, so a page that fails still becomes the current
            // address.
            m_Url = url;
            string html;
            // Any failure becomes a small page that names the address and the error, so the view
            // still shows text and Navigated still fires.
            try { html = Fetch(url); }
            catch (Exception ex) { html = "<title>" + url + "</title><p>无法打开页面 " + url + "</p><p>" + ex.Message + "</p>"; }
            PageText = html;
            Match t = Title.Match(html);
            // The title comes from the full HTML before the head is removed. Without a title
            // element, the address is used as the title.
            PageTitle = t.Success ? Text2(t.Groups[1].Value) : url.ToString();
            // Head, script and style elements are removed together with their contents. The \1
            // backreference makes each match end at the closing tag of the same element.
            string body = Regex.Replace(html, "<(head|script|style)[^>]*>.*?</\\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Block ends become CRLF, so "<p>A</p><p>B</p>" becomes the two lines A and B after
            // Text2.
            body = Regex.Replace(body, "<(br|/p|/h\\d|/div|/tr|/li)[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            m_Text.Text = Text2(body).Trim();
            m_Links.Items.Clear();
            foreach (Match m in Links.Matches(html))
            {
                Uri target;
                if (Uri.TryCreate(url, WebUtility.HtmlDecode(m.Groups[1].Value), out target))
                    m_Links.Items.Add(new KeyValuePair<string, Uri>(Text2(m.Groups[2].Value).Trim(), target));
            }
            m_Links.Visible = m_Links.Items.Count > 0;
            OnNavigated();
        }

        void FollowLink()
        {
            // With nothing selected, SelectedItem is null and the is-check fails.
            if (!(m_Links.SelectedItem is KeyValuePair<string, Uri>)) return;
            Uri u = ((KeyValuePair<string, Uri>)m_Links.SelectedItem).Value;
            if (Intercept == null || !Intercept(u)) Navigate(u);
        }

        static string Text2(string html)
        {
            // Tags are stripped before entities are decoded, so "&lt;b&gt;" is kept as the text
            // "<b>" instead of being removed as a tag.
            return WebUtility.HtmlDecode(Tags.Replace(html, ""));
        }

        void OnNavigated()
        {
            // The handler is copied to a local so an unsubscribe between the check and the call
            // cannot leave it null.
            EventHandler h = Navigated;
            if (h != null) h(this, EventArgs.Empty);
        }
    }
}
