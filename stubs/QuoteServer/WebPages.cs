// Stand-in for the quote/central server's web site (F10/F11, news, help and the other pages the
// program opens): an HttpListener on http://127.0.0.1:(port + 1)/ that answers every path with a
// plain page naming the path and the goods it asks for (TradeCode/exchange or code in the query).
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Zalrilia.Stubs.QuoteServer
{
    public class WebPages : IDisposable
    {
        // Function keys of the navigation page (MainForm's FunctionEnter dispatcher reads the text after '?').
        static readonly string[][] NavigateLinks =
        {
            new[] { "hqbj_hkgp", "香港股票" }, new[] { "hqbj_hsag", "沪深A股" }, new[] { "hqbj_qqzs", "全球指数" },
            new[] { "cjxw_cj", "财经新闻" }, new[] { "sjgj_tjsg", "条件选股" }
        };

        readonly HttpListener m_Listener = new HttpListener();
        readonly MarketData m_Market;

        public WebPages(int port, MarketData market)
        {
            Port = port;
            m_Market = market;
            m_Listener.Prefixes.Add(Root);
        }

        /// <summary>The TCP port + 1.</summary>
        public int Port { get; private set; }

        public string Root { get { return "http://127.0.0.1:" + Port + "/"; } }

        public void Start()
        {
            m_Listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "QuoteServer http" }.Start();
        }

        public void Dispose()
        {
            try { m_Listener.Close(); } catch (Exception) { }
        }

        void Loop()
        {
            try
            {
                while (m_Listener.IsListening)
                {
                    HttpListenerContext c = m_Listener.GetContext();
                    try { Answer(c); } catch (Exception) { }
                    finally { c.Response.Close(); }
                }
            }
            catch (Exception) { } // listener closed
        }

        void Answer(HttpListenerContext c)
        {
            string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath);
            var q = c.Request.QueryString;
            string exchange = q["exchange"] ?? q["Exchange"] ?? string.Empty;
            string code = q["TradeCode"] ?? q["code"] ?? q["reqCode"] ?? string.Empty;
            StringBuilder b = new StringBuilder();
            b.Append("<html><head><meta charset=\"utf-8\"><title>").Append(Html(path)).Append("</title></head><body>");
            b.Append("<h1>").Append(Html(path)).Append("</h1>");
            if (code.Length > 0)
            {
                GoodsData g = exchange.Length > 0 ? m_Market.Find(exchange, code) : m_Market.Goods.Values.FirstOrDefault(x => x.Code == code);
                b.Append("<p>商品: ").Append(Html(code)).Append(exchange.Length > 0 ? " 交易所 " + Html(exchange) : "")
                 .Append(g != null ? " " + Html(g.Name) : "").Append("</p>");
            }
            foreach (string k in q.AllKeys)
                if (k != null)
                    b.Append("<p>").Append(Html(k)).Append(" = ").Append(Html(q[k])).Append("</p>");
            if (path.StartsWith("/navigate", StringComparison.OrdinalIgnoreCase))
                foreach (string[] l in NavigateLinks)
                    b.Append("<p><a href=\"/function?").Append(l[0]).Append("\">").Append(l[1]).Append("</a></p>");
            b.Append("</body></html>");
            byte[] body = Encoding.UTF8.GetBytes(b.ToString());
            c.Response.ContentType = "text/html; charset=utf-8";
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
        }

        static string Html(string s)
        {
            return WebUtility.HtmlEncode(s ?? string.Empty);
        }
    }
}
