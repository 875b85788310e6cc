/*
 * Builds the Uri of a news or information page from one of two configured roots: type 1 uses
 * NewsAddressRoot and adds the user group code, and any other type uses InformationRoot under
 * /ForClient. The shorter overloads fill in defaults and pass the call on to the fuller ones, so
 * each URL form is built in one place. When the root needed is null, the methods return null
 * instead of throwing, so callers must check the result.
 */
using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 新闻资讯相关
    /// </summary>
    public static class NewsRelevanceExpress
    {
        /// <summary>
        /// 获取某类新闻
        /// </summary>
        public static Uri GetKindNews(string code)
        {
            // Uses type 0, so the request goes to the information root, not the news root.
            return GetKindNews(0, code);
        }

        /// <summary>
        /// 获取某类新闻
        /// </summary>
        /// <param name="type">请求资讯的类型，0原(资讯)，1新(新闻)</param>
        public static Uri GetKindNews(int type, string code)
        {
            // Only 1 picks the news root; any other value, negatives included, falls through to
            // the information branch.
            if (type == 1)
            {
                if (ApplicationParamater.NewsAddressRoot == null)
                {
                    return null;
                }
                return new Uri(ApplicationParamater.NewsAddressRoot, "/MoreListNews.aspx?s=2&reqCode=" + code + "&userGroup=" + PremissionHelper.UserGroupCode);
            }
            else
            {
                if (ApplicationParamater.InformationRoot == null)
                {
                    return null;
                }
                return new Uri(ApplicationParamater.InformationRoot, "/ForClient/MoreListNews.aspx?reqCode=" + code);
            }
        }

        /// <summary>
        /// 获取更多资讯
        /// </summary>
        /// <param name="type">请求资讯的类型，0原(资讯)，1新(新闻)</param>
        public static Uri GetMoreNews(int type)
        {
            if (type == 1)
            {
                if (ApplicationParamater.NewsAddressRoot == null)
                {
                    return null;
                }
                return new Uri(ApplicationParamater.NewsAddressRoot, "/default.aspx?userGroup=" + PremissionHelper.UserGroupCode);
            }
            else
            {
                // Passing no commodity and -1 takes the branch that asks for the whole list with
                // no filter.
                return GetMoreNews(null, -1);
            }
        }

        /// <summary>
        /// 获取更多资讯
        /// </summary>
        /// <param name="goods">商品</param>
        /// <param name="type">网页类型，-1表示不指定</param>
        public static Uri GetMoreNews(GoodsBase goods, int type)
        {
            if (ApplicationParamater.InformationRoot == null)
            {
                return null;
            }
            // Without a commodity there are no trade or exchange codes to send: the whole list is
            // asked for.
            if (goods == null)
            {
                return new Uri(ApplicationParamater.InformationRoot, "/ForClient/MoreListNews.aspx");
            }
            // -1 leaves webType out; any other value is appended, e.g. 3 gives
            // "...&exchange=X&webType=3".
            if (type == -1)
            {
                return new Uri(ApplicationParamater.InformationRoot, "/ForClient/MoreListNews.aspx?TradeCode=" + goods.GoodsCode + "&exchange=" + goods.ExchangeCode);
            }
            return new Uri(ApplicationParamater.InformationRoot, "/ForClient/MoreListNews.aspx?TradeCode=" + goods.GoodsCode + "&exchange=" + goods.ExchangeCode + "&webType=" + type);
        }

        /// <summary>
        /// 根据ID生成资讯的Uri
        /// </summary>
        /// <param name="id">资讯ID</param>
        public static Uri GetNewsUrlById(int id)
        {
            // The null binds to the GoodsBase overload because an int cannot be null, so the call
            // continues as (0, null, id).
            return GetNewsUrlById(null, id);
        }

        /// <summary>
        /// 根据ID生成资讯的Uri
        /// </summary>
        /// <param name="type">请求资讯的类型，0原(资讯)，1新(新闻)</param>
        /// <param name="id">资讯ID</param>
        public static Uri GetNewsUrlById(int type, int id)
        {
            return GetNewsUrlById(type, null, id);
        }

        /// <summary>
        /// 根据ID生成资讯的Uri
        /// </summary>
        /// <param name="goods">商品</param>
        /// <param name="id">资讯ID</param>
        public static Uri GetNewsUrlById(GoodsBase goods, int id)
        {
            // Fixes type 0, so a commodity is only ever sent to the information root.
            return GetNewsUrlById(0, goods, id);
        }

        /// <summary>
        /// 根据ID生成资讯的Uri
        /// </summary>
        /// <param name="type">请求资讯的类型，0原(资讯)，1新(新闻)</param>
        /// <param name="goods">商品</param>
        /// <param name="id">资讯ID</param>
        public static Uri GetNewsUrlById(int type, GoodsBase goods, int id)
        {
            // Stays null when the root is missing or building the Uri throws an ArgumentException.
            Uri newsUrl = null;
            try
            {
                if (type == 1)
                {
                    if (ApplicationParamater.NewsAddressRoot == null)
                    {
                        return null;
                    }
                    newsUrl = new Uri(ApplicationParamater.NewsAddressRoot, "/TitleCont.aspx?ID=" + id + "&s=2&userGroup=" + PremissionHelper.UserGroupCode);
                }
                else
                {
                    if (ApplicationParamater.InformationRoot == null)
                    {
                        return null;
                    }
                    if (goods != null)
                    {
                        // Type still carries the caller's value here, e.g. type 0, id 42 gives
                        // "/ForClient/TitleCont.aspx?Type=0&ID=42&Exchange=...".
                        newsUrl = new Uri(ApplicationParamater.InformationRoot, "/ForClient/TitleCont.aspx?Type=" + type + "&ID=" + id + "&Exchange=" + goods.ExchangeCode + "&TradeCode=" + goods.GoodsCode);
                    }
                    else
                    {
                        newsUrl = new Uri(ApplicationParamater.InformationRoot, "/ForClient/TitleCont.aspx?Type=" + type + "&ID=" + id);
                    }
                }
            }
            catch (ArgumentException)
            {
            }
            // Unlike the other methods, this one swallows ArgumentException and returns null
            // rather than passing it on.
            return newsUrl;
        }
    }
}
