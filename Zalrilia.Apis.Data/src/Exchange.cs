/*
 * Describes an exchange identified by a required string code, with editable abbreviation and name,
 * and holds fixed exchange code constants.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class Exchange
    {
        public const string Sge = "91";
        public const string Sse = "17";
        public const string Szse = "18";
        public const string Sehk = "81";
        public const string Zalrilia = "100";
        public const string Tpme = "250";
        /// <summary>
        /// The only int constant; the others are strings, so they can be passed straight to the
        /// constructor or compared with Code.
        /// </summary>
        public const int TradeExchCode = 156;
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

        public Exchange(string code)
        {
            // Null and empty codes both throw ArgumentNullException.
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }

            m_Code = code;
        }
    }
}
