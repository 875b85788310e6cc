/*
 * Holds permission strings in static fields shared by the whole process and derives filtered lists
 * from them each time a getter is read. The quote permission string is a comma-separated list of
 * underscore-delimited entries. ServerPremission reduces each entry to its first two fields
 * without duplicates, and the domestic financial, warrant and HK properties filter that reduced
 * list by prefix or suffix. News codes are filtered into quoted, comma-separated lists for rolling
 * and nominal news, and ValidateServerType compares the third field of each quote entry with a
 * server's type. Nothing is cached, so the setters must run before the derived getters return
 * anything useful.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    public static class PremissionHelper
    {
        /// <summary>
        /// The backing fields are static, so each set replaces the value for every reader in the
        /// process.
        /// </summary>
        private static string modulePremission = null;
        private static ModuleState moduleState = 0;
        private static string userGroupCode;
        /// <summary>
        /// Comma-separated entries with underscore-delimited fields; ServerPremission reads the
        /// first two fields and ValidateServerType reads the third.
        /// </summary>
        private static string quotePremission = null;

        public static string ModulePremission
        {
            get { return modulePremission; }
            set { modulePremission = value; }
        }

        public static ModuleState ModuleState
        {
            get { return moduleState; }
            set { moduleState = value; }
        }

        public static string UserGroupCode
        {
            get { return userGroupCode; }
            set { userGroupCode = value; }
        }

        public static string QuotePremission
        {
            get { return quotePremission; }
            set { quotePremission = value; }
        }

        public static string FirstOpenExpression { get; set; }

        /// <summary>
        /// 取服务器权限
        /// </summary>
        public static string ServerPremission
        {
            get
            {
                if (string.IsNullOrEmpty(quotePremission))
                {
                    return string.Empty;
                }
                string serverList = string.Empty;
                string[] premissionArr = quotePremission.Split(new char[] { ',' });
                foreach (string premission in premissionArr)
                {
                    if (!string.IsNullOrEmpty(premission))
                    {
                        // The index of the second underscore is the prefix length: for "17_3_5_x"
                        // it is 4, which gives "17_3". Entries with fewer than two underscores
                        // yield -1 and are skipped.
                        int length = premission.IndexOf('_', premission.IndexOf('_') + 1);
                        if (length > 1)
                        {
                            string tmp = premission.Substring(0, length);
                            // serverList always ends with a comma, so wrapping both sides in
                            // commas matches whole entries only; ",17_3," is not found in
                            // ",117_3,".
                            if (!("," + serverList).Contains("," + tmp + ","))
                            {
                                serverList += tmp + ",";
                            }
                        }
                    }
                }
                // Only one leading character is stripped; a prefix can start with '_' when an
                // entry such as "_ab_c" begins with one.
                if (serverList.StartsWith(",") || serverList.StartsWith(";") || serverList.StartsWith("_"))
                {
                    serverList = serverList.Remove(0, 1);
                }
                // Drops the trailing comma, so "17_3_1_a,17_3_2_b,81_2_4_c" yields "17_3,81_2".
                if (serverList.Length > 1)
                {
                    serverList = serverList.Remove(serverList.Length - 1, 1);
                }
                return serverList;
            }
        }

        public static string NewsPremission
        {
            get;
            set;
        }

        /// <summary>
        /// 滚动新闻权限
        /// </summary>
        public static string RollingNewsPremission
        {
            get
            {
                string rollingNewsPremission = NewsPremission;
                if (string.IsNullOrEmpty(rollingNewsPremission))
                {
                    return string.Empty;
                }
                string tmp = string.Empty;
                foreach (string code in rollingNewsPremission.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Keeps codes that start with 700, except the bare 700 and any code containing
                    // 700700, which NominalNewsPremission covers instead; "700123,700700001,700"
                    // yields "'700123'".
                    if (code.StartsWith("700") && !(code == "700") && !(code.Contains("700700")))
                    {
                        tmp += ("'" + code + "'" + ",");
                    }
                }
                // Every kept code adds a quoted value plus a comma, so this only strips the final
                // comma.
                if (tmp.Length > 1)
                {
                    tmp = tmp.Remove(tmp.Length - 1);
                }
                return tmp;
            }
        }

        /// <summary>
        /// 名义新闻权限
        /// </summary>
        public static string NominalNewsPremission
        {
            get
            {
                string rollingNewsPremission = NewsPremission;
                if (string.IsNullOrEmpty(rollingNewsPremission))
                {
                    return string.Empty;
                }
                string tmp = string.Empty;
                foreach (string code in rollingNewsPremission.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // The reverse of the rolling filter: "700700001" is kept and the bare "700700"
                    // is dropped.
                    if (code.StartsWith("700700") && !(code == "700700"))//去掉700700
                    {
                        tmp += ("'" + code + "'" + ",");
                    }
                }
                if (tmp.Length > 1)
                {
                    tmp = tmp.Remove(tmp.Length - 1);
                }
                return tmp;
            }
        }

        public static string DomesticFinancialPremission
        {
            get
            {
                char[] sep={','};
                // ServerPremission is rebuilt on each read; when it is empty, Split returns one
                // empty string that matches no filter, so the result is empty.
                string[] arr = ServerPremission.Split(sep);
                string result = "";
                foreach (string s in arr)
                {
                    // The test runs on the two-field server entries, so "17_3" qualifies while
                    // "117_3" does not.
                    if (s.StartsWith("17_") || s.StartsWith("18_"))
                    {
                        result += s + ",";
                    }
                }
                if (result.Length > 0)
                {
                    result = result.Remove(result.Length - 1, 1);
                }
                return result;
            }
        }

        public static string DomesticWarrant
        {
            get
            {
                char[] sep = { ',' };
                string[] arr = ServerPremission.Split(sep);
                string result = "";
                foreach (string s in arr)
                {
                    // Selects by the second field: "17_37" matches but "17_137" does not.
                    if (s.EndsWith("_37", StringComparison.OrdinalIgnoreCase))
                    {
                        result += s + ",";
                    }
                }
                if (result.Length > 0)
                {
                    result = result.Remove(result.Length - 1, 1);
                }
                return result;
            }
        }

        public static string HKWarrant
        {
            get
            {
                char[] sep = { ',' };
                string[] arr = ServerPremission.Split(sep);
                string result = "";
                foreach (string s in arr)
                {
                    // Second fields 7, 18, 19 and 20 qualify; the underscore in each suffix keeps
                    // "17_27" from matching "_7".
                    if (s.EndsWith("_7", StringComparison.OrdinalIgnoreCase)
                        || s.EndsWith("_18", StringComparison.OrdinalIgnoreCase)
                        || s.EndsWith("_19", StringComparison.OrdinalIgnoreCase)
                        || s.EndsWith("_20", StringComparison.OrdinalIgnoreCase))
                    {
                        result += s + ",";
                    }
                }
                if (result.Length > 0)
                {
                    result = result.Remove(result.Length - 1, 1);
                }
                return result;
            }
        }

        public static string HKFinancialData
        {
            get
            {
                char[] sep = { ',' };
                string[] arr = ServerPremission.Split(sep);

                string result = "";
                foreach (string s in arr)
                {
                    // Selects entries whose first field is 81, as in "81_2".
                    if (s.StartsWith("81_", StringComparison.OrdinalIgnoreCase))
                    {
                        result += s + ",";
                    }
                }
                if (result.Length > 0)
                {
                    result = result.Remove(result.Length - 1, 1);
                }
                return result;
            }
        }

        /// <summary>
        /// Returns true at the first quote entry whose third field equals the server's numeric
        /// type, so "17_3_5_x" matches a ServerType of 5. It returns false when the list is null or
        /// empty or when no entry matches.
        /// </summary>
        public static bool ValidateServerType(ServerInfo serverInfo)
        {
            if (!string.IsNullOrEmpty(quotePremission))
            {
                char[] sep = { ',' };
                string[] arr = quotePremission.Split(sep);
                foreach (string s in arr)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        string[] pArr = s.Split(new char[] { '_' });
                        // At least four fields are required, so "17_3_5" is ignored even though it
                        // has a third field.
                        if (pArr.Length > 3)
                        {
                            int serverType = -1;
                            // An unparseable third field becomes -1 instead of throwing.
                            if (!int.TryParse(pArr[2], out serverType))
                            {
                                serverType = -1;
                            }
                            if (serverType == (int)serverInfo.ServerType)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }
    }
}
