using System;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A click on a news mark ("mine") of the chart: the goods and the news id.
    /// </summary>
    public class MineEventArgsEx : EventArgs
    {
        public MineEventArgsEx(string exchange, string secCode, string id)
        {
            Exchange = exchange;
            SecCode = secCode;
            ID = id;
        }

        public string Exchange { get; private set; }
        public string SecCode { get; private set; }
        public string ID { get; private set; }
    }
}
