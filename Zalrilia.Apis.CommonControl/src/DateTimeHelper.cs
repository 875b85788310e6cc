/*
 * Converts arbitrary objects to DateTime without throwing. A boxed DateTime is returned as is;
 * anything else is parsed from its ToString text under the current culture. Every exception,
 * including the one a null value raises, is swallowed into a fallback.
 */
using System;
namespace Zalrilia.Apis.CommonControl
{
    public static class DateTimeHelper
    {
        public static DateTime Parse(object value)
        {
            try
            {
                if (value is DateTime)
                {
                    return (DateTime)value;
                }
                return DateTime.Parse(value.ToString());
            }
            catch
            {
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// The caller picks the fallback, so Parse("abc", DateTime.Now) returns DateTime.Now.
        /// </summary>
        public static DateTime Parse(object value, DateTime time)
        {
            try
            {
                if (value is DateTime)
                {
                    return (DateTime)value;
                }
                return DateTime.Parse(value.ToString());
            }
            catch
            {
                return time;
            }
        }

        public static bool TryParse(object value, out DateTime dt)
        {
            try
            {
                if (value is DateTime)
                {
                    dt = (DateTime)value;
                }
                else if (string.IsNullOrEmpty(value.ToString()))
                {
                    // Empty text counts as success: it yields MinValue and returns true, unlike
                    // unparsable text, which returns false.
                    dt = DateTime.MinValue;
                }
                else
                    dt = DateTime.Parse(value.ToString());
                return true;
            }
            catch
            {
                dt = DateTime.MinValue;
                return false;
            }
        }
    }
}
