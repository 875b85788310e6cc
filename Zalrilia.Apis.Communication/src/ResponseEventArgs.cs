/*
 * Gives response handlers an integer function code together with a Datagram; both are set by the
 * constructor and can only be read afterwards.
 */
using System;
using Zalrilia.Communication;
namespace Zalrilia.Apis.Communication
{
	/// <summary>
	/// ResponseEventArgs 的摘要说明。
	/// </summary>
	public class ResponseEventArgs: EventArgs 	{
		private int m_FunCode;
		private Datagram  m_Datagram;
		public int FunctionCode
		{
			get 
			{
				return m_FunCode;
			}
		}
		public Datagram Datagram 
		{
			get
			{
				return m_Datagram;
			}
		}
		public ResponseEventArgs(int functionCode , Datagram Datagram)
		{
			m_FunCode = functionCode;
			m_Datagram = Datagram;
		}
	}
}
