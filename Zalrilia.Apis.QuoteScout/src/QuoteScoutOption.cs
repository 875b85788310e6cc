/*
 * Keeps a list of price-alert conditions, one per goods, and watches live ticks for those goods to
 * raise AlarmEvent whenever a condition is met. Init loads the saved conditions and the sound
 * setting, and the Add, Modify and Delete methods edit the list in memory until
 * SavePredictGoodsListToFile writes it out and reads it back. RequestQuoteScout resolves each
 * condition to a QuoteGoods, resets the per-goods state, subscribes to tick updates and hands the
 * goods to QuoteGoodsManager. Each tick then runs through CalcutaeQuoteVigilanceData, and
 * CancelQuoteScout undoes the subscription and the registration.
 */
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteScout.DataModel;
using Zalrilia.Apis.Users;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace Zalrilia.Apis.QuoteScout
{
    public static class QuoteScoutOption
    {
        /// <summary>
        /// 警讯事件,当预测警讯达到设定条件的时候触发
        /// </summary>
        public static event EventHandler<AlarmArg> AlarmEvent;
        /// <summary>
        /// 添加或者修改预测警讯
        /// </summary>
        public static event EventHandler ConditionVigilanceNotify;

        /// <summary>
        /// 手动播放提示音
        /// </summary>
        public static event EventHandler PlayNotify;

        /// <summary>
        /// Chosen by LoadVoiceConfi and read by PlayMusic to decide which sound, if any, to play.
        /// </summary>
        private static AlarmVoice CurrAlarmVoice;

        /// <summary>
        /// 当前是否已经开启预测警讯
        /// </summary>
        public static bool IsStartAlarm
        {
            get
            {
                return m_isStartAlarm;
            }
            set
            {
                m_isStartAlarm = value;
            }
        }

        /// <summary>
        /// 当前预测警讯列表是否为空
        /// </summary>
        public static bool IsPredictListNull
        {
            get
            {
                // True when the list has no entries, not when it is null.
                return PredictList.Count == 0 ? true : false;
            }
        }

        public static void PlayMusic()
        {
            switch (CurrAlarmVoice)
            {
                case AlarmVoice.NoVoice:
                    break;
                case AlarmVoice.SystemAlarmVoice:
                    SystemSounds.Exclamation.Play();
                    break;

                case AlarmVoice.UserDefine:
                    // A user-defined sound plays only when a path was loaded and the file is still
                    // on disk; otherwise nothing plays.
                    if (!string.IsNullOrEmpty(VoiceFileName) && File.Exists(VoiceFileName))
                    {
                        Play.PlayWav(VoiceFileName);

                        try
                        {
                            Play.PlayWav(VoiceFileName);
                        }
                        catch
                        {
                        }
                    }
                    break;
            }
        }

        static string VoiceFileName = "";
        internal static void LoadVoiceConfi()
        {
            var config = UserManager.LoadPredictVoice();
            // A missing config keeps the sound mode and file path that were already set.
            if (config == null)
                return;


            switch (config.Voice)
            {
                case AlarmVoice.NoVoice:
                    CurrAlarmVoice = AlarmVoice.NoVoice;
                    break;

                case AlarmVoice.SystemAlarmVoice:
                    CurrAlarmVoice = AlarmVoice.SystemAlarmVoice;
                    break;
                case AlarmVoice.UserDefine:
                    CurrAlarmVoice = AlarmVoice.UserDefine;
                    // The path is only updated in user-defined mode, so other modes keep any
                    // earlier path, which PlayMusic then ignores.
                    VoiceFileName = config.VoiceFilePath;
                    break;
            }
        }

        public static Collection<PredictVigilance> PredictVigilanceList
        {
            get
            {
                // Returns whichever collection is current; after a reload this is a new instance,
                // so a reference taken earlier no longer follows the list.
                return PredictList;
            }
        }

        private static Collection<PredictVigilance> PredictList = new Collection<PredictVigilance>();

        /// <summary>
        /// Cross state per goods, keyed by goods code plus exchange code: 0 means last price at or
        /// below the average line, 1 means above it.
        /// </summary>
        private static Dictionary<string, int> averagePriceAlarm = new Dictionary<string, int>();
        /// <summary>
        /// 加载预测警讯
        /// </summary>
        private static void LoadPredictVigilance()
        {
            // Clears the old collection before replacing it with the one read from the user
            // config.
            PredictList.Clear();
            //根据配置文件加载预测警讯
            PredictList = UserManager.LoadPredictVigilance();
        }

        public static void Init()
        {
            // Conditions load before the sound setting; both must run before RequestQuoteScout has
            // anything to watch.
            LoadPredictVigilance();
            LoadVoiceConfi();
        }


        /// <summary>
        /// 预测公式
        /// </summary>
        static Collection<PredictFormula> pfList = new Collection<PredictFormula>();

        /// <summary>
        /// Last price seen per watched goods, used to skip ticks that do not change the price.
        /// </summary>
        private static Dictionary<QuoteGoods, decimal> GoodsLastPrice = new Dictionary<QuoteGoods, decimal>();

        private static List<QuoteGoods> goodsList = new List<QuoteGoods>();
        /// <summary>
        /// 添加预测警讯
        /// </summary>
        /// <param name="prc"></param>
        internal static void AddPredictVigilance(PredictVigilance prc)
        {
            if (prc == null)
                return;

            // A goods that already has a condition is ignored, so each goods keeps at most one
            // entry.
            if (!IsExistSameGoods(prc.GoodCode, prc.ExchangeCode))
                PredictList.Add(prc);
        }

        //判断是否存在相同的商品
        internal static bool IsExistSameGoods(string GoodCode, string Exchange)
        {
            bool exist = false;
            // The code and exchange are joined and compared with each entry's ID by ordinal string
            // equality; an empty list gives false.
            var goodid = GoodCode + Exchange;

            foreach (var item in PredictList)
            {
                if (goodid.Equals(item.ID))
                {
                    exist = true;
                    break;
                }
            }

            return exist;
        }


        /// <summary>
        /// 保存预测警讯结果到本地文件中
        /// </summary>
        public static void SavePredictGoodsListToFile()
        {
            //保存预测警讯结果到本地文件
            UserManager.SavePredictVigilance(PredictList);

            //加载预测警讯
            LoadPredictVigilance();
        }
        /// <summary>
        /// 删除指定预测条件
        /// </summary>
        /// <param name="pv"></param>
        internal static void DeletePredictVigilance(PredictVigilance pv)
        {
            if (pv == null)
                return;

            // Stops at the first entry whose ID matches the given condition's ID.
            foreach (var item in PredictList)
            {
                if (pv.ID.Equals(item.ID))
                {
                    PredictList.Remove(pv);
                    break;
                }
            }
        }
        /// <summary>
        /// 修改预测警讯条件
        /// </summary>
        /// <param name="pv"></param>
        internal static void ModifyPredictVigilance(PredictVigilance pv)
        {
            if (pv == null)
                return;

            foreach (var item in PredictList)
            {
                // Stopping right after the remove and add keeps the enumerator from moving on over
                // the changed collection; the new entry goes to the end of the list.
                if (item.ID.Equals(pv.ID))
                {
                    PredictList.Remove(item);
                    PredictList.Add(pv);
                    break;
                }
            }
        }
        /// <summary>
        /// 清空预测警讯列表 
        /// </summary>
        public static void ClearAll()
        {
            PredictList.Clear();
        }

        /// <summary>
        /// 判断是否存在该预测公式
        /// </summary>
        /// <returns></returns>
        internal static bool IsExistFormula(string Formulacode, string formulaparam)
        {
            bool exist = false;
            // Same lookup as IsExistSameGoods, over the formula list with formula code plus
            // parameter as the ID.
            var pid = Formulacode + formulaparam;
            foreach (var item in pfList)
            {
                if (item.ID.Equals(pid))
                {
                    exist = true;
                    break;
                }
            }

            return exist;
        }





        private static void RegisterEvent()
        {
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
        }

        private static void UnRegister()
        {
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
        }

        static void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            // Ticks for goods not resolved by RequestQuoteScout are ignored.
            if (goodsList.Contains(e.Goods))
            {
                CalcutaeQuoteVigilanceData(e.Goods);
            }

        }


        private static QuoteGoods UpdateAndGetGoods(QuoteGoods goods)
        {
            QuoteGoods qg = null;
            foreach (var item in goodsList)
            {
                if ((object)item == (object)goods && goods.Average == 0 && item.Average != 0)
                {
                    item.Average = (goods.Last + item.Average) / 2;
                    qg = item;
                    break;
                }

            }

            return qg;
        }



        private static void CalcutaeQuoteVigilanceData(QuoteGoods goods)
        {
            // Every watched goods starts at 0, so its first tick with a nonzero price goes on and
            // records that price; later ticks at the same price stop here.
            if (GoodsLastPrice.ContainsKey(goods))
            {
                if (GoodsLastPrice[goods] == goods.Last)
                    return;

                GoodsLastPrice[goods] = goods.Last;
            }
           
            // Without a condition for this goods there is nothing to check.
            PredictVigilance prc= GetPredictVigilanceByGoods(goods);
            if (prc == null)
                return;

            // One response object is reused for every alarm in this tick; its warning text is set
            // again before each raise.
            ConditionResponseType res = null;
            res = new ConditionResponseType();
            res.S_name_of_goods = goods.Name;
            res.D_price = goods.Last.ToString("f2");
            res.D_turnover = goods.Turnover.ToString("f2");
            res.GoodCode = goods.GoodsCode;
            res.S_iterms_of_warning = "";
            res.S_time = goods.Time.ToShortTimeString();
            res.ExchangeCode = goods.ExchangeCode;
            res.PriceClose = goods.Preclose;

            // Each limit is off when zero and uses a strict comparison: with UpLimitPrice 50, a
            // last of 50 does not alarm and 50.01 does.
            if ((prc.UpLimitPrice != 0) && (goods.Last > prc.UpLimitPrice))
            {
                if (prc.UpLimitBargaining == BargainingType.Buy)
                    res.S_iterms_of_warning = "价位上破　 交易提示:买入";
                else if (prc.UpLimitBargaining == BargainingType.Sell)
                    res.S_iterms_of_warning = "价位上破　 交易提示:卖出";
                else
                    res.S_iterms_of_warning = "价位上破";

                if (AlarmEvent != null)
                    AlarmEvent(null, new AlarmArg(res));
            }

            if (prc.DownLimitPrice != 0 && goods.Last < prc.DownLimitPrice)
            {
                if (prc.DownLimitBargaing == BargainingType.Buy)
                    res.S_iterms_of_warning = "价位下破　　交易提示:买入";
                else if (prc.DownLimitBargaing == BargainingType.Sell)
                    res.S_iterms_of_warning = "价位下破　　交易提示:卖出";
                else
                    res.S_iterms_of_warning = "价位下破";

                if (AlarmEvent != null)
                    AlarmEvent(null, new AlarmArg(res));
            }

            //分时均价线的报警需要特殊处理
            if (prc.StartUpEqualizerAlarm && averagePriceAlarm.ContainsKey(prc.GoodCode + prc.ExchangeCode))
            {
                // Example: state 0 and average 10 with last 10.5 gives a golden cross and state 1;
                // a later 10.3 stays silent; 9.8 then gives a dead cross and state 0. A last equal
                // to the average changes nothing.
                int beforeAlarmParam = averagePriceAlarm[prc.GoodCode + prc.ExchangeCode];
                int nextAlarmParam = 2;
                //分时线金叉
                if (goods.Last > goods.Average)
                {
                    nextAlarmParam = 1;
                    if (beforeAlarmParam == 0)
                    {
                        averagePriceAlarm[prc.GoodCode + prc.ExchangeCode] = nextAlarmParam;
                        res.S_iterms_of_warning = "分时线金叉";
                        if (AlarmEvent != null)
                            AlarmEvent(null, new AlarmArg(res));
                    }
                }
                //分时线死叉
                else if (goods.Last < goods.Average)
                {
                    nextAlarmParam = 0;
                    if (beforeAlarmParam == 1)
                    {
                        averagePriceAlarm[prc.GoodCode + prc.ExchangeCode] = nextAlarmParam;
                        res.S_iterms_of_warning = "分时线死叉";
                        if (AlarmEvent != null)
                            AlarmEvent(null, new AlarmArg(res));
                    }
                }
            }

            if (prc.Swing != 0 && goods.Low != 0)
            {
                // The swing value is the high/low ratio times 100. For example, high 11 and low 10
                // give 110, so a Swing setting of 105 alarms. A Low of 0 skips this
                // check.
                decimal sw_val = (goods.High / goods.Low) * 100;
                if (prc.Swing < sw_val)
                {
                    res.S_iterms_of_warning = "振幅突破";
                    if (AlarmEvent != null)
                        AlarmEvent(null, new AlarmArg(res));
                }
            }

            // Alarms when the goods' turnover rate is strictly above the set rate; zero turns the
            // check off.
            if (prc.TurnoverRate != 0)
            {
                if (prc.TurnoverRate < goods.TurnoverRate)
                {
                    res.S_iterms_of_warning = "换手率突破";
                    if (AlarmEvent != null)
                        AlarmEvent(null, new AlarmArg(res));
                }
            }

            if (prc.IncreaseUp!=0)
            {
                // Reached when the rise from the standard price is at least IncreaseUp: standard
                // 20 with IncreaseUp 2 alarms at a last of 22 or more.
                if (goods.Last >= (prc.IncreaseUp+prc.StandardPrice))
                {
                    res.S_iterms_of_warning = "累计上涨";
                    if (AlarmEvent != null)
                        AlarmEvent(null, new AlarmArg(res));
                }
            }

            if (prc.DegressionDown!=0)
            {
                // Strict comparison: standard 20 with DegressionDown 2 alarms at 17.9 but not at
                // 18.
                if (goods.Last < (prc.StandardPrice-prc.DegressionDown))
                {
                    res.S_iterms_of_warning = "累计下跌";
                    if (AlarmEvent != null)
                        AlarmEvent(null, new AlarmArg(res));
                }
            }



        }
        private static PredictVigilance GetPredictVigilanceByGoods(QuoteGoods goods)
        {
            PredictVigilance prc = null;
           foreach(var item in PredictList)
           {
               // Returns the first condition whose exchange and goods code both match, or null.
               if(item.ExchangeCode==goods.ExchangeCode&&item.GoodCode==goods.GoodsCode)
               {
                   prc = item;
                   break;
               }
           }
           return prc;
        }

        private static bool IsExistGoods(string Id)
        {
            bool exist = false;
            foreach (var item in goodsList)
            {
                if (item.Id.Equals(Id))
                {
                    exist = true;
                    break;
                }
            }
            return exist;
        }


        /// <summary>
        /// 取消预测警讯用户操作
        /// </summary>
        public static void CancelQuoteScout()
        {
            // Stops tick handling, then removes the goods registered under the shared key from
            // QuoteGoodsManager.
            UnRegister();
            IsStartAlarm = false;
            QuoteGoodsManager.Remove(QuoteScoutGoodsKey);
            if (PlayNotify != null)
                PlayNotify(null, new EventArgs());
        }
        /// <summary>
        /// 请求预测警讯用户操作
        /// </summary>
        public static void RequestQuoteScout()
        {
            // With nothing to watch the scout is marked off and no event is subscribed.
            if (PredictList.Count == 0)
            {
                QuoteScontManager.IsDisposedConditionVigilance = true;
                IsStartAlarm = false;
                return;
            }
            QuoteScontManager.IsDisposedConditionVigilance = false;
            // Per-goods state from a previous request is cleared so each run starts from price 0
            // and cross state 0.
            GoodsLastPrice.Clear();
            goodsList.Clear();
            averagePriceAlarm.Clear();
            QuoteGoods goods = null;
            // Subscribed before the goods list is filled, so the handler filter keeps ticks to
            // goods added so far.
            RegisterEvent(); //先要注册监听行情变化事件
            foreach (var item in PredictList)
            {
                //获取商品
                goods = QuoteCategoryManager.FindGoods(item.ExchangeCode,item.GoodCode);
                // Conditions whose goods cannot be found are skipped and never alarm.
                if (goods == null)
                    continue;
                //填充商品参数
                GroupConfigManager.FillConfig(goods);
                //添加商品
                GoodsLastPrice.Add(goods, 0);
                goodsList.Add(goods);
                averagePriceAlarm.Add(goods.GoodsCode + goods.ExchangeCode, 0);
            }
            NotifyGoodsManager();
            IsStartAlarm = true;
            if (PlayNotify != null)
                PlayNotify(null, new EventArgs());
        }

        /// <summary>
        /// Object identity is the key, so AddGoods here and Remove in CancelQuoteScout refer to the
        /// same registration.
        /// </summary>
        static object QuoteScoutGoodsKey = new object();
        static GoodsKeyedCollection m_GoodsVisible;
        private static MarketRadaConfig m_MarketRada;
        static void NotifyGoodsManager()
        {
            if (goodsList.Count == 0)
                return;
            // The collection takes the category of the first goods; an empty list registers
            // nothing.
            m_GoodsVisible = new GoodsKeyedCollection(goodsList[0].Category);
            foreach (var item in goodsList)
                m_GoodsVisible.Add(item);
            QuoteGoodsManager.AddGoods(QuoteScoutGoodsKey, m_GoodsVisible,goodsList[0]);
        }


        static bool m_isStartAlarm = false;
    }
}
