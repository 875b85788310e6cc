/*
 * Event data for a key pressed in a web page. The site type and goods are set only by the
 * constructor, so handlers cannot change them.
 */
using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 网页内按键：当前网站类型与要打开的商品
    /// </summary>
    public class WebSiteKeyPress : EventArgs
    {
        public WebSiteKeyPress(WebSiteType currentSiteType, QuoteGoods goods)
        {
            CurrentSiteType = currentSiteType;
            Goods = goods;
        }

        public WebSiteType CurrentSiteType { get; private set; }

        public QuoteGoods Goods { get; private set; }
    }
}
