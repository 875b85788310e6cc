/*
 * Event arguments that carry one ConditionResponseType alert from QuoteScoutOption.AlarmEvent to
 * handlers such as ConditionVigilanceForm, which reads AlarmItem to add a list row.
 */
using System;
using Zalrilia.Apis;

namespace Zalrilia.Apis.QuoteScout.DataModel
{
    /// <summary>
    /// 报价预警异步请求返回参数类
    /// </summary>
    public class AlarmArg : EventArgs
    {
        private ConditionResponseType m_alarmItem;
        public ConditionResponseType AlarmItem
        {
            get { return m_alarmItem; }
            set { m_alarmItem = value; }
        }

        /// <summary>
        /// 报价预警异步请求返回参数类
        /// </summary>
        /// <param name="alarm">预警数据实体</param>
        public AlarmArg(ConditionResponseType alarm)
        {
            this.AlarmItem = alarm;
        }
    }   
}
