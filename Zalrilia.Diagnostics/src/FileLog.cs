/*
 * Appends one time-stamped, typed line per call to a UTF-8 text file, with each instance's writes
 * serialised by its own lock. FileName falls back to a dated file in the startup folder, and the
 * date is fixed at its first read, so a long-running instance keeps writing to that day's file.
 */
using System;
using System.IO;
using System.Text;
using Application = System.Windows.Forms.Application;

namespace Zalrilia.Diagnostics
{
	/// <summary>
	/// 文本日志: appends time-stamped lines to one text file.
	/// </summary>
	public class FileLog
	{
		private static FileLog defaultLog;
		private readonly object syncRoot = new object();
		private string fileName;

		/// <summary>
		/// 默认日志, written to the application directory unless FileName is set.
		/// </summary>
		public static FileLog Default
		{
			get
			{
				if (defaultLog == null) defaultLog = new FileLog();
				return defaultLog;
			}
		}

		/// <summary>
		/// 日志文件名
		/// </summary>
		public string FileName
		{
			get
			{
				if (string.IsNullOrEmpty(fileName))
					fileName = Path.Combine(Application.StartupPath, DateTime.Now.ToString("yyyyMMdd") + ".log");
				return fileName;
			}
			set { fileName = value; }
		}

		public void Write(string message)
		{
			Write(EntryType.Information, message);
		}

		public void Write(Exception exception)
		{
			// Concatenating with an empty string turns a null exception into an empty message
			// instead of throwing.
			Write(EntryType.ERROR, string.Empty + exception);
		}

		public void Write(EntryType type, string message)
		{
			lock (syncRoot)
			{
				try
				{
					// IO and access errors are swallowed, so a failed write loses the line without
					// reaching the caller.
					File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + type + "] " + message + Environment.NewLine, Encoding.UTF8);
				}
				catch (IOException) { }
				catch (UnauthorizedAccessException) { }
			}
		}
	}
}
