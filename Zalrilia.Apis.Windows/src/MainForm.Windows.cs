/*
 * Event handlers for the main MDI window. They drive the tabbed child windows, F-key shortcuts,
 * layout modes saved in ApplicationOptions.Default, a configured start-page layout, the external
 * trade program, the multi-cycle and multi-stock views, the tray minimise with a rolling strip,
 * the news lane, screen capture and printing, and shutdown. Most toolbar handlers act on whatever
 * ActiveMdiChild is, through an interface cast. The printImage field carries the captured bitmap
 * from miPrintPreview into document_PrintPage for the length of one preview.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Drawing.Animation;
using DevExpress.XtraBars;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTabbedMdi;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.MultinomialCycView;
using Zalrilia.Apis.Printing;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.QuoteRelevance;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.RollingQuote;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.Users;
using Zalrilia.Diagnostics;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Cursor = System.Windows.Forms.Cursor;
using DialogResult = System.Windows.Forms.DialogResult;
using FormClosedEventArgs = System.Windows.Forms.FormClosedEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using CloseReason = System.Windows.Forms.CloseReason;
using FormClosingEventArgs = System.Windows.Forms.FormClosingEventArgs;
using Bitmap = System.Drawing.Bitmap;
using Color = System.Drawing.Color;
using Cursors = System.Windows.Forms.Cursors;
using Graphics = System.Drawing.Graphics;
using Point = System.Drawing.Point;

namespace Zalrilia.Apis.Windows
{
	/// <summary>
	/// 主窗口
	/// </summary>
	public partial class MainForm : Form
	{
		#region 公用函数

		private void xtraTabbedMdiManager1_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Only a right click on a tab header shows the context menu; a right click on
				// empty tab-strip space does nothing.
				BaseTabHitInfo hitInfo = xtraTabbedMdiManager1.CalcHitInfo(e.Location);
				if (hitInfo.HitTest == XtraTabHitTest.PageHeader)
				{
					contextMenuStrip1.Show(Cursor.Position);
				}
			}
		}

		private void miCurrClose_Click(object sender, EventArgs e)
		{
			// The last remaining tab is never closed from this menu.
			if (xtraTabbedMdiManager1.Pages.Count > 1)
				ActiveMdiChild.Close();
		}

		private void miCloseRest_Click(object sender, EventArgs e)
		{
			if (xtraTabbedMdiManager1.Pages.Count > 1)
			{
				var currentFrom = xtraTabbedMdiManager1.SelectedPage;

				// Pages to close are gathered into a separate collection first, so Pages itself is
				// not walked while children close.
				var list = xtraTabbedMdiManager1.Pages;
				var deleteList = new XtraMdiTabPageCollection();

				for (var i = 0; i < list.Count; i++)
				{
					if (list[i] != currentFrom)
						deleteList.Add(list[i]);
				}
				foreach (XtraMdiTabPage page in deleteList)
				{
					page.MdiChild.Close();
				}
			}
		}

		private void MainForm_KeyUp(object sender, KeyEventArgs e)
		{
			// Any key released with Ctrl held is ignored, so Ctrl+F3 and similar combinations fall
			// through to other handlers.
			if (e.Control) return;
			QuoteGoods goods;
			switch (e.KeyCode)
			{
				case Keys.F3: //上证指数
					// Goods are looked up by category code and goods code; a lookup that returns
					// null opens nothing.
					goods = QuoteCategoryManager.FindGoods("17", "000001");
					if (goods != null)
						QuoteGoodsManager.Open(goods);
					break;
				case Keys.F4: // 深成指数
					goods = QuoteCategoryManager.FindGoods("18", "399001");
					if (goods != null)
						QuoteGoodsManager.Open(goods);
					break;
				case Keys.F6: // 行情报价
					ShowMdi(QuoteListManager.OpenQuoteList());
					break;
				case Keys.F7: // 香港恒生指数
					goods = QuoteCategoryManager.FindGoods("81", "HSI");
					if (goods != null)
						QuoteGoodsManager.Open(goods);
					break;
			}
		}

		/// <summary>
		/// 布局MDI从窗口，全部层叠
		/// </summary>
		private void miCarry_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Clearing MdiParent takes the children out of the tab manager so LayoutMdi can
			// arrange them as free windows; the chosen mode number is saved in the options.
			xtraTabbedMdiManager1.MdiParent = null;
			LayoutMdi(MdiLayout.Cascade);
			ApplicationOptions.Default.MdiLayoutMode = 0;
		}

		/// <summary>
		/// 布局MDI从窗口，垂直铺放，这里会改变xtraTabbedMdiManager1 组件的显示模式
		/// </summary>

		private void barCheckItem18_ItemClick(object sender, ItemClickEventArgs e)
		{
			xtraTabbedMdiManager1.MdiParent = null;
			LayoutMdi(MdiLayout.TileHorizontal);
			ApplicationOptions.Default.MdiLayoutMode = 1;
		}

		private void barCheckItem19_ItemClick(object sender, ItemClickEventArgs e)
		{
			xtraTabbedMdiManager1.MdiParent = null;
			LayoutMdi(MdiLayout.TileVertical);
			ApplicationOptions.Default.MdiLayoutMode = 2;
		}

		private void barCheckItem20_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Giving the manager this form as MdiParent again returns the children to tabbed
			// display; no LayoutMdi call is needed.
			xtraTabbedMdiManager1.MdiParent = this;
			ApplicationOptions.Default.MdiLayoutMode = 4;
		}

		/// <summary>
		/// Returns the tm-th form, counting from zero, in BaseForm.listForms whose Name equals
		/// FromName, or null. For example, with three open forms named QuoteListForm and tm = 1,
		/// the second one is returned.
		/// </summary>
		private Form IsExistFrom(string FromName, int tm)
		{
			Form f = null;
			int index = 0;
			foreach (var form in BaseForm.listForms)
			{
				//防止在配置文件中会有相同名称的窗体
				if (form.Name.Equals(FromName))
				{
					if (index == tm)
					{
						f = form;
						break;
					}
					else
						index++;
				}
			}
			return f;
		}

		private void barckUserCustom_ItemClick(object sender, ItemClickEventArgs e)
		{

			// With an empty FunctionList nothing changes, not even the layout mode or the check
			// mark.
			if (SystemFirstPageExtendConfig.FunctionList.Count > 0)
			{
				this.PerformLayout();
				xtraTabbedMdiManager1.MdiParent = null;
				LayoutMdi(MdiLayout.Cascade);
				ApplicationOptions.Default.MdiLayoutMode = 6;
				Form openform = null;
				//当打开的窗体为行情报价时，如果已经打开行情报价则不再打开两个
				Form orgiForm = null;
				//当打开的窗体为分时、日K等图时，如果已经打开则不再打开两个
				QuoteGoods goods;

				// One counter per form type, so the n-th configured entry of a type is matched
				// with the n-th open form of that name. Two QuoteListFrom entries and one open
				// quote list reuse that list for the first entry and open a new one for the
				// second.
				int quoteQuote = 0;
				int multiCycView = 0;
				int quoteView = 0;
				int multinoStockView = 0;

				CycleType cycleType = CycleType.Minute;
				IQuoteViewOperate quoteViewOperate;

				foreach (FirstPageFrom formInfo in SystemFirstPageExtendConfig.FunctionList)
				{
					switch (formInfo.FunName)
					{
						case FunctionName.QuoteListFrom:
							openform = null;
							orgiForm = IsExistFrom("QuoteListForm", quoteQuote);

							// An existing form is only moved and resized to the configured bounds;
							// it is not reopened.
							if (orgiForm != null)
							{
								orgiForm.Location = formInfo.Location;
								orgiForm.Width = formInfo.Width;
								orgiForm.Height = formInfo.Height;
							}
							else
							{
								openform = QuoteListManager.OpenQuoteList();
							}
							quoteQuote++;
							break;
						case FunctionName.MutilNoCycView:
							openform = null;
							orgiForm = IsExistFrom("MultinoCycViewForm", multiCycView);
							if (orgiForm != null)
							{
								orgiForm.Location = formInfo.Location;
								orgiForm.Width = formInfo.Width;
								orgiForm.Height = formInfo.Height;
							}
							else
							{
								openform = OpenMultinoCycViewForm();
							}
							multiCycView++;
							break;
						case FunctionName.QuoteView:
							openform = null;
							// Only KLine and Day change cycleType. Any other DefaultCycle opens
							// with Minute, whatever the previous QuoteView entry had.
							cycleType = CycleType.Minute;
							switch (formInfo.DefaultCycle)
							{
								case CycleType.KLine:
									cycleType = CycleType.KLine;
									break;
								case CycleType.Day:
									cycleType = CycleType.Day;
									break;
							}
							orgiForm = IsExistFrom("QuoteViewForm", quoteView);
							if (orgiForm != null)
							{
								orgiForm.Location = formInfo.Location;
								orgiForm.Width = formInfo.Width;
								orgiForm.Height = formInfo.Height;
								// Forms that do not implement IQuoteViewOperate keep their current
								// cycle.
								quoteViewOperate = orgiForm as IQuoteViewOperate;
								if (quoteViewOperate != null)
									quoteViewOperate.ChangeCyc(cycleType);
							}
							else
							{
								goods = QuoteGoodsManager.MainGoods;
								// New quote views open on QuoteGoodsManager.MainGoods, with
								// OnlyViewMode taken from the start-page configuration.
								openform = QuoteViewManager.Open(goods, cycleType, null, -1, SystemFirstPageExtendConfig.OnlyViewMode);
							}
							quoteView++;
							break;
						case FunctionName.MultinoStockView:
							openform = null;
							orgiForm = IsExistFrom("MultinoStockViewForm", multinoStockView);
							if (orgiForm != null)
							{
								orgiForm.Location = formInfo.Location;
								orgiForm.Width = formInfo.Width;
								orgiForm.Height = formInfo.Height;
							}
							else
							{
								openform = OpenMulitionStockFrom();
							}
							multinoStockView++;
							break;
					}
					// A newly opened form is shown first and only then sized. Configured bounds
					// are applied to it only when ShowModel is Custom, whereas reused forms are
					// always moved.
					if (openform != null)
					{
						ShowMdi(openform);
						if (SystemFirstPageExtendConfig.ShowModel == FromShowModel.Custom)
						{
							openform.Height = formInfo.Height;
							openform.Width = formInfo.Width;
							openform.Location = formInfo.Location;
						}
					}
				}
				barckUserCustom.Checked = true;
				this.ResumeLayout();
			}
		}

		/// <summary>
		/// A股交易委托
		/// </summary>
		private void barButtonItem25_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenWebSit(WebSiteType.AStockDelegate);
		}

		/// <summary>
		/// 港股交易委托
		/// </summary>
		private void barButtonItem28_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenWebSit(WebSiteType.HKStockDelegate);
		}

		/// <summary>
		/// 港股财经日历
		/// </summary>
		private void barButtonItem26_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowMdi(InfoManager.OpenEconomyIndex(WebSiteType.HKCalendar));
		}

		/// <summary>
		/// 欧美财经日历
		/// </summary>
		private void barButtonItem27_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowMdi(InfoManager.OpenEconomyIndex(WebSiteType.EOCCalendar));
		}

		private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.Handled) return;
			switch ((Keys)e.KeyChar)
			{
				case Keys.Escape:
					if (this.MdiChildren != null && this.MdiChildren.Length > 1)
						ActiveMdiChild.Close();
					break;
				case Keys.Tab:
					break;
				case Keys.Insert:
					break;
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// The exit prompt appears only for a user close; any other close reason goes
				// straight to saving and shutdown.
				DialogResult r = MessageDialog.Show(this, "确定退出系统吗?", "退出询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (r == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}
			// User data is saved before the quote feed, link repair and connections are stopped.
			AddGoodsToViewManager.SaveAddGoodsListToDisk();

			UserManager.SaveUserConfig();

			// The news lane is stopped and disposed only while its animation runs.
			if (quoteNewsLane1.AnimalEnabled)
			{
				quoteNewsLane1.AnimalStop();
				quoteNewsLane1.Dispose();
			}
			QuoteGoodsManager.StopQuote();
			TcpLink.StopLinkRepair();
			LinkerManager.CloseAllLinker();
			QuoteChartManager.Dispose();
		}

		/// <summary>
		/// 启动交易程序
		/// </summary>
		private void miDelegateStart_ItemClick(object sender, ItemClickEventArgs e)
		{
			string file = ApplicationParamater.NominalInfo.TradeSystemPath;
			if (File.Exists(file))
			{
				// The working directory is set to the program's own folder, so relative paths
				// inside the trade program resolve there and not in this application's folder.
				file = Path.GetFullPath(file);
				string sWorkingDir = Path.GetDirectoryName(file);
				ProcessStartInfo psi = new ProcessStartInfo(file);
				psi.WorkingDirectory = sWorkingDir;
				try
				{
					// The trade pipe is started before the process is launched. A failure in
					// either is written to the file log and not shown to the user.
					TradePipeManager.Start();
					Process.Start(psi);
				}
				catch (Exception ex)
				{
					AddinConsole.FileLog.Write(ex);
				}
			}
			else
			{
				MessageDialog.Show(this, ApplicationParamater.NominalInfo.TradeName + " 可能被卸载或移除,无法打开.", "文件未找到");
			}
		}

		/// <summary>
		/// 多周期图
		/// </summary>
		private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Goods, rows and row index start from the global main goods, index -1, and are
			// replaced by the active quote list's selection when that child is a quote list.
			QuoteGoods goods = QuoteGoodsManager.MainGoods;
			DataRow[] rows = null;
			int gooids = -1;
			//判断行情是否是从行情表格直接选中一支行情进来的，如果是则不再初始化当前行的索引和Rows；
			if (ActiveMdiChild is IQuoteListOperate)
			{
				IQuoteListOperate gi = ActiveMdiChild as IQuoteListOperate;
				goods = gi.MainGoods;
				rows = gi.GoodsRow;
				gooids = gi.GoodsIndex;
			}
			if (goods == null)
			{
				// With no goods and no rows, cached rows are used: the first row's first two
				// columns are passed to FindGoods, and index 0 is taken.
				if (rows == null || rows.Length == 0)
				{
					rows = GetQuoteGoodsDataRowByCaches();
					if (rows != null)
					{
						if (rows.Length > 0)
							goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(),
							rows[0].ItemArray[1].ToString());
						gooids = 0;
					}
				}
			}
			else
			{
				if (rows == null || rows.Length == 0)
				{
					// With goods but no rows, the goods' exchange rows are fetched and scanned for
					// the row whose Exchange and SecCode match. The index stays -1 if none
					// matches.
					rows = QuoteCategoryManager.SelectGoodsExchangeRow(goods);
					for (int i = 0; i < rows.Length; i++)
					{
						DataRow row = rows[i];
						if (row["Exchange"].ToString() == goods.ExchangeCode &&
							row["SecCode"].ToString() == goods.GoodsCode)
						{
							gooids = i;
							break;
						}
					}
				}
			}
			// Without any rows the multi-cycle view is not opened.
			if (rows == null)
				return;
			QuoteGoodsEventArgs e1 = new QuoteGoodsEventArgs(goods, rows, gooids);
			ShowMdi(CycViewManager.OpenMultionCycView(e1));
		}

		/// <summary>
		/// 多股同列
		/// </summary>
		private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
		{
			QuoteGoods goods = QuoteGoodsManager.MainGoods;
			DataRow[] rows = null;
			int gooids = -1;
			//判断行情是否是从行情表格直接选中一支行情进来的，如果是则不再初始化当前行的索引和Rows；
			if (ActiveMdiChild is IQuoteListOperate)
			{
				IQuoteListOperate gi = ActiveMdiChild as IQuoteListOperate;
				goods = gi.MainGoods;
				rows = gi.GoodsRow;
				gooids = gi.GoodsIndex;
			}
			if (goods == null)
			{
				if (rows == null || rows.Length == 0)
				{
					rows = GetQuoteGoodsDataRowByCaches();
					if (rows != null)
					{
						if (rows.Length > 0)
							goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(),
							rows[0].ItemArray[1].ToString());
						gooids = 0;
					}
				}
			}
			else
			{
				if (rows == null || rows.Length == 0)
				{
					// Same lookup as the multi-cycle button, except that sorted rows are used and
					// the view opens on the K-line cycle.
					rows = QuoteCategoryManager.SelectGoodsSortRow(goods);
					for (int i = 0; i < rows.Length; i++)
					{
						DataRow row = rows[i];
						if (row["Exchange"].ToString() == goods.ExchangeCode &&
							row["SecCode"].ToString() == goods.GoodsCode)
						{
							gooids = i;
							break;
						}
					}
				}
			}
			QuoteGoodsEventArgs e1 = new QuoteGoodsEventArgs(goods, rows, gooids);
			ShowMdi(CycViewManager.OpenMultionStockView(e1, CycleType.KLine));
		}

		/// <summary>
		/// 设置行情驻场程序打开时使用子窗口还是新窗口
		/// </summary>
		private void miNewWindowsOpen_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The option is read from the check state after the click, so checked means new
			// top-level windows and unchecked means MDI children.
			if (miNewWindowsOpen.Checked)
			{
				ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.NewForm;
			}
			else
			{
				ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.SubForm;
			}
		}

		private void MainForm_LocationChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 最小化: the window goes to the tray and the rolling strip stands in for it until ResumeMainForm.
		/// </summary>
		private void MainForm_Resize(object sender, EventArgs e)
		{
			// With the tray icon shown the window is in the tray, or on its way back (ResumeMainForm).
			if (WindowState != FormWindowState.Minimized || notifyIcon1.Visible) return;
			// The handler is removed before it is added so repeated minimising never attaches it
			// twice.
			this.Hide();
			notifyIcon1.Visible = true;
			RollingManager.MainUse.FormClosed -= RollingManagerMainUse_FormClosed;
			RollingManager.MainUse.FormClosed += RollingManagerMainUse_FormClosed;
			RollingManager.MainUse.Show();
		}

		/// <summary>
		/// 还原
		/// </summary>
		private void RollingManagerMainUse_FormClosed(object sender, FormClosedEventArgs e)
		{
			ResumeMainForm();
		}

		private void ResumeMainForm()
		{
			// The handler is detached before the strip is closed, so that closing it here does not
			// raise FormClosed into this method again.
			RollingManager.MainUse.FormClosed -= RollingManagerMainUse_FormClosed;
			if (!RollingManager.MainUse.IsDisposed)
				RollingManager.MainUse.Close();
			WindowState = FormWindowState.Maximized;
			this.Show();
			this.Activate();
			notifyIcon1.Visible = false;
		}

		private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ResumeMainForm();
		}

		private void miResumeMainForm_Click(object sender, EventArgs e)
		{
			ResumeMainForm();
		}

		private void miNewsBar_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			barNewsRect.Visible = miNewsBar.Checked;
			quoteNewsLane1.Visible = miNewsBar.Checked;
		}

		private void barMutliStock_ItemClick(object sender, ItemClickEventArgs e)
		{
			int gooids = -1;
			IQuoteViewOperate qvo = ActiveMdiChild as IQuoteViewOperate;
			// The row index is the position of the active view's goods within its sorted rows,
			// matched on exchange and code. The view opens on the active view's current cycle.
			DataRow[] rows = QuoteCategoryManager.SelectGoodsSortRow(qvo.MainGoods);
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow row = rows[i];
				if (row["Exchange"].ToString() == qvo.MainGoods.ExchangeCode && row["SecCode"].ToString() == qvo.MainGoods.GoodsCode)
				{
					gooids = i;
					break;
				}
			}
			QuoteGoodsEventArgs e1 = new QuoteGoodsEventArgs(qvo.MainGoods, rows, gooids);
			ShowMdi(CycViewManager.OpenMultionStockView(e1, qvo.CurrCycleType));
			// After opening, the toolbar check mark is set to match the stored view count.
			switch (ApplicationOptions.Default.QuoteView.ViewCount)
			{
				case ViewCount.Four:
					barFourStock.Checked = true;
					break;
				case ViewCount.Six:
					barSixStock.Checked = true;
					break;
				case ViewCount.Nine:
					barNineStock.Checked = true;
					break;
			}
		}

		private void barFourStock_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The three count buttons act as a radio group: a checked click stores the count,
			// unchecks the other two and refreshes the active multi-view. A click that unchecks a
			// button changes nothing.
			if (barFourStock.Checked)
			{
				ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Four;
				barNineStock.Checked = false;
				barSixStock.Checked = false;
				IMulitViewOperate mv = ActiveMdiChild as IMulitViewOperate;
				if (mv != null)
					mv.UpdateViewCount();
			}
		}

		private void barSixStock_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (barSixStock.Checked)
			{
				ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Six;
				barFourStock.Checked = false;
				barNineStock.Checked = false;
				IMulitViewOperate mv = ActiveMdiChild as IMulitViewOperate;
				if (mv != null)
					mv.UpdateViewCount();
			}
		}

		private void barNineStock_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (barNineStock.Checked)
			{
				ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Nine;
				barFourStock.Checked = false;
				barSixStock.Checked = false;
				IMulitViewOperate mv = ActiveMdiChild as IMulitViewOperate;
				if (mv != null)
					mv.UpdateViewCount();
			}
		}

		private void barPreviousPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			IMulitViewOperate mv = ActiveMdiChild as IMulitViewOperate;
			mv.MovePrevPage();
		}

		private void barNextPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			IMulitViewOperate mv = ActiveMdiChild as IMulitViewOperate;
			mv.MoveNextPage();
		}

		/// <summary>
		///从合约列表中打开分时图
		/// </summary>
		private void barMultiStockMinuteTik_ItemClick(object sender, ItemClickEventArgs e)
		{
			IMulitViewOperate mi = ActiveMdiChild as IMulitViewOperate;
			QuoteGoods goods = mi.MainGoods;
			if (goods != null)
				ShowMdi(QuoteViewManager.Open(goods, CycleType.Time, null, -1));
		}

		/// <summary>
		/// 从合约列表中打开日线图
		/// </summary>
		private void barMutiStockKLine_ItemClick(object sender, ItemClickEventArgs e)
		{
			IMulitViewOperate mi = ActiveMdiChild as IMulitViewOperate;
			QuoteGoods goods = mi.MainGoods;
			if (goods != null)
				ShowMdi(QuoteViewManager.Open(goods, CycleType.Day, null, -1));
		}

		/// <summary>
		/// 合约列表切换图形
		/// </summary>
		private void MutiStockChangeCyc_ItemClick(object sender, ItemClickEventArgs e)
		{
			IMulitViewOperate mi = ActiveMdiChild as IMulitViewOperate;
			// Each cycle menu item carries its CycleType in Tag; items without a Tag are ignored.
			if (mi != null && e.Item.Tag != null)
				mi.ChangeCyc((CycleType)e.Item.Tag);
		}

		/// <summary>
		/// 显示或隐藏新闻条
		/// </summary>
		private void barNewsRolling_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			barNewsRect.Visible = barNewsRolling.Checked;
			quoteNewsLane1.Visible = barNewsRolling.Checked;
			ApplicationOptions.Default.NewsBarVisible = barNewsRolling.Checked;
			if (barNewsRolling.Checked)
			{
				ISupportXtraAnimation anima = barNewsRect as ISupportXtraAnimation;
				Control container = anima.OwnerControl.Parent;
				// The lane is laid over the news bar's container, 2 pixels lower and 4 pixels
				// shorter than the bar control, so it sits 2 pixels inside top and bottom.
				quoteNewsLane1.Location = new Point(container.Location.X, container.Location.Y + 2);
				quoteNewsLane1.Height = anima.OwnerControl.Height - 4;
				quoteNewsLane1.Width = anima.OwnerControl.Width;
				// Scrolling starts only when the lane already holds news; NewsManager is told to
				// manage the lane either way.
				if (quoteNewsLane1.News != null && quoteNewsLane1.News.Count > 0)
					quoteNewsLane1.AnimalStart();
				NewsManager.Manage(quoteNewsLane1);
			}
			else
			{
				barNewsRect.Visible = false;
				quoteNewsLane1.Visible = false;
				NewsManager.Unmanage(quoteNewsLane1);
			}
		}

		private void btnConditSelecedHK_ItemClick(object sender, ItemClickEventArgs e)
		{
			ConditionSelecedStockFrom f = DataOperateManager.OpenConditSelecedStock();
			ShowMdi(f);
		}

		private void btnQueryCCBC_ItemClick(object sender, ItemClickEventArgs e)
		{
			QueryCBBCFrom f = DataOperateManager.OpenQueryCBBC();
			ShowMdi(f);
		}

		private void btnQueryDerivatives_ItemClick(object sender, ItemClickEventArgs e)
		{
			QueryDerivativesStockFrom f = DataOperateManager.OpenQueryDerivativesStock();
			ShowMdi(f);
		}

		private void chkBlack2White_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			// This flag is read by SaveActiveMdiChildImage to invert captured images.
			ControlParamater.Black2White = chkBlack2White.Checked;
		}

		private void miPrint2File_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild != null)
			{
				// The file name is the window title plus ServerTimeNow.ToBinary(), so two captures
				// taken at different server times get different names on the desktop.
				string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), ActiveMdiChild.Text + ApplicationParamater.ServerTimeNow.ToBinary() + ".bmp");
				SaveActiveMdiChildImage(dir);
				MessageDialog.Show(this, "打印完毕,已将文件放置在桌面上");
			}
		}

		private void SaveActiveMdiChildImage(string bmpFile)
		{
			Rectangle rect = ActiveMdiChild.Bounds;
			Bitmap image = new Bitmap(rect.Width, rect.Height);
			Graphics g = Graphics.FromImage(image);
			// Bounds are relative to the MDI client area, so the top-left corner is converted to
			// screen coordinates before copying the screen.
			Point p = ActiveMdiChild.Parent.PointToScreen(rect.Location);

			g.CopyFromScreen(p, new Point(0, 0), rect.Size);

			// Inversion replaces every channel with 255 minus its value, so (0, 0, 0) becomes
			// (255, 255, 255), and (30, 200, 255) becomes (225, 55, 0). The result is fully
			// opaque.
			if (ControlParamater.Black2White)
			{
				for (int i = 0; i < rect.Width; i++)
				{
					for (int j = 0; j < rect.Height; j++)
					{
						Color c = image.GetPixel(i, j);
						int r = 255 - c.R;
						int g_ = 255 - c.G;
						int b = 255 - c.B;

						image.SetPixel(i, j, Color.FromArgb(r, g_, b));
					}
				}
			}
			image.Save(bmpFile);
			g.Dispose();
			image.Dispose();
		}

		private void barButtonItem80_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!barPrint.Visible)
			{
				// A hidden print bar is undocked if needed and shown floating at a fixed position
				// and size; a visible bar is left alone.
				if (barPrint.DockStyle != BarDockStyle.None)
					barPrint.DockStyle = BarDockStyle.None;
				barPrint.FloatLocation = new Point(733, 0);
				barPrint.FloatSize = new Size(234, 22);
				barPrint.Visible = true;
			}
		}

		private void miPrintPreview_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild != null)
			{
				// The capture goes to the temp folder with a "~" prefix and is deleted after the
				// preview closes.
				string imageFile = Path.Combine(Path.GetTempPath(), "~" + ActiveMdiChild.Text + ApplicationParamater.ServerTimeNow.ToBinary() + ".bmp");
				SaveActiveMdiChildImage(imageFile);
				// printImage is the field that document_PrintPage draws from; it is set before the
				// preview and cleared afterwards.
				printImage = Image.FromFile(imageFile);
				System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
				doc.DocumentName = imageFile;
				// PaperSize dimensions are in hundredths of an inch, given here in portrait order;
				// Landscape then turns the page.
				doc.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("LockA4", 827, 1169);
				doc.DefaultPageSettings.Landscape = true;
				doc.PrintPage += document_PrintPage;
				try
				{
					PrintManager.Preview(doc);
				}
				catch (Exception ex)
				{
					MessageDialog.Show(this, ex.Message);
				}
				// The image is disposed before File.Delete because an image loaded with
				// Image.FromFile keeps its file locked until disposed.
				printImage.Dispose();
				printImage = null;
				File.Delete(imageFile);
			}
		}

		private void document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if (printImage != null)
			{
				RectangleF rect = e.PageSettings.PrintableArea;
				// In landscape the printable area's height and width are passed in swapped order,
				// so the image is stretched to fill the turned page.
				if (e.PageSettings.Landscape)
					e.Graphics.DrawImage(printImage, rect.X, rect.Y, rect.Height, rect.Width);
				else
					e.Graphics.DrawImage(printImage, rect.X, rect.Y, rect.Width, rect.Height);
			}
		}

		//打开港股行情信息提取
		private void barHKStockDataDistll_ItemClick(object sender, ItemClickEventArgs e)
		{
			QuoteDataDistillFrom f = DataOperateManager.OpenHKStockDataDistill();
			ShowMdi(f);
		}
		#endregion
	}
}
