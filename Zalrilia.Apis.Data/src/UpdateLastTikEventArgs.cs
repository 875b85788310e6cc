/*
 * Event data for the snapshots of one reply. The constructor keeps the caller's collection itself,
 * not a copy, so later changes to it reach handlers.
 */
using System;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>最新行情快照: the snapshots of one reply.</summary>
    public class UpdateLastTikEventArgs : EventArgs
    {
        public UpdateLastTikEventArgs(Collection<LastTikQuote> quoteTiks)
        {
            QuoteTiks = quoteTiks;
        }

        public Collection<LastTikQuote> QuoteTiks { get; private set; }
    }
}
