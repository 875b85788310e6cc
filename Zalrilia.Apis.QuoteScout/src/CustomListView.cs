/*
 * A ListView that paints with double buffering, turns on notify messages, and passes every notify
 * message except 0x14 on to the base handler.
 */
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
namespace Zalrilia.Apis.QuoteScout
{
    public class CustomListView : ListView
    {
        public CustomListView()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
        }
        protected override void OnNotifyMessage(Message m)
        {
            // Filter out the WM_ERASEBKGND message
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }
    }
}
