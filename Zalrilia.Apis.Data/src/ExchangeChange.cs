/*
 * Records a change to one exchange code and goods sort on a given date, with an editable remark
 * and a combined Key string.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class ExchangeChange
    {
        private string m_Code;

        /// <summary>
        /// 交易所代码
        /// </summary>
        public string Code
        {
            get { return m_Code; }
        }
        /// <summary>
        /// 交易所品种类型
        /// </summary>
        public int Sort { get; private set; }

       /// <summary>
        /// 修改日期
       /// </summary>
        public DateTime ChangedDate { get; private set; }

        /// <summary>
        /// 交易所修改备注
        /// </summary>
        public string Mark { get; set; }
        /// <summary>
        /// 使用交易所代码Sort以及修改日期组成的Key
        /// </summary>
        public string Key
        {
            // Plain string concatenation: code 17 and sort 2 give 172 followed by the date in
            // DateTime's default ToString form, which follows the current culture.
            get { return Code + Sort+ChangedDate; }
        }
        public ExchangeChange(string code, int sort, DateTime changeDate)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }

            m_Code = code;
            Sort = sort;
            ChangedDate = changeDate;
        }
    }
}
