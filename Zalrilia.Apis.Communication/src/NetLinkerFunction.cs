/*
 * Builds XmlDataRow objects by pairing each entry of a field-name-to-type dictionary, in its
 * enumeration order, with the string value at the same position. BuildXmlDataRow lets exceptions
 * propagate, while BuildRow does the same pairing but logs any exception and returns null.
 */
using System;
using System.Collections.Generic;
using Zalrilia.Messages;
using Data = Zalrilia.Apis.Data;
using Zalrilia.Apis.Data;
using System.Runtime.InteropServices;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.Communication
{
    public static class NetLinkerFunction
    {
        static int nRowID=0;

        /// <summary>
        /// Pairing stops at whichever side runs out first. For example, three fields with values
        /// ("1", null) give a row whose first field is "1" and second is "", and the third field is
        /// left out.
        /// </summary>
        public static XmlDataRow BuildXmlDataRow(Dictionary<string, FieldValueType> packtype, params string[] values)
        {
            XmlDataRow row = new XmlDataRow();
            int ind = 0;
            int valueslength = values.Length;
            foreach (KeyValuePair<string, FieldValueType> kv in packtype)
            {
                if (ind >= valueslength)
                    break;
                // A null element is replaced inside the caller's array itself, so the caller sees
                // "" there afterwards.
                if (values[ind] == null)
                    values[ind] = "";
                row.Add(new XmlFieldValue(kv.Key, kv.Value, values[ind]));
                ind++;
            }
            return row;
        }

        /// <summary>
        /// Same pairing as BuildXmlDataRow. Callers must handle a null result, which comes back
        /// after the exception is written to the file log.
        /// </summary>
        public static XmlDataRow BuildRow(Dictionary<string, FieldValueType> packtype, params string[] values)
        {
            try
            {
                XmlDataRow row = new XmlDataRow();
                int ind = 0;
                int valueslength = values.Length;
                foreach (KeyValuePair<string, FieldValueType> kv in packtype)
                {
                    if (ind >= valueslength)
                        break;
                    if (values[ind] == null)
                        values[ind] = "";
                    row.Add(new XmlFieldValue(kv.Key, kv.Value, values[ind]));
                    ind++;
                }
                return row;
            }
            catch (COMException ex)
            {
                AddinConsole.FileLog.Write(ex);
            }
            catch (Exception ex)
            {
                AddinConsole.FileLog.Write(ex);
            }
            return null;
        }
    }
}
