/*
 * Hands one received Datagram to DatagramReceived handlers, with a new instance for each frame.
 */
using System;

namespace Zalrilia.Communication
{
    public class DatagramEventArgs : EventArgs
    {
        public DatagramEventArgs(Datagram datagram)
        {
            Datagram = datagram;
        }

        public Datagram Datagram { get; private set; }
    }
}
