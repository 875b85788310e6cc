/*
 * Carries the state a TcpPoint has just entered to its StateChanged handlers.
 */
using System;

namespace Zalrilia.Communication
{
    public class CommunicationStateEventArgs : EventArgs
    {
        public CommunicationStateEventArgs(CommunicationState state)
        {
            State = state;
        }

        public CommunicationState State { get; private set; }
    }
}
