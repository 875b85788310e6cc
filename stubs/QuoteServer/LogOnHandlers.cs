// Stand-in for the quote/central server: log-on, heartbeat, link state and password change.
using System;
using System.Xml.Linq;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.Data;
using Zalrilia.Communication;
using Zalrilia.Messages;

namespace Zalrilia.Stubs.QuoteServer
{
    /// <summary>
    /// Requests come as Tag = PrimaryFunction.Login, Tag2 = AppFunction code, payload = the XmlDataSet of
    /// the RequestItemsType layout; the reply has the same Tag/Tag2 and one row in a table named after
    /// the function, whose State field is a LogOnState name (Succeed or Refused).
    /// </summary>
    static class LogOnHandlers
    {
        public static void Register(QuoteServer server)
        {
            server.On(PrimaryFunction.HeartBeat, QuoteServer.AnyCode, HeartBeat);
            server.On(PrimaryFunction.LinkState, QuoteServer.AnyCode, LinkState);
            server.On(PrimaryFunction.GetLinkStateResote, QuoteServer.AnyCode, LinkState);
            server.On(PrimaryFunction.Login, (int)AppFunction.LogOn, LogOn);
            server.On(PrimaryFunction.Login, (int)AppFunction.ModifyPassword, ModifyPassword);
        }

        /// <summary>Echoes the heartbeat.</summary>
        static void HeartBeat(Session s, Datagram request)
        {
            s.LastHeartbeat = DateTime.Now;
            s.Send(new Datagram { Tag = request.Tag, Tag2 = request.Tag2, SessionId = request.SessionId });
        }

        /// <summary>Answers as LinkState with Tag2 = 100 (Connected) after log-on, else 102 (UserNotLogOn).</summary>
        static void LinkState(Session s, Datagram request)
        {
            ushort state = (ushort)(s.UserId != null ? 100 : 102);
            XmlDataRow row = new XmlDataRow();
            row.Add(new XmlFieldValue("State", FieldValueType.Short, state));
            row.Add(new XmlFieldValue("ServerTime", FieldValueType.String, Now()));
            s.Send(MessageDataResolver.ToDatagram(MessageDataResolver.FromXmlDataSet(Set("LinkState", row)),
                new Datagram { Tag = (byte)PrimaryFunction.LinkState, Tag2 = state, SessionId = request.SessionId }));
        }

        static void LogOn(Session s, Datagram request)
        {
            XmlDataRow req = MessageDataResolver.ToXmlDataSet(request).FirstRow ?? new XmlDataRow();
            UserStore users = s.Server.Users;
            XElement user = users.Find(req["UID"]);
            XmlDataRow row = Head(AppFunction.LogOn);
            if (!users.Check(user, req["PWD"]))
            {
                string why = user == null ? "UnknownUser" : "WrongPassword";
                QuoteServer.Log(s, "log-on of '" + req["UID"] + "' refused: " + why);
                Refuse(s, request, row, why);
                return;
            }
            s.UserId = (string)user.Attribute("UID");
            QuoteServer.Log(s, "log-on of '" + s.UserId + "'");
            Add(row, "State", LogOnState.Succeed.ToString());
            Add(row, "Message", "OK");
            Add(row, "MaxVersion", users.Setting("MaxVersion", "1.0.0.0"));
            Add(row, "UpdateMode", users.Setting("UpdateMode", UpdateMode.Auto.ToString()));
            foreach (string a in new[] { "MaturityDate", "QuotePremission", "ModulePremission", "NewsPremission", "UserGroupCode" })
                Add(row, a, (string)user.Attribute(a) ?? string.Empty);
            // Without a ModuleState the user gets Disable: MainForm disables the items of the modules it lacks (Enabled would leave them on).
            Add(row, "ModuleState", (string)user.Attribute("ModuleState") ?? "Disable");
            Add(row, "FirstOpenExpression", (string)user.Attribute("FirstOpenExpression") ?? string.Empty);
            Add(row, "IsMultiLisence", (string)user.Attribute("IsMultiLisence") ?? "0");
            string pws = users.Setting("PassWordService", string.Empty); // empty: the stand-in's own web pages
            Add(row, "PassWordService", pws.Length > 0 ? pws : s.Server.Web.Root);
            foreach (string root in new[] { "InformationRoot", "MyInfromationRoot", "NewsAddressRoot" })
                Add(row, root, s.Server.Web.Root);
            Add(row, "ServerTime", Now());
            s.Reply(request, Set("LogOn", row));
        }

        /// <summary>Changes the password of the logged-on user when OLDPWD matches.</summary>
        static void ModifyPassword(Session s, Datagram request)
        {
            XmlDataRow req = MessageDataResolver.ToXmlDataSet(request).FirstRow ?? new XmlDataRow();
            XmlDataRow row = Head(AppFunction.ModifyPassword);
            if (s.UserId == null || !string.Equals(s.UserId, req["UID"], StringComparison.OrdinalIgnoreCase))
                Refuse(s, request, row, "UserNotLogOn");
            else if (!s.Server.Users.ChangePassword(req["UID"], req["OLDPWD"], req["NEWPWD"]))
                Refuse(s, request, row, "WrongPassword");
            else
            {
                QuoteServer.Log(s, "password of '" + s.UserId + "' changed");
                Add(row, "State", LogOnState.Succeed.ToString());
                Add(row, "Message", "OK");
                s.Reply(request, Set("ModifyPassword", row));
            }
        }

        static void Refuse(Session s, Datagram request, XmlDataRow row, string why)
        {
            Add(row, "State", LogOnState.Refused.ToString());
            Add(row, "Message", why);
            s.Reply(request, Set(((AppFunction)request.Tag2).ToString(), row));
        }

        static XmlDataRow Head(AppFunction code)
        {
            XmlDataRow row = new XmlDataRow();
            row.Add(new XmlFieldValue("FuncCode", FieldValueType.Char, ((int)code).ToString()));
            return row;
        }

        static void Add(XmlDataRow row, string name, string value)
        {
            row.Add(new XmlFieldValue(name, FieldValueType.String, value));
        }

        static XmlDataSet Set(string table, XmlDataRow row)
        {
            XmlDataSet ds = new XmlDataSet();
            XmlDataTable t = new XmlDataTable(table);
            t.Add(row);
            ds.Add(t);
            return ds;
        }

        static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
