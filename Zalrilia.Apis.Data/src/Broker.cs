/*
 * Describes a broker identified by a required code, with editable abbreviation and name. The
 * static BrokerManager keeps one shared BrokerCollection for the whole process.
 */
using System;
using System.Diagnostics;

namespace Zalrilia.Apis.Data
{
    [DebuggerDisplay("{Code}[{Abbreviation}]")]
    public class Broker
    {
        private string m_Code;
        private string m_Abbreviation;
        private string m_Name;

        public string Code
        {
            get { return m_Code; }
        }

        public string Abbreviation
        {
            get { return m_Abbreviation; }
            set { m_Abbreviation = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Broker(string code)
        {
            // Empty codes are rejected as well as null; Code cannot change afterwards, which keeps
            // it valid as the BrokerCollection key.
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }

            m_Code = code;
        }
    }

    public static class BrokerManager
    {
        static BrokerCollection brokers = new BrokerCollection();

        public static BrokerCollection Brokers
        {
            get { return brokers; }
        }
    }
}
