/*
 * Response rows cached together with the time they were cached; each row maps string keys to
 * string values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data.CommResponse
{
    public class CacheResponseData
    {
        private Collection<Dictionary<string, string>> m_DataCollection;
        private DateTime m_CacheTime;

        public Collection<Dictionary<string, string>> DataCollection
        {
            get { return m_DataCollection; }
        }

        public DateTime CacheTime
        {
            get { return m_CacheTime; }
        }

        public CacheResponseData(DateTime cacheTime)
        {
            // The collection is created empty here and the getter hands out this same instance, so
            // callers fill it by adding rows.
            m_DataCollection = new Collection<Dictionary<string, string>>();
            m_CacheTime = cacheTime;
        }

    }
}
