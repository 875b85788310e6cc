/*
 * Installs a Windows Forms thread-exception handler that logs the innermost exception and then
 * either hands a report to a separate BugReport.exe helper or shows the standard exception dialog.
 * The static FileLog and CommandLineArgs properties create their objects on first access. The
 * overload taking an upload address also writes that address and the credentials into
 * BugReport.xml. When the helper exists, BugReporting subscribers can rename the report and add
 * text before the form is shown.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Net;
using System.Threading;
using System.Xml;

namespace Zalrilia.Diagnostics
{
	/// <summary>
	/// AddinConsole
	/// </summary>
	public static class AddinConsole
	{
		private const string BugReportFileName="BugReport.exe";
		private const string BugReportConfigFileName="BugReport.xml";
		private const string BugReportFileExtent=".txt";
		/// <summary>
		/// Holds the log once FileLog has been read; it stays null until then.
		/// </summary>
		private static FileLog flog;
		/// <summary>
		/// 捕获异常时发生
		/// </summary>
		public static event EventHandler<BugReportEventArgs> BugReporting;
		/// <summary>
		/// 文本日志
		/// </summary>
		/// <remarks>
		/// 获取应用程序的文本日志。
		/// </remarks>
		public static FileLog FileLog
		{
			get
			{
				if (flog==null) InitDefaultFileLog();
				return flog;
			}
		}
		private static void InitDefaultFileLog()
		{
			if (flog==null)
			{
				// The first read of FileLog takes FileLog.Default, and later reads return that
				// same object.
				flog = FileLog.Default;
			}
		}
		private static CommandLineArgs commandline;
		/// <summary>
		/// 命令行
		/// </summary>
		public static CommandLineArgs CommandLineArgs
		{
			get
			{
				if (commandline==null) InitDefaultCommandLine();
				return commandline;
			}
		}
		private static void InitDefaultCommandLine()
		{
			if (commandline==null)
			{
				// Parses the process command line only once, on the first read of CommandLineArgs.
				commandline = new CommandLineArgs();
			}
		}

		/// <summary>
		/// 使局部异常拦截器生效
		/// </summary>
		/// <remarks>
		/// 执行局部异常拦截以前,需要设置<see cref="Zalrilia.Diagnostics.AddinConsole.FileLog"/>(Visual Basic中为AddinConsole.FileLog)的文件名,
		/// 或者不设置文件名则本次异常信息将写入当前应用程序目录下。
		/// 执行本方法之后,调用该类的<see cref="Zalrilia.Diagnostics.AddinConsole.EnableExceptionCaught"/>(Visual Basic中为AddinConsole.EnableExceptionCaught)方法。		/// 
		/// </remarks>
		public static void EnableExceptionCaught()
		{
			// Removing the handler before adding it means repeated calls leave a single
			// subscription, so each exception is handled once.
			Application.ThreadException-=new ThreadExceptionEventHandler(Application_ThreadException);
			Application.ThreadException+=new ThreadExceptionEventHandler(Application_ThreadException);
		}

		/// <summary>
		/// 使局部异常拦截器生效
		/// </summary>
		/// <param name="urlUpload">异常信息的上传地址</param>
		/// <param name="userCredential">通过 HTTP 向 Internet 资源验证或提供用户凭据的网络凭据，此对象提供对 <see cref="System.Net.ICredentialsByHost"/> 实现器的支持</param>
		/// <remarks>
		/// 执行局部异常拦截以前,需要设置<see cref="Zalrilia.Diagnostics.AddinConsole.FileLog"/>(Visual Basic中为AddinConsole.FileLog)的文件名,
		/// 或者不设置文件名则本次异常信息将写入当前应用程序目录下。
		/// 执行本方法之后,调用该类的<see cref="Zalrilia.Diagnostics.AddinConsole.EnableExceptionCaught"/>(Visual Basic中为AddinConsole.EnableExceptionCaught)方法。		/// 
		/// </remarks>
		public static void EnableExceptionCaught(Uri urlUpload,NetworkCredential userCredential)
		{
			EnableExceptionCaught();
			// The relative name resolves against the current directory. Any failure before Save,
			// such as a missing node or a null credential, is swallowed and leaves the file
			// unchanged.
			if (File.Exists(BugReportConfigFileName))
			{
				try
				{
					XmlDocument xdoc = new XmlDocument();
					xdoc.Load(BugReportConfigFileName);
					XmlNode node = xdoc["configuration"]["System"]["Upload"];
					node.Attributes["Url"].Value = string.Empty + urlUpload;
					node.Attributes["Domain"].Value = userCredential.Domain;
					node.Attributes["UserName"].Value = userCredential.UserName;
					string encryptPwd = EncryptHelper.Encrypt(userCredential.Password);
					node.Attributes["Password"].Value = encryptPwd;
					xdoc.Save(BugReportConfigFileName);
				}
				catch{}
			}
		}
		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			// The log entry records the innermost exception, not the wrapper passed in by Windows
			// Forms.
			FileLog.Write("Bug Report:" + FindInnerException(e.Exception));
			// After running out of memory the process exits at once, without showing any form.
			if (FindInnerException(e.Exception) is OutOfMemoryException) 
			{
				Environment.Exit(System.Environment.ExitCode);
				return;
			}
			// Whether the helper exists in the startup folder decides between the report form and
			// the standard dialog.
			string fileStart = Path.Combine(Application.StartupPath,BugReportFileName);
			if (File.Exists(fileStart))
			{
				BugReportForm frm = new BugReportForm();
				frm.Exception=FindInnerException(e.Exception);
				// The default name is the product name plus the current UTC time in 100-nanosecond
				// file-time ticks, and it also becomes the report file's base name.
				string appName = Application.ProductName+"["+DateTime.Now.ToFileTimeUtc()+"]";
				if (BugReporting!=null)
				{
					BugReportEventArgs report = new BugReportEventArgs(FindInnerException(e.Exception));
					report.Name = appName;
					// Handlers receive a null sender. An empty Name leaves the default in place,
					// and non-empty Text is appended to the form.
					BugReporting(null,report);
					if (!string.IsNullOrEmpty(report.Name))
					{
						appName = report.Name;
					}
					if (!string.IsNullOrEmpty(report.Text)) frm.AppendText = report.Text;
				}
				// Only a Cancel result saves the report and launches the helper; any other result
				// returns, and the application keeps running.
				if (frm.ShowDialog()==DialogResult.Cancel)
				{
					string tempPath = Path.GetTempPath();
					string fileReport = Path.Combine(tempPath,appName+BugReportFileExtent);
					// FileMode.Create overwrites any existing file with the same name in the temp
					// folder.
					using (FileStream fs = new FileStream(fileReport,FileMode.Create,FileAccess.ReadWrite,FileShare.Read))
					{
						using(StreamWriter sw = new StreamWriter(fs,Encoding.UTF8))
						{
							sw.Write(frm.ReportText);
						}
					}
					// Quoting keeps a temp path that contains spaces as a single argument to the
					// helper.
					fileReport = "\"" + fileReport + "\"";
					ProcessStartInfo psi = new ProcessStartInfo(fileStart,fileReport);
					Process.Start(psi);
					Application.Exit();
				}
			}
			else
			{
				ThreadExceptionDialog diag = new ThreadExceptionDialog(FindInnerException(e.Exception));
				diag.ShowDialog();
			}
		}

		/// <summary>
		/// 是否为内部异常
		/// </summary>
		/// <param name="exception">基础异常</param>
		/// <returns>内部异常或基础异常</returns>
		private static Exception FindInnerException(Exception exception)
		{
			// Follows InnerException down to the last link, so an exception wrapping an
			// IOException yields the IOException.
			if (exception.InnerException!=null)
			{
				return FindInnerException(exception.InnerException);
			}
			else
			{
				return exception;
			}
		}
	}
}
