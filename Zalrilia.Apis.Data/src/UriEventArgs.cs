/*
 * Event data carrying one Uri, stored as given and read-only afterwards.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class UriEventArgs : EventArgs
    {
        private Uri m_Uri;

        public Uri Uri
        {
            get{ return m_Uri;}
        }

        public UriEventArgs(Uri url)
        {
            m_Uri = url;
        }
    }
}
