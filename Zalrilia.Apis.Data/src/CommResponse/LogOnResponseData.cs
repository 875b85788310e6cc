/*
 * Result of a log-on request. The server state, highest allowed client version and update mode are
 * fixed by the constructor, while the update flag and maturity date are set afterwards.
 */
using System;

namespace Zalrilia.Apis.Data.CommResponse
{
    /// <summary>
    /// 封装登录系统返回的数据
    /// </summary>
    public class LogOnResponseData
    {
        LogOnState m_State;
        Version m_MaxVersion;
        UpdateMode m_UpdateMode;
        /// <summary>
        /// Not set by the constructor, so Update reads false and MaturityDate reads the default
        /// DateTime until a caller assigns them.
        /// </summary>
        bool m_Update;
        DateTime m_MaturityDate;

        /// <summary>
        /// 登录服务器状态
        /// </summary>
        public LogOnState State
        {
            get { return m_State; }
        }

        /// <summary>
        /// 客户端允许的最大版本
        /// </summary>
        public Version MaxVersion
        {
            get { return m_MaxVersion; }
        }

        /// <summary>
        /// 服务器返回的是否更新类型
        /// </summary>
        public UpdateMode UpdateMode
        {
            get { return m_UpdateMode; }
        }
        public bool Update
        {
            get { return m_Update; }
            set { m_Update = value; }
        }
        public DateTime MaturityDate
        {
            get { return m_MaturityDate; }
            set { m_MaturityDate = value; }
        }
        public LogOnResponseData(LogOnState state, Version max, UpdateMode updateMode)
        {
            m_State = state;
            // Stored as given; a null Version is not rejected.
            m_MaxVersion = max;
            m_UpdateMode = updateMode;
        }
    }
}
