/*
 * Starts the desktop client. It loads the nominal settings, the server list and the user list from
 * files under the startup folder, then logs on, either through the login dialog or from
 * command-line uid, pwd and server arguments. It then selects the logged-on user, loads the cache
 * and runs the main window. SelectServer and LogOn return null on success and a message otherwise;
 * on the command-line path that message goes to stderr and Main exits with 1. LogOn sets
 * LastResponse only on success, and SelectUser later reads it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.Users;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.Windows
{
    /// <summary>
    /// 程序入口。启动顺序：方案与服务地址列表 → 登录（登录窗，或命令行 uid=.. pwd=.. [server=地址:端口]）
    /// → 选定用户 → 载入缓存 → 主窗体。
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string dir = Application.StartupPath;

            Nominal nominal = new Nominal();
            nominal.Load(Path.Combine(dir, "Config", "Nominal.config"));
            ApplicationParamater.NominalInfo = nominal;
            ServerList servers = new ServerList();
            servers.Load(Path.Combine(dir, "Config", "ServerList.config"));
            ApplicationParamater.ServerList = servers;
            UserManager.LoadUsers(Path.Combine(dir, "Users", "Users.config"));

            CommandLineArgs args = AddinConsole.CommandLineArgs;
            string uid = args["uid"];
            if (!string.IsNullOrEmpty(uid))
            {
                // Non-interactive start (tests, CI): the same log-on as the login form, errors go to stderr.
                Application.ThreadException += (s, e) => { AddinConsole.FileLog.Write(e.Exception); Console.Error.WriteLine(e.Exception); };
                // The ?? chain runs LogOn only when SelectServer returns null, so a malformed
                // server argument stops the start before any connection attempt. A missing pwd is
                // sent as an empty string.
                string error = SelectServer(servers, args["server"]) ?? LogOn(uid, args["pwd"] ?? string.Empty);
                if (error != null)
                {
                    Console.Error.WriteLine(error);
                    // Exit code 1 marks a failed start here and when the login dialog is
                    // cancelled; 0 is returned only after the main window closes.
                    return 1;
                }
            }
            else
            {
                AddinConsole.EnableExceptionCaught();
                using (LoginForm login = new LoginForm(nominal, servers, UserManager.Users))
                {
                    if (login.ShowDialog() != DialogResult.OK)
                        return 1;
                    uid = login.UserName;
                }
            }
            // SelectUser reads MaturityDate from this reply, so LastResponse must already hold a
            // successful log-on.
            SelectUser(uid, LastResponse);

            string cacheDir = Path.Combine(dir, "Cache");
            // CreateDirectory does nothing when the folder already exists, so on a first run the
            // cache folder is created before CacheManager.Load reads it.
            Directory.CreateDirectory(cacheDir);
            CacheManager.Load(cacheDir);
            Application.Run(new MainForm());
            return 0;
        }

        /// <summary>The reply of the last successful log-on.</summary>
        internal static LogOnResponseData LastResponse { get; private set; }

        /// <summary>
        /// Logs on to the selected server; PremissionHelper and ApplicationParamater are filled by LinkerManager.
        /// Returns null on success, otherwise the message to show.
        /// </summary>
        internal static string LogOn(string uid, string pwd)
        {
            if (string.IsNullOrEmpty(uid))
                return "请输入用户名。";
            LogOnResponseData data = LinkerManager.LogOn(uid, pwd);
            if (data == null)
                return "无法连接行情服务器，请检查网络或服务器设置。";
            if (data.State != LogOnState.Succeed)
                return "登录被拒绝：用户名或密码错误，或帐户已停用。";
            LastResponse = data;
            return null;
        }

        /// <summary>server=地址:端口 selects that server, adding it to the list when it is not there.</summary>
        private static string SelectServer(ServerList servers, string server)
        {
            if (string.IsNullOrEmpty(server))
                return null;
            int colon = server.LastIndexOf(':');
            short port;
            if (colon <= 0 || !short.TryParse(server.Substring(colon + 1), out port))
                return "server 参数应为 地址:端口，例如 127.0.0.1:9010";
            string address = server.Substring(0, colon);
            foreach (ServerInfo info in servers)
            {
                // A listed entry with the same address, ignoring case, and the same port is simply
                // selected rather than added again.
                if (string.Equals(info.Address, address, StringComparison.OrdinalIgnoreCase) && info.Port == port)
                {
                    servers.Selected = info;
                    return null;
                }
            }
            ServerInfo custom = new ServerInfo(address, port, ServerLevel.Normal) { Name = server, AllowDelete = true };
            servers.Add(custom);
            servers.Selected = custom;
            return null;
        }

        /// <summary>Selects the logged-on user in UserManager (adding it when Users.config does not list it).</summary>
        private static void SelectUser(string uid, LogOnResponseData data)
        {
            UserInfo user = null;
            foreach (UserInfo info in UserManager.Users)
            {
                // The loop has no break, so if several names match ignoring case, the last one in
                // the list is selected.
                if (string.Equals(info.UserName, uid, StringComparison.OrdinalIgnoreCase))
                    user = info;
            }
            if (user == null)
            {
                // A user missing from Users.config is added to the list so that it can be made the
                // selected user.
                user = new UserInfo(uid, string.Empty, false, false);
                UserManager.Users.Add(user);
            }
            UserManager.Users.Selected = user;
            user.MaturityDate = data.MaturityDate;
        }
    }
}
