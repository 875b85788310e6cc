using System;

namespace Zalrilia.Diagnostics
{
	/// <summary>
	/// 错误报告事件参数: handlers may rename the report or append text to it.
	/// </summary>
	public class BugReportEventArgs : EventArgs
	{
		public BugReportEventArgs(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
		public string Name { get; set; }
		public string Text { get; set; }
	}
}
