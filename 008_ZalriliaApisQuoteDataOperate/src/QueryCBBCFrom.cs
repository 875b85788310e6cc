using System.Windows.Forms;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 牛熊证查询 (menu module 030002). Its callers only create it and show it as an MDI child; no file holds its
    /// content, so the window has none.
    /// </summary>
    public class QueryCBBCFrom : Form
    {
        public QueryCBBCFrom()
        {
            Text = "牛熊证查询";
            ShowIcon = false;
        }
    }
}
