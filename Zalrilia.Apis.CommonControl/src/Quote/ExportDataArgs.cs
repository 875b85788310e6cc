using System;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A chart's request to export its data: the cycle, the kind of data, the goods and the bars
    /// in the history record layout (10-byte header, 36-byte records).
    /// </summary>
    public class ExportDataArgs : EventArgs
    {
        public ExportDataArgs(CycleType cyc, ExportType exportType, QuoteGoods goods, byte[] data, IWin32Window owner)
        {
            Cyc = cyc;
            ExportType = exportType;
            QuoteGood = goods;
            ArryDate = data;
            Owern = owner;
        }

        public CycleType Cyc { get; private set; }
        public ExportType ExportType { get; private set; }
        public QuoteGoods QuoteGood { get; private set; }
        public byte[] ArryDate { get; private set; }
        public IWin32Window Owern { get; private set; }
    }
}
