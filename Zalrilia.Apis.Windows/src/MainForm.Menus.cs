/*
 * Builds the main form's quote menus from the cached market tables, filtered by the user's group
 * and quote permission strings, and turns each market row into a filter expression for a quote
 * list. It also applies module permissions to the bar items and follows cache-loading progress in
 * the status bar, running InitModule only once the cache reports Finished. It switches toolbars to
 * match the kind of active MDI child and passes menu clicks to that child or to web pages.
 * CacheManager.Caches, PremissionHelper and ApplicationOptions.Default are the shared state that
 * all of these methods read or write.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Information;
using Zalrilia.Diagnostics;
using Zalrilia.Apis.StaticBar;
using DevExpress.XtraBars;
using Zalrilia.Apis.Cache;

namespace Zalrilia.Apis.Windows
{
	public partial class MainForm
	{
        #region 初始化，事件方法等等

        /// <summary>
        /// Fills the CategoryMenuManager lists from MarketCollect rows whose vercode matches the
        /// user group and whose isvalid is '1'. For each such row, the first valid MarketDetail row
        /// with the same modecode becomes a top-level entry. Only lstCategoryMenuData is cleared
        /// here, so lstDefultMenuData keeps its earlier entries and gains new ones on each call.
        /// </summary>
        private void InitQuoteCategoryMenu()
        {
           
            if (CacheManager.Caches[CacheType.MarketCollect] != null)
            {
                CategoryMenuManager.dtMarketDetail = CacheManager.Caches[CacheType.MarketDetail];
                CategoryMenuManager.lstCategoryMenuData.Clear();
                DataRow[] drChildRows = ((DataTable)CacheManager.Caches[CacheType.MarketCollect]).Select("vercode='" + PremissionHelper.UserGroupCode + " ' And isvalid='1'");
                // Runs after the list has been cleared, so a missing detail table leaves the
                // category list empty.
                if (!CacheManager.Caches.ContainsKey(CacheType.MarketDetail))
                {
                    return;
                }
                foreach (DataRow dr in drChildRows)
                {
                    DataRow[] drMarketDetail = ((DataTable)CacheManager.Caches[CacheType.MarketDetail]).Select("modecode='" + dr["modecode"] + "' and isvalid='1'");
                    if (drMarketDetail.Length > 0)
                    {
                        //决定显示的菜单
                        CategoryMenuData categoryMenuData = new CategoryMenuData();
                        // If several detail rows share the modecode, only the first one returned
                        // by Select is used.
                        categoryMenuData.strModeCode = drMarketDetail[0]["modecode"].ToString();
                        categoryMenuData.strModeName = drMarketDetail[0]["modename"].ToString();
                        categoryMenuData.strSortFiler = ComboFilter(drMarketDetail[0]["exchange"].ToString(),
                            drMarketDetail[0]["sort"].ToString(), drMarketDetail[0]["indexcode"].ToString(), drMarketDetail[0]["sort2"].ToString());
                        CategoryMenuManager.lstCategoryMenuData.Add(categoryMenuData);
                        CategoryMenuManager.lstDefultMenuData.Add(categoryMenuData);

                        //子菜单
                        if (categoryMenuData.strModeCode.Length <= 3)
                        {
                            DataRow[] drMarketExtendDetail = ((DataTable)CacheManager.Caches[CacheType.MarketDetail]).Select("modecode like '" + dr["modecode"] + "%' and modecode <> '" + dr["modecode"] + "' and isvalid='1'");
                            if (drMarketExtendDetail.Length > 0)
                            {

                                // The sub-menu collection is assigned only when at least one child
                                // row exists; otherwise this method leaves it unset.
                                categoryMenuData.lstSubCateMenuData = new System.Collections.ObjectModel.Collection<CategoryMenuData>();
                                foreach (DataRow drMd in drMarketExtendDetail)
                                {
                                    CategoryMenuData dataChild = new CategoryMenuData();
                                    dataChild.strModeCode = drMd["modecode"].ToString();
                                    dataChild.strModeName = drMd["modename"].ToString();
                                    dataChild.strSortFiler = ComboFilter(drMd["exchange"].ToString(),
                                        drMd["sort"].ToString(), drMd["indexcode"].ToString(), drMd["sort2"].ToString());
                                    categoryMenuData.lstSubCateMenuData.Add(dataChild);
                                }
                            }
                        }
                    }
                }
            }

        }

		/// <summary>
		/// 增加行情菜单栏
		/// </summary>
		private void InitQuoteMenu(string moduleCode,BarSubItem menuItem)
		{
			// Adds nothing when the user has no quote permission string at all.
			string strquotePermission = PremissionHelper.QuotePremission;
			if (string.IsNullOrEmpty(strquotePermission))
			{
				return;
			}

            if (CacheManager.Caches.ContainsKey(CacheType.MarketDetail) && CacheManager.Caches[CacheType.MarketDetail] != null)
			{
                // Rows come back sorted ascending by modecode, so the buttons appear in code
                // order. The row for moduleCode itself is excluded.
                DataRow[] drChildRows = ((DataTable)CacheManager.Caches[CacheType.MarketDetail]).Select("modecode like '" + moduleCode + "%' And modecode <> '" + moduleCode + "'  And isvalid='1'", "modecode ASC");
				if (drChildRows.Length > 0)
				{
					string strExchange = "";
					string strSort = "";
					foreach (DataRow dr in drChildRows)
					{
						strExchange = dr["exchange"].ToString();
						strSort = dr["sort"].ToString();
						string[] strExchangeArr = strExchange.Split(',');
                        string[] strSortArr = strSort.Split(',');
						bool hasAuthent = false;
                        
                        // Every exchange and sort pair in the row forms a key "E_S_", and one
                        // substring hit in the permission string is enough. For example, exchange
                        // "A,B" with sort "1" checks "A_1_" and then "B_1_". With an empty
                        // exchange, Split yields one empty element, so the key becomes "_1_" and
                        // matches any entry ending in that sort.
                        for (int i = 0; i < strExchangeArr.Length; i++)
                        {
                            string strE = "";
                            if (i < strExchangeArr.Length)
                                strE = strExchangeArr[i];
                            for (int j = 0; j < strSortArr.Length; j++)
                            {
                                string strS = "";
                                if (j < strSortArr.Length)
                                    strS = strSortArr[j];
                                string strMatch = strE + "_" + strS + "_";
                                if (strquotePermission.Contains(strMatch))
                                {
                                    hasAuthent = true;
                                }
                            }
                        }
						// A button is added only when permission was found and both the name and
						// the code are non-empty. Description carries the filter that
						// miQuoteMenu_ItemClick later hands to QuoteListEntry.
						if (hasAuthent && !string.IsNullOrEmpty(dr["modename"].ToString()) && !string.IsNullOrEmpty(dr["modecode"].ToString()))
						{
							BarButtonItem bbi = new BarButtonItem();
							bbi.ItemClick += new ItemClickEventHandler(miQuoteMenu_ItemClick);
							bbi.Caption = dr["modename"].ToString();
							string comboFilter = ComboFilter(dr["exchange"].ToString(), dr["sort"].ToString(), dr["indexcode"].ToString(),dr["sort2"].ToString());
							bbi.Description = comboFilter;
							menuItem.AddItem(bbi);
						}
					}
				}
			}
		}

        /// <summary>
        /// Returns a DataTable-style filter expression. A non-empty index code wins outright.
        /// Otherwise sorts are OR-ed together, either alone or crossed with every exchange.
        /// Exchange "A,B" with sort "1" yields "( Exchange='A' And Sort='1' ) Or ( Exchange='B' And
        /// Sort='1' )" plus spacing. Values are inserted between single quotes without escaping.
        /// </summary>
        private static string ComboFilter(string exchangeCode, string goodsType, string indexCode,string goodsType2)
		{
            if (!string.IsNullOrEmpty(indexCode))
                return "IndexCode='" + indexCode + "'";

            string strval = "";

            if (string.IsNullOrEmpty(exchangeCode))
            {
                // Split always returns at least one element, so an empty sort string still
                // produces one clause, Sort=''.
                string[] strsort = goodsType.Split(',');
                foreach (string sortCode in strsort)
                {
                    strval += " Sort='" + sortCode + "' Or";
                }
                // Drops the final "Or" and leaves its preceding space. The length guard holds
                // because the loop always appends at least one clause.
                if (strval.Length > 2)
                    strval = strval.Remove(strval.Length - 2, 2);
            }
            else
            {
                string[] strs = exchangeCode.Split(',');

                foreach (string s in strs)
                {
                    string[] strsort = goodsType.Split(',');

                    foreach (string sortCode in strsort)
                    {
                        strval += " ( Exchange='" + s + "' And Sort='" + sortCode + "' )  Or";
                    }
                }
                if (strval.Length > 2)
                    strval = strval.Remove(strval.Length - 2, 2);
            }

            // Parentheses wrap the whole OR chain so that the Sort2 condition applies to every
            // alternative, not only to the last one.
            if (!string.IsNullOrEmpty(goodsType2))
            {
                strval = " ( " + strval + " ) And Sort2='"+goodsType2+"'";
            }

		    return strval;
	    }

		/// <summary>
		/// Compares the Tag of every bar item that holds a string against the comma-separated
		/// module codes, with empty entries dropped and exact equality required. Items whose tag is
		/// not listed are disabled, hidden or enabled according to ModuleState. Listed items, and
		/// items with a null or non-string tag, are left as they are.
		/// </summary>
		private void InitModulePremission()
		{
			string[] arrModule = PremissionHelper.ModulePremission.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (BarItem item in barManager1.Items)
			{
				if (item.Tag != null && item.Tag.GetType()== typeof(string))
				{
					bool hasModule = false;
					foreach (string module in arrModule)
					{
						if ((string)item.Tag == module)
						{
							hasModule = true;
							break;
						}
					}
					if (!hasModule)
					{
                        switch (PremissionHelper.ModuleState)
						{
                            case ModuleState.Disable:
								item.Enabled = false;
								break;
                            case ModuleState.Hide:
								item.Visibility = BarItemVisibility.Never;
								break;
                            default:
                                item.Enabled = true;
                                break;
						}
					}
				}
			}
		}

        /// <summary>
        /// Reacts only to online loading. It stores the current cache step first, so
        /// ResetOperateState reads the new value on whichever thread it runs.
        /// </summary>
        void CacheManager_Progress(object sender, CacheProgressEventArgs e)
        {
            if (e.Mode == CacheLoadMode.Online)
            {
                m_CurrentCache = e.CurrentCache;
                // Invoke blocks until the UI thread has run ResetOperateState. If the handle does
                // not exist yet, the method runs directly on the calling thread.
                if (this.IsHandleCreated && this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(ResetOperateState));
                    return;
                }
                ResetOperateState();
            }
        }

        /// <summary>
        /// Hides the quote status bar and shows the marquee with the resource text keyed
        /// "CacheType_" plus the enum name, for example "CacheType_MarketDetail". Stopping and then
        /// starting timer2 restarts its interval on every progress event.
        /// </summary>
        private void ResetOperateState()
        {
            quoteStaticBar1.Hide();
            miOperateState.Caption = "正在等待数据回应,请稍后.";
            miMarquee.Visibility = BarItemVisibility.Always;
            miMarquee.EditValue = Zalrilia.Apis.Properties.Resources.ResourceManager.GetString("CacheType_" + m_CurrentCache);
            timer2.Stop();
            timer2.Start();
            // The Finished step stops the timer for good and moves on to FinishedCache, which
            // clears the marquee and finally calls InitModule.
            if (m_CurrentCache == CacheType.Finished)
            {
                timer2.Stop();
                FinishedCache();
            }
        }

        private void FinishedCache()
        {
            miMarquee.Visibility = BarItemVisibility.Never;
            miMarquee.EditValue = null;
            miOperateState.Caption = "就绪";
            // Module setup runs only here, after every cache step has reported, so it can rely on
            // the cached tables.
            InitModule();
        }

		void miQuoteMenu_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Caption is the menu title and Description is the filter expression that
			// InitQuoteMenu stored on the button.
			QuoteListEntry(e.Item.Caption, e.Item.Description);
		}

		/// <summary>
		/// 打开报价列表
		/// </summary>
		private void QuoteListEntry(string title, string filter)
		{
			// The quote list form returned for this title and filter is passed to ShowMdi.
			Form mdi = QuoteList.QuoteListManager.OpenQuoteList(title, filter);
			ShowMdi(mdi);
		}

		private void xtraTabbedMdiManager1_SelectedPageChanged(object sender, EventArgs e)
		{
			ResetCurrentPageOperate();
		}
               

		/// <summary>
		/// The two navigation interfaces are tested independently. A child implementing both would
		/// move forward twice.
		/// </summary>
		private void miGoForword_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IWebNavigate)
			{
				IWebNavigate nv = (IWebNavigate)this.ActiveMdiChild;
				nv.GoForward();
			}
			if (this.ActiveMdiChild is IWebNavigateFistPage)
			{
				IWebNavigateFistPage nv = (IWebNavigateFistPage)this.ActiveMdiChild;
				nv.GoForward();
			}
		}

		private void miGoBack_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IWebNavigate)
			{
				IWebNavigate nv = (IWebNavigate)this.ActiveMdiChild;
				nv.GoBack();
			}
			if (this.ActiveMdiChild is IWebNavigateFistPage)
			{
				IWebNavigateFistPage nv = (IWebNavigateFistPage)this.ActiveMdiChild;
				nv.GoBack();
			}
		}

		private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The form returned by InfoManager.OpenNagetive is shown through ShowMdi, like the
			// quote lists.
			SystemFristPageFrom form = InfoManager.OpenNagetive();
			ShowMdi(form);
		}

		private void info_Navigated(object sender, EventArgs e)
		{
			ResetCurrentPageOperate();
		}

        private void info_NavigatedFistPage(object sender, EventArgs e)
        {
            ResetCurrentPageOperate();
        }

		/// <summary>
		/// Chooses the toolbar set from the first interface the active child implements, checked in
		/// this order: IWebNavigate, IWebNavigateFistPage, IQuoteListOperate, IQuoteDetailOperate,
		/// IMulitViewOperate, IQuoteViewOperate. The matching bar is shown only when ToolBarVisible
		/// is set, and the other bars are hidden. With no active child, or none that matches,
		/// control falls through to the end and hides every bar.
		/// </summary>
		private void ResetCurrentPageOperate()
		{
			if (this.ActiveMdiChild != null)
			{
				if (this.ActiveMdiChild is IWebNavigate)
				{
					IWebNavigate inav = (IWebNavigate)this.ActiveMdiChild;
					barWebBrowser.Visible = ApplicationOptions.Default.ToolBarVisible;
					chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
					barQuoteListOperator.Visible = false;
					barQuoteView.Visible = false;
					barQuoteDetail.Visible = false;
					barDrawLine.Visible = false;
					// The back and forward buttons reflect the child's own history at the moment
					// this runs. Because of this, the Navigated handlers call here again.
					miGoBack.Enabled = inav.CanGoBack;
					miGoForword.Enabled = inav.CanGoForward;
                    barMulitView.Visible = false;
                    // Each code is matched as a substring that includes its trailing comma, so a
                    // code counts only when a comma follows it in the permission list.
                    if (PremissionHelper.ModulePremission.Contains("027002,") || PremissionHelper.ModulePremission.Contains("027002,"))
                    {
                        barNewAppraise.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewAppraise.Visibility = BarItemVisibility.Never;
                    }
                    if (PremissionHelper.ModulePremission.Contains("027001,") || PremissionHelper.ModulePremission.Contains("027004,"))
                    {
                        barNewDataCenter.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewDataCenter.Visibility = BarItemVisibility.Never;
                    }
                    if (PremissionHelper.ModulePremission.Contains("027003,") || PremissionHelper.ModulePremission.Contains("027007,"))
                    {
                        barNewF10.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewF10.Visibility = BarItemVisibility.Never;
                    }
					return;
				}
				if (this.ActiveMdiChild is IWebNavigateFistPage)
				{
					IWebNavigateFistPage inav = (IWebNavigateFistPage)this.ActiveMdiChild;
					barWebBrowser.Visible = ApplicationOptions.Default.ToolBarVisible;
					chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
					barQuoteListOperator.Visible = false;
					barQuoteView.Visible = false;
					barQuoteDetail.Visible = false;
					barDrawLine.Visible = false;
					miGoBack.Enabled = inav.CanGoBack;
					miGoForword.Enabled = inav.CanGoForward;
					barMulitView.Visible = false;
					return;
				}
				if (this.ActiveMdiChild is IQuoteListOperate)
				{
					barQuoteListOperator.Visible = ApplicationOptions.Default.ToolBarVisible;
					chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
					barWebBrowser.Visible = false;
					barQuoteView.Visible = false;
					barQuoteDetail.Visible = false;
					barDrawLine.Visible = false;
                    barMulitView.Visible = false;
					return;
				}
				if (this.ActiveMdiChild is IQuoteDetailOperate)
				{
					barQuoteDetail.Visible = ApplicationOptions.Default.ToolBarVisible;
					chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
					barQuoteListOperator.Visible = false;
					barWebBrowser.Visible = false;
					barQuoteView.Visible = false;
					barDrawLine.Visible = false;
                    barMulitView.Visible = false;
                    return;
				}

                if (this.ActiveMdiChild is IMulitViewOperate)
                {
                    barMulitView.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    barQuoteDetail.Visible = false;
                    barQuoteListOperator.Visible = false;
                    barWebBrowser.Visible = false;
                    barQuoteView.Visible = false;
                    barDrawLine.Visible = false;
                    return;
                }

                if (this.ActiveMdiChild is IQuoteViewOperate)
				{
					IQuoteViewOperate iv = (IQuoteViewOperate)this.ActiveMdiChild;
					barQuoteView.Visible = ApplicationOptions.Default.ToolBarVisible;
					chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
					// The drawing bar appears only for DayLine or Line cycles, and then only while
					// bckLine is checked.
					if (iv.CurrCycleType == CycleType.DayLine || iv.CurrCycleType == CycleType.Line)
					{
						if (bckLine.Checked)
						{
							barDrawLine.Visible = true;
						}
						else
						{
							barDrawLine.Visible = false;
						}
					}
					else
					{
						barDrawLine.Visible = false;
					}
					barQuoteDetail.Visible = false;
					barQuoteListOperator.Visible = false;
					barWebBrowser.Visible = false;
                    barMulitView.Visible = false;
                    InitCycMenu(iv);
					return;
				}
			}
            barMulitView.Visible = false;
			barWebBrowser.Visible = false;
			barQuoteListOperator.Visible = false;
			barQuoteView.Visible = false;
			barQuoteDetail.Visible = false;
			barDrawLine.Visible = false;
		}

		private void miRefrush_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IWebNavigate)
			{
				IWebNavigate nv = (IWebNavigate)this.ActiveMdiChild;
				nv.RefreshNavigate();
			}
			if (this.ActiveMdiChild is IWebNavigateFistPage)
			{
				IWebNavigateFistPage nv = (IWebNavigateFistPage)this.ActiveMdiChild;
				nv.RefreshNavigate();
			}
		}

		/// <summary>
		/// Saves the status-bar choice in the options. While the news bar is visible,
		/// quoteNewsLane1 moves up by the news bar's owner control height when the status bar
		/// appears, and down by the same height when it hides. This keeps the lane's position
		/// relative to that bar.
		/// </summary>
		private void chkStatusBar_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			barStatus.Visible = chkStatusBar.Checked;
			quoteStaticBar1.Visible = chkStatusBar.Checked;
			ApplicationOptions.Default.StatusBarVisible = chkStatusBar.Checked;

            // The cast to the animation interface is what exposes OwnerControl, whose height sets
            // the offset.
            DevExpress.Utils.Drawing.Animation.ISupportXtraAnimation optionsBar = barNewsRect;
            
            if (chkStatusBar.Checked)
            {
                if (barNewsRect.Visible)
                    quoteNewsLane1.Location = new Point(quoteNewsLane1.Location.X, quoteNewsLane1.Location.Y - optionsBar.OwnerControl.Height);
            }
            else
            {
                if (barNewsRect.Visible)
                    quoteNewsLane1.Location = new Point(quoteNewsLane1.Location.X, quoteNewsLane1.Location.Y + optionsBar.OwnerControl.Height);
            }
		}

		private void chkTools_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SetToolBarVisible(chkTools.Checked);
		}

		/// <summary>
		/// The three bars are set directly, and then ResetCurrentPageOperate recomputes them for
		/// the active child. As a result, only the bar that suits the current child stays visible
		/// when visible is true.
		/// </summary>
		private void SetToolBarVisible(bool visible)
		{
			barQuoteListOperator.Visible = visible;
			barQuoteView.Visible =  visible;
			barWebBrowser.Visible = visible;
			ApplicationOptions.Default.ToolBarVisible = visible;
			ResetCurrentPageOperate();
		}

		private void miClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Close();
		}

		private void miOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			UserManager.ShowOptionDialog(this);
		}

		private void miQuoteListPrev_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IQuoteListOperate)
			{
				IQuoteListOperate iq = (IQuoteListOperate)this.ActiveMdiChild;
				iq.MovePrev();
			}
		}

		private void miQuoteListFirstPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IQuoteListOperate)
			{
				IQuoteListOperate iq = (IQuoteListOperate)this.ActiveMdiChild;
				iq.MoveFirst();
			}
		}

		private void miQuoteListPrevPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IQuoteListOperate)
			{
				IQuoteListOperate iq = (IQuoteListOperate)this.ActiveMdiChild;
				iq.MovePrevPage();
			}
		}

		private void miQuoteListNextPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IQuoteListOperate)
			{
				IQuoteListOperate iq = (IQuoteListOperate)this.ActiveMdiChild;
				iq.MoveNextPage();
			}
		}

		private void miQuoteListNext_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IQuoteListOperate)
			{
				IQuoteListOperate iq = (IQuoteListOperate)this.ActiveMdiChild;
				iq.MoveNext();
			}
		}

		private void miQuoteListLastPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.ActiveMdiChild is IQuoteListOperate)
			{
				IQuoteListOperate iq = (IQuoteListOperate)this.ActiveMdiChild;
				iq.MoveLast();
			}
		}

		private void barToolVisible_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The clicked item's Tag must hold a boxed BarDockStyle; any other value makes this
			// unboxing cast throw. barDrawLine is not redocked here.
			BarDockStyle bs = (BarDockStyle)e.Item.Tag;
			barQuoteListOperator.DockStyle = bs;
			barQuoteView.DockStyle = bs;
			barWebBrowser.DockStyle = bs;
			barQuoteDetail.DockStyle = bs;
            barMulitView.DockStyle = bs;
			ApplicationOptions.Default.ToolBarMode = bs;
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
            // Unregisters the static bar events and clears the condition alerts before the process
            // exits.
            StaticBarManager.UnregistEvent();
            // Its Application.Exit runs after the MDI children have closed: from FormClosing it disposed MainForm
            // before Mono raised the children's Closed events, which then threw and this handler was never reached.
            Zalrilia.Apis.QuoteScout.QuoteScontManager.ClearConditionVigilance();
			// When quitting is allowed, the message loop is ended normally. Otherwise
			// Environment.Exit ends the process with the current exit code and does not return, so
			// the ExitThread call after it is never reached.
			if (Application.AllowQuit)
			{
				Application.Exit();
				Application.ExitThread();
                return;
			}
			Environment.Exit(Environment.ExitCode);
			Application.ExitThread();
		}

		private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Multi-user licences cannot change the password. The user sees a notice and nothing
			// else happens.
			if (ApplicationParamater.IsMultiLisence)
			{
                MessageDialog.Show(this, "当前帐户为多用户帐户，您不能执行修改密码操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information); 
				return;
			}

            // The page address is the password service base plus a query carrying the selected
            // user's name and the group code. new Uri throws if the combined string is not a valid
            // absolute URI.
            string uris = string.Format(ApplicationParamater.PassWordService.ToString() + "PassWordService/ModifyPassWordPage.aspx?UserID={0}&&UserGroup={1}", UserManager.Users.Selected.UserName, PremissionHelper.UserGroupCode);
            Uri uri = new Uri(uris);
			if (uri != null)
			{
				ModifyPassWordForm modifyPass = new ModifyPassWordForm(uri);
                // The dialog is modal, with this form as its owner, so the main form waits until
                // it closes.
                modifyPass.ShowDialog(this);
                if (modifyPass.IsDisposed)
                    modifyPass.Dispose();

			}
		}

        /// <summary>
        /// Each of these buttons opens one fixed web page kind through OpenWebSit. Changing a
        /// button's target only means changing the WebSiteType passed in.
        /// </summary>
        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.KaiCang);
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.QuoteMan);
        }

        private void barButtonItem14_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.DataCenter);
        }

		private void barButtonItem15_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.Orders);
		}

		private void barButtonItem16_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.Message);
		}

		private void barButtonItem17_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.OrderReport);
		}

        private void btnNewColligate_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewColligate);
        }

		private void barButtonItem18_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.WebGuide);
		}

		private void barButtonItem20_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.DianPanAlarm);
		}

		private void barButtonItem21_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.LinYong);
		}

		private void barButtonItem19_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			OpenWebSit(Zalrilia.Apis.Data.WebSiteType.ManageWebSiteGuide);
		}

		private void barButtonItem22_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.WinFastTraders);
		}

        private void barButtonItem23_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same pattern as the other web page buttons, using MarginMonitorcMending as the
            // target kind.
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.MarginMonitorcMending);
            
        }

        private void barButtonItem24_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The last web page button follows the same one-call pattern with OperateGuide.
            OpenWebSit(Zalrilia.Apis.Data.WebSiteType.OperateGuide);
        }
        #endregion
    }
}
