using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>A goods group's configuration for a past day (HistoryMark set).</summary>
    public class GoodsGroupConfigEventArgs : EventArgs
    {
        public GoodsGroupConfigEventArgs(GoodsGroupConfig config)
        {
            Config = config;
        }

        public GoodsGroupConfig Config { get; private set; }
    }
}
