using System;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 用户信息: one entry of the users file. MaturityDate comes from the log-on reply.
    /// </summary>
    public class UserInfo
    {
        public UserInfo(string userName, string password, bool remember, bool isShowEUL)
        {
            UserName = userName;
            Password = password;
            Remember = remember;
            IsShowEUL = isShowEUL;
        }

        public string UserName { get; private set; }

        public string Password { get; set; }

        /// <summary>记住密码</summary>
        public bool Remember { get; set; }

        /// <summary>The user has already agreed to the licence (EUL) that Nominal.config names.</summary>
        public bool IsShowEUL { get; set; }

        /// <summary>帐户到期日</summary>
        public DateTime MaturityDate { get; set; }

        public override string ToString()
        {
            return UserName;
        }
    }
}
