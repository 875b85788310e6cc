// Stand-in for the quote/central server: its user accounts, kept in data/users.xml.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Zalrilia.Stubs.QuoteServer
{
    /// <summary>
    /// &lt;Users MaxVersion=".." UpdateMode="Auto|Manual" PassWordService=".."&gt;
    ///   &lt;User UID=".." Password=".." MaturityDate="yyyy-MM-dd" UserGroupCode=".." QuotePremission=".."
    ///         ModulePremission=".." NewsPremission=".." [ModuleState=".."] [FirstOpenExpression=".."] [IsMultiLisence="0|1"]/&gt;
    /// </summary>
    public class UserStore
    {
        readonly string m_Path;
        readonly XDocument m_Doc;

        public UserStore(string path)
        {
            m_Path = path;
            m_Doc = XDocument.Load(path);
        }

        /// <summary>A server-wide setting (root attribute of users.xml), or def.</summary>
        public string Setting(string name, string def)
        {
            lock (m_Doc)
                return (string)m_Doc.Root.Attribute(name) ?? def;
        }

        /// <summary>The user's element; user ids are matched ignoring case.</summary>
        public XElement Find(string uid)
        {
            if (string.IsNullOrEmpty(uid))
                return null;
            lock (m_Doc)
                return m_Doc.Root.Elements("User").FirstOrDefault(u => string.Equals((string)u.Attribute("UID"), uid, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>An attribute of the user (e.g. QuotePremission), or "".</summary>
        public string Premission(string uid, string name)
        {
            XElement user = Find(uid);
            lock (m_Doc)
                return user == null ? string.Empty : (string)user.Attribute(name) ?? string.Empty;
        }

        /// <summary>True when the user exists and the password matches exactly.</summary>
        public bool Check(XElement user, string password)
        {
            return user != null && password != null && (string)user.Attribute("Password") == password;
        }

        /// <summary>Sets a new password after checking the old one, and saves users.xml.</summary>
        public bool ChangePassword(string uid, string oldPassword, string newPassword)
        {
            lock (m_Doc)
            {
                XElement user = Find(uid);
                if (!Check(user, oldPassword) || string.IsNullOrEmpty(newPassword))
                    return false;
                user.SetAttributeValue("Password", newPassword);
                m_Doc.Save(m_Path);
                return true;
            }
        }
    }
}
