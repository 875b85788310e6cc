/*
 * Pairs a ServerInfo with an integer code for network event handlers; the server can be replaced
 * later, but the code is fixed at construction.
 */
using System;

using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Communication
{
	/// <summary>
	/// NetEventsEventArgs 的摘要说明。
	/// </summary>
	public class NetEventsEventArgs: EventArgs
	{
		private ServerInfo m_serverInfo;
		private int m_code;
	
		public ServerInfo ServerInfo
		{
			get
			{
				return m_serverInfo;
			}
			set
			{
				m_serverInfo =value;
			}
		}
		public int Code
		{
			get
			{
				return m_code;
			}
		}
		public NetEventsEventArgs(ServerInfo ser ,int code)
		{
			m_serverInfo = ser;
			m_code = code;
		}
	}
}
