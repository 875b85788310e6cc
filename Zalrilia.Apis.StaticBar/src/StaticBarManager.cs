/*
 * Keeps a static list of QuoteStaticBar controls and drives them from quote-manager events. When
 * the static index selection changes, it subscribes the selected goods and then shows, hides and
 * rebinds every managed bar. Tick events go to each bar that has a window handle and is not
 * disposed. Bars join through Manage and leave the list when they are disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Zalrilia.Apis.Management;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.StaticBar
{
    public static class StaticBarManager
    {
        static GoodsKeyedCollection requested;
        /// <summary>
        /// Bars registered through Manage; the hash code of this list object is also the
        /// subscription key passed to AddGoods.
        /// </summary>
        static System.Collections.ObjectModel.Collection<QuoteStaticBar> barList = new System.Collections.ObjectModel.Collection<QuoteStaticBar>();

        /// <summary>
        /// Runs once, on first use of the class, so after UnregistEvent the handlers stay detached
        /// for the life of the process.
        /// </summary>
        static StaticBarManager()
        {
            QuoteCategoryManager.StaticIndexChanged += QuoteCategoryManager_StaticIndexChanged;
            QuoteGoodsManager.LastTikUpdate += QuoteGoodsManager_LastTikUpdate;
            QuoteGoodsManager.TikQuoteUpdate += QuoteGoodsManager_TikQuoteUpdate;
        }

        public static void UnregistEvent()
        {
            QuoteCategoryManager.StaticIndexChanged -= QuoteCategoryManager_StaticIndexChanged;
            QuoteGoodsManager.LastTikUpdate -= QuoteGoodsManager_LastTikUpdate;
            QuoteGoodsManager.TikQuoteUpdate -= QuoteGoodsManager_TikQuoteUpdate;
        }

        static void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            foreach (QuoteStaticBar bar in barList)
            {
                // Bars without a window handle yet, or already disposed, are skipped rather than
                // updated.
                if (bar.IsHandleCreated && !bar.IsDisposed)
                {
                    bar.UpdateTik(e.TikQuote);
                }
            }
        }

        static void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            foreach (QuoteStaticBar bar in barList)
            {
                if (bar.IsHandleCreated && !bar.IsDisposed)
                {
                    bar.UpdateLastTik(e);
                }
            }
        }

        private static void QuoteCategoryManager_StaticIndexChanged(object sender, EventArgs e)
        {
            //1)订阅
            GoodsKeyedCollection goodsList = QuoteCategoryManager.SelectStaticIndex();
            if (!Object.Equals(requested, goodsList))
            {
                // One key taken from the list object is shared by all bars, so there is one
                // subscription for the manager rather than one per bar.
                QuoteGoodsManager.AddGoods(barList.GetHashCode(), goodsList);
            }

            //2)绑定
            foreach (QuoteStaticBar bar in barList)
            {
                // An empty selection hides every bar and leaves its DisplaySource and DataSource
                // unchanged.
                if (goodsList.Count == 0)
                {
                    // Show and Hide are marshalled to the UI thread when the event arrives on
                    // another thread; without a handle they are called directly.
                    if (bar.IsHandleCreated && bar.InvokeRequired)
                    {
                        bar.Invoke(new MethodInvoker(bar.Hide));
                    }
                    else
                    {
                        bar.Hide();
                    }
                }
                else
                {
                    // DisplaySource is set before the bar is shown and DataSource after, so the
                    // goods are bound once the bar is visible.
                    bar.DisplaySource = QuoteCategoryManager.StaticIndex;
                    if (bar.IsHandleCreated && bar.InvokeRequired)
                    {
                        bar.Invoke(new MethodInvoker(bar.Show));
                    }
                    else
                    {
                        bar.Show();
                    }
                    bar.DataSource = goodsList;
                }
            }
        }

        public static void Manage(QuoteStaticBar bar)
        {
            if (bar == null)
            {
                return;
            }
            // Duplicates are ignored, so the Disposed handler is attached only once per bar.
            if (!barList.Contains(bar))
            {
                barList.Add(bar);
                bar.Disposed += bar_Disposed;
            }
        }

        private static void bar_Disposed(object sender, EventArgs e)
        {
            QuoteStaticBar bar = (QuoteStaticBar)sender;
            if (barList.Contains(bar))
            {
                barList.Remove(bar);
            }
        }
    }
}
