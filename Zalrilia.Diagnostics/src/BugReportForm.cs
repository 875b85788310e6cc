/*
 * Shows a crash dialog and builds a plain-text error report for the exception assigned to
 * Exception. On load, CreateReport gathers the application and system details, environment
 * variables, exception details with the loaded modules, the log file's text and an MD5 crash
 * signature, and caches each as a separate section. The "click here" link and the send button both
 * join these sections with the user's description, dropping the environment or log section when
 * its checkbox is cleared. Only the send button stores the result in ReportText, closing with
 * Cancel; "try continue" closes with Retry and leaves ReportText null.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Diagnostics;
using Environment = System.Environment;
using Application = System.Windows.Forms.Application;

namespace Zalrilia.Diagnostics
{
	/// <summary>
	/// 错误报告窗口。
	/// </summary>
	public class BugReportForm : System.Windows.Forms.Form
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button btnSendReport;
		private System.Windows.Forms.Button btnTryAgain;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lNeedClose;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lReport;
		private System.Windows.Forms.Label lLostDescription;
		private System.Windows.Forms.Label lSendToUs;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lViewContent;
		private System.Windows.Forms.LinkLabel lClickHere;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.CheckBox chkEni;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.TextBox txtOperation;
		private System.Windows.Forms.CheckBox chkLog;
		private System.Windows.Forms.Label lOperate;

		public BugReportForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The window icon is made from the handle of the bundled bug bitmap.
			this.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.bug.GetHicon());
			this.Text = System.Windows.Forms.Application.ProductName + " " + System.Windows.Forms.Application.ProductVersion;
			this.lClickHere.Text = global::Zalrilia.Diagnostics.Properties.Resources.ClickHereTitle;
			this.lLostDescription.Text = global::Zalrilia.Diagnostics.Properties.Resources.LostDescrptionTitle;
			this.lOperate.Text = global::Zalrilia.Diagnostics.Properties.Resources.CaptionOperateDescription;
			this.lReport.Text = global::Zalrilia.Diagnostics.Properties.Resources.ReportTitle;
			this.lSendToUs.Text = global::Zalrilia.Diagnostics.Properties.Resources.SendToUsTitle;
			this.lViewContent.Text = global::Zalrilia.Diagnostics.Properties.Resources.ViewContentTitle;
			this.btnSendReport.Text = global::Zalrilia.Diagnostics.Properties.Resources.CaptionSendReport;
			this.btnTryAgain.Text = global::Zalrilia.Diagnostics.Properties.Resources.CaptionTryContinue;
			this.chkEni.Text = global::Zalrilia.Diagnostics.Properties.Resources.CaptionEnvironment;
			this.chkLog.Text = global::Zalrilia.Diagnostics.Properties.Resources.CaptionLog;
			// The resource string is a format whose {0} becomes the entry assembly's module file
			// name.
			this.lNeedClose.Text = string.Format(System.Windows.Forms.Application.CurrentCulture,
				global::Zalrilia.Diagnostics.Properties.Resources.NeedCloseTitle, System.Reflection.Assembly.GetEntryAssembly().ManifestModule.Name);
		}

		/// <summary>
		/// Report sections are built once in CreateReport and reused by every preview and by
		/// sending; userText is rebuilt on each use.
		/// </summary>
		private string fingerText;
		private string appText;
		private string eniText;
		private string crashText;
		private string logText;
		private string userText;

		/// <summary>
		/// This must be set before the form loads, because CreateReport reads its type, message and
		/// stack trace during OnLoad.
		/// </summary>
		private Exception m_Exception;
		public Exception Exception
		{
			get
			{
				return m_Exception;
			}
			set
			{
				m_Exception = value;
			}
		}

		/// <summary>
		/// Stays null until the send button is clicked.
		/// </summary>
		private string m_ReportText;
		public string ReportText
		{
			get
			{
				return m_ReportText;
			}
		}

		/// <summary>
		/// Appended verbatim as the report's last section; a null value adds nothing.
		/// </summary>
		private string m_AppendText;
		public string AppendText
		{
			get
			{
				return m_AppendText;
			}
			set
			{
				m_AppendText = value;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The report is built before the form is first shown, so previewing and sending never
			// need to gather data again.
			CreateReport();
		}

		private static string GetMd5Code(Stream stream)
		{
			System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

			byte[] hash = md5.ComputeHash(stream); // 将输入字符作为Hash值返回
			// BitConverter gives dash-separated uppercase pairs, so the bytes 0A FF become "0A-FF"
			// and then "0AFF"; a full MD5 hash becomes 32 hex characters.
			string code = BitConverter.ToString(hash);
			code = code.Replace("-", "");
			return code;
		}

		private static string GetMd5Code(string fileName)
		{
			// FileMode.Open requires the file to exist; the stream is closed once hashing
			// finishes.
			using (FileStream stream = new FileStream(fileName, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
			{
				return GetMd5Code(stream);
			}
		}

		/// <summary>
		/// 创建错误报告！
		/// </summary>
		private void CreateReport()
		{
			Process process = Process.GetCurrentProcess();
			string moduleText = string.Empty;
			foreach (ProcessModule module in process.Modules)
			{
				// Each module adds one line of base address, entry point, size, path and file
				// version; {5} places the line break after a trailing space.
				moduleText += string.Format("[{0},{1},{2}] {3} [{4}] {5}",
					module.BaseAddress, module.EntryPointAddress, module.ModuleMemorySize, module.FileName, module.FileVersionInfo.FileVersion, Environment.NewLine);
			}

			appText = "Application:" + Environment.NewLine +
				Application.ProductName + " " + Application.ProductVersion + " " + GetMd5Code(Application.ExecutablePath) + Environment.NewLine +
				"CommandLine:" + Environment.CommandLine + Environment.NewLine + Environment.NewLine +
				"System.Environment:" + Environment.NewLine +
				"Platform:" + Environment.OSVersion.Platform + " " + Environment.OSVersion + " " + Environment.OSVersion.ServicePack + Environment.NewLine +
				"HasShutdownStarted:" + Environment.HasShutdownStarted + Environment.NewLine +
				"ProcessorCount:" + Environment.ProcessorCount + Environment.NewLine +
				"SystemDirectory:" + Environment.SystemDirectory + Environment.NewLine +
				"TickCount:" + Environment.TickCount + Environment.NewLine +
				"UserInteractive:" + Environment.UserInteractive + Environment.NewLine +
				"WorkingSet:" + Environment.WorkingSet + Environment.NewLine + Environment.NewLine;

			// Environment variables are listed in whatever order the dictionary returns them; the
			// empty {0} adds no prefix.
			eniText = "System.Environment.Extent:" + Environment.NewLine + "LogicalDrivesCount:" + Environment.GetLogicalDrives().Length + Environment.NewLine;
			foreach (System.Collections.DictionaryEntry de in Environment.GetEnvironmentVariables())
			{
				eniText += string.Format("{0}{1}:{2}{3}", string.Empty, de.Key, de.Value, Environment.NewLine);
			}
			eniText += Environment.NewLine;

			crashText =
				"Exception:" + Environment.NewLine +
				"Type:" + m_Exception.GetType() + Environment.NewLine +
				"Source:" + m_Exception.Source + Environment.NewLine +
				"Message:" + m_Exception.Message + Environment.NewLine + Environment.NewLine +
				"CallStack:" + Environment.NewLine + m_Exception.StackTrace + Environment.NewLine + Environment.NewLine +
				"Modules:" + Environment.NewLine + moduleText + Environment.NewLine + Environment.NewLine;

			logText = "Log:" + Environment.NewLine;
			// Reads the whole log file as it stands when the form loads; FileMode.Open requires it
			// to exist.
			using (FileStream stream = new FileStream(AddinConsole.FileLog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				using (StreamReader reader = new StreamReader(stream))
				{
					logText += reader.ReadToEnd() + Environment.NewLine + Environment.NewLine;
				}
			}

			// The signature covers only appText and crashText, so the user's text, the checkboxes
			// and AppendText do not change it.
			byte[] bs = System.Text.Encoding.Default.GetBytes(appText + crashText);
			using (MemoryStream ms = new MemoryStream(bs))
			{
				fingerText = "Crash Signature:" + GetMd5Code(ms) + Environment.NewLine + Environment.NewLine;
			}
		}

		private void BugReportForm_Shown(object sender, EventArgs e)
		{
			this.pictureBox3.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
			System.Media.SystemSounds.Hand.Play();
		}

		/// <summary>
		/// Previews exactly the text that sending would produce, but without storing it in
		/// ReportText.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			BugReportContentForm bc = new BugReportContentForm();
			// Rebuilt on each click, so edits made after an earlier preview are included.
			this.userText = "User Description:" + Environment.NewLine + this.txtOperation.Text + Environment.NewLine + Environment.NewLine;
			bc.Content = fingerText + appText + userText + crashText + (this.chkEni.Checked ? eniText : string.Empty) + (this.chkLog.Checked ? logText : string.Empty) + m_AppendText;
			bc.ShowDialog(this);
		}

		private void btnSendReport_Click(object sender, EventArgs e)
		{
			this.userText = "User Description:" + Environment.NewLine + this.txtOperation.Text + Environment.NewLine + Environment.NewLine;
			m_ReportText = fingerText + appText + userText + crashText + (this.chkEni.Checked ? eniText : string.Empty) + (this.chkLog.Checked ? logText : string.Empty) + m_AppendText;

			// The caller tells sending from "try continue" by this result: Cancel means send,
			// Retry means continue.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Enter triggers "try continue" and Escape triggers send, since those are the accept and
		/// cancel buttons. The control box is hidden, so these two buttons are the way to close the
		/// form. Both checkboxes start checked, and the description box accepts up to 888
		/// characters.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSendReport = new System.Windows.Forms.Button();
			this.btnTryAgain = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lNeedClose = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lReport = new System.Windows.Forms.Label();
			this.lLostDescription = new System.Windows.Forms.Label();
			this.lSendToUs = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lViewContent = new System.Windows.Forms.Label();
			this.lClickHere = new System.Windows.Forms.LinkLabel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.chkEni = new System.Windows.Forms.CheckBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.txtOperation = new System.Windows.Forms.TextBox();
			this.chkLog = new System.Windows.Forms.CheckBox();
			this.lOperate = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSendReport
			// 
			this.btnSendReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnSendReport.BackColor = System.Drawing.Color.FromArgb(215, 219, 251);
			this.btnSendReport.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnSendReport.Location = new System.Drawing.Point(406, 357);
			this.btnSendReport.Name = "btnSendReport";
			this.btnSendReport.Size = new System.Drawing.Size(101, 23);
			this.btnSendReport.TabIndex = 0;
			this.btnSendReport.Text = "&send report";
			this.btnSendReport.UseVisualStyleBackColor = false;
			this.btnSendReport.Click += new System.EventHandler(this.btnSendReport_Click);
			// 
			// btnTryAgain
			// 
			this.btnTryAgain.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnTryAgain.BackColor = System.Drawing.Color.FromArgb(215, 219, 251);
			this.btnTryAgain.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.btnTryAgain.Location = new System.Drawing.Point(299, 357);
			this.btnTryAgain.Name = "btnTryAgain";
			this.btnTryAgain.Size = new System.Drawing.Size(101, 23);
			this.btnTryAgain.TabIndex = 1;
			this.btnTryAgain.Text = "try &continue";
			this.btnTryAgain.UseVisualStyleBackColor = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Zalrilia.Diagnostics.Properties.Resources.bug;
			this.pictureBox1.Location = new System.Drawing.Point(12, 292);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// lNeedClose
			// 
			this.lNeedClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.lNeedClose.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lNeedClose.Location = new System.Drawing.Point(12, 0);
			this.lNeedClose.Name = "lNeedClose";
			this.lNeedClose.Size = new System.Drawing.Size(507, 55);
			this.lNeedClose.TabIndex = 3;
			this.lNeedClose.Text = "*.exe has encountered a problem and needs to close. We are sorry for the inconvenience.";
			this.lNeedClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::Zalrilia.Diagnostics.Properties.Resources.error;
			this.pictureBox2.Location = new System.Drawing.Point(12, 119);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 4;
			this.pictureBox2.TabStop = false;
			// 
			// lReport
			// 
			this.lReport.Location = new System.Drawing.Point(56, 118);
			this.lReport.Name = "lReport";
			this.lReport.Size = new System.Drawing.Size(440, 33);
			this.lReport.TabIndex = 5;
			this.lReport.Text = "We have created an error report that you can send to us.\r\nWe will treat this report as confidential and anonymous.";
			// 
			// lLostDescription
			// 
			this.lLostDescription.Location = new System.Drawing.Point(56, 62);
			this.lLostDescription.Name = "lLostDescription";
			this.lLostDescription.Size = new System.Drawing.Size(440, 26);
			this.lLostDescription.TabIndex = 6;
			this.lLostDescription.Text = "If you were in the middle of something ,the information you were working on might be lost.";
			// 
			// lSendToUs
			// 
			this.lSendToUs.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lSendToUs.Location = new System.Drawing.Point(56, 96);
			this.lSendToUs.Name = "lSendToUs";
			this.lSendToUs.Size = new System.Drawing.Size(440, 22);
			this.lSendToUs.TabIndex = 7;
			this.lSendToUs.Text = "Please tell zalrilia about this problem.";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Controls.Add(this.lNeedClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(519, 55);
			this.panel1.TabIndex = 8;
			// 
			// lViewContent
			// 
			this.lViewContent.AutoSize = true;
			this.lViewContent.Location = new System.Drawing.Point(56, 292);
			this.lViewContent.Name = "lViewContent";
			this.lViewContent.Size = new System.Drawing.Size(275, 12);
			this.lViewContent.TabIndex = 9;
			this.lViewContent.Text = "To see what data this error report contrains,";
			// 
			// lClickHere
			// 
			this.lClickHere.AutoSize = true;
			this.lClickHere.Location = new System.Drawing.Point(56, 309);
			this.lClickHere.Name = "lClickHere";
			this.lClickHere.Size = new System.Drawing.Size(71, 12);
			this.lClickHere.TabIndex = 10;
			this.lClickHere.TabStop = true;
			this.lClickHere.Text = "click here.";
			this.lClickHere.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(0, 55);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(519, 1);
			this.splitter1.TabIndex = 11;
			this.splitter1.TabStop = false;
			// 
			// chkEni
			// 
			this.chkEni.AutoSize = true;
			this.chkEni.Checked = true;
			this.chkEni.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEni.Location = new System.Drawing.Point(58, 155);
			this.chkEni.Name = "chkEni";
			this.chkEni.Size = new System.Drawing.Size(174, 16);
			this.chkEni.TabIndex = 12;
			this.chkEni.Text = "Environmental Information";
			this.chkEni.UseVisualStyleBackColor = true;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(12, 62);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(32, 32);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 15;
			this.pictureBox3.TabStop = false;
			// 
			// txtOperation
			// 
			this.txtOperation.Location = new System.Drawing.Point(58, 205);
			this.txtOperation.MaxLength = 888;
			this.txtOperation.Multiline = true;
			this.txtOperation.Name = "txtOperation";
			this.txtOperation.Size = new System.Drawing.Size(438, 72);
			this.txtOperation.TabIndex = 16;
			// 
			// chkLog
			// 
			this.chkLog.AutoSize = true;
			this.chkLog.Checked = true;
			this.chkLog.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLog.Location = new System.Drawing.Point(289, 155);
			this.chkLog.Name = "chkLog";
			this.chkLog.Size = new System.Drawing.Size(42, 16);
			this.chkLog.TabIndex = 17;
			this.chkLog.Text = "Log";
			this.chkLog.UseVisualStyleBackColor = true;
			// 
			// lOperate
			// 
			this.lOperate.Location = new System.Drawing.Point(56, 174);
			this.lOperate.Name = "lOperate";
			this.lOperate.Size = new System.Drawing.Size(440, 28);
			this.lOperate.TabIndex = 18;
			this.lOperate.Text = "Describe the operation when an error occurs.";
			this.lOperate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// BugReportForm
			// 
			this.AcceptButton = this.btnTryAgain;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnSendReport;
			this.ClientSize = new System.Drawing.Size(519, 392);
			this.ControlBox = false;
			this.Controls.Add(this.lOperate);
			this.Controls.Add(this.chkLog);
			this.Controls.Add(this.txtOperation);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.chkEni);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.lClickHere);
			this.Controls.Add(this.lViewContent);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lSendToUs);
			this.Controls.Add(this.lLostDescription);
			this.Controls.Add(this.lReport);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnTryAgain);
			this.Controls.Add(this.btnSendReport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "BugReportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "*.exe";
			this.Shown += new System.EventHandler(this.BugReportForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
